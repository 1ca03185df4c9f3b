/*
 * Builds a paused DOTween sequence in Start and fills it when PlayStartAnimation is called. The
 * title, tree and play button each scale to 1 over 0.4 s with OutBack, followed by the daily
 * button after a 0.5 s gap when that button is active. The whole sequence starts after a 5 s
 * delay, and the particles play when the tree step ends.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class Theme_startAniControl : MonoBehaviour {
	public Transform title, tree, playBtn, dailyBtn;
	public ParticleSystem Ps;
	Sequence tween;
	// Use this for initialization
	void Start () {
		// Held until PlayStartAnimation has filled it.
		tween = DOTween.Sequence().Pause();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PlayStartAnimation() {
		Tween t1 = title.transform.DOScale (1f, 0.4f).SetEase (Ease.OutBack);
		tween.Append (t1);
		Tween t2 = tree.transform.DOScale (1f, 0.4f).SetEase (Ease.OutBack).OnComplete(() =>{Ps.Play(); return;});
		tween.Append (t2);
		Tween t3 = playBtn.transform.DOScale (1f, 0.4f).SetEase (Ease.OutBack);
		tween.Append (t3);
		if (dailyBtn.gameObject.activeSelf) {
			Tween t4 = dailyBtn.transform.DOScale (1f, 0.4f).SetEase (Ease.OutBack);
			tween.AppendInterval (0.5f);
			tween.Append (t4);
		}
		tween.SetDelay (5f);
		tween.Play ();
    }
}
