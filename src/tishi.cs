using UnityEngine;
using UnityEngine.UI;
using Language;
using DG.Tweening;

public class tishi : MonoBehaviour {
    public static tishi single;
    Text tex;
    CanvasGroup Cangroup;
    /// <summary>
    /// These English strings also serve as the localization keys. The index matches the type passed
    /// to setText.
    /// </summary>
    string[] hintKeys = { "Wrong Word Length!", "Bonus Word!", "Duplicate Bonus  Word!" };
	// Use this for initialization
	void Awake () {
        single = this;
        tex = transform.Find("Text").GetComponent<Text>();
        Cangroup=transform.GetComponent<CanvasGroup>();
        gameObject.SetActive(false);
	}

    public void setText(int type){

        gameObject.SetActive(true);
        tex.text = LanguageService.Instance.GetStringByKey(hintKeys[ type],string.Empty);
        // Shows the hint for 1 s and then fades it over 0.5 s. The alpha is reset after hiding so
        // the next call starts fully visible; a call during an earlier fade ends that fade.
        Cangroup.DOKill();
        Cangroup.alpha = 1;
        DOTween.To(() => { return Cangroup.alpha; }, x => Cangroup.alpha = x, 0, 0.5f).SetTarget(Cangroup).SetDelay(1f).OnComplete
            (() =>
            {
                gameObject.SetActive(false); 
                Cangroup.alpha = 1;
            });
    }

    public void oncomplete()
    {
        if (gameObject.activeSelf)
        {
            // This completes every DOTween tween, not only this hint's fade.
            DG.Tweening.DOTween.CompleteAll();
        }
    }
}
