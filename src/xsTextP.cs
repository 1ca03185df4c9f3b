/*
 * Animates the letter objects in now toward a target and then parks them in the pool beiy, and
 * plays three fading xing images pooled in xingby. Eword flies the letters to Ewposition and plays
 * the xing images; zhenque sends each letter to its own position at a scale derived from vSize.
 * get and getxing take from the pools first and instantiate only when a pool is empty.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Security;

public class xsTextP : MonoBehaviour {

	public List<Transform> now = new List<Transform>();

	public List<Transform> beiy = new List<Transform>();

	public List<Image> xingby = new List<Image>();

	public Transform prefab;

	public Transform xingpfab;
	public Sprite xingspr;

	public RectTransform rect;

	public string str;

	public Transform Ewposition;

	protected Vector3 lp;

	public bool istheme;

	void Start () {
		lp = rect.localPosition;
	}

	public virtual void moveRedy(){

	}

	public void Eword(){

        // The found bonus is added only when the language number is not 0.
        if (ShareClass.languageNow != 0)
        {
            BonusRewardManager.AddFoundBonus();
        }

		moveRedy ();

		for (int i = 0; i < now.Count; i++) {
			now[i].SetParent(Ewposition);
			 // Letters are reparented to Ewposition before their move coroutine starts.
			 StartCoroutine(move (Ewposition.position,0.5f, i));
		}
		for (int i = 0; i < 3; i++) {
			Image g = getxing ();
			StartCoroutine(xing (i, g));
		}
		now.Clear ();


	}


	public virtual void zhenque(List<Vector3> position,float vSize){
		moveRedy ();
		// e.g. vSize 50 gives 50 / 100 * 0.8 = 0.4.
		float s = vSize / 100f * 0.8f;
		for (int i = 0; i < now.Count; i++) {
			StartCoroutine(move (position[i],s, i));
		}
		now.Clear();
	}

	public virtual void gengxingtext(){

	}

	public virtual void Texttest(string Tstr){

	}

    public Transform get()
    {
        Transform g = null;
        if (beiy.Count > 0)
        {
            g = beiy[0];
            g.gameObject.SetActive(true);
            beiy.RemoveAt(0);
        }
        else
        {
            g = Instantiate(prefab);
            g.localPosition = Vector3.zero;
        }
        // Theme letters go under rect, others under this object.
        if (istheme)
        {
            g.SetParent(rect);
        }
        else
        { g.SetParent(transform); }

        g.localScale = Vector2.one;
        return g;
    }

    private Image getxing()
    {
		
		Image g = null;
		if (xingby.Count > 0) {
			g = xingby [0];
			g.gameObject.SetActive(true);
			xingby.RemoveAt (0);


		} else {
			Transform x = Instantiate (xingpfab);
			x.SetParent(Ewposition);
			x.localScale = Vector2.one;
			RectTransform r = x as RectTransform;
			r.anchoredPosition = Vector2.zero;

			g = x.GetComponent<Image>();
			g.sprite = xingspr;
		}

		return g;
	}

	IEnumerator move(Vector3 position, float scal, int n){
		// now[n] is read before the first yield, so the caller's now.Clear() that follows doesn't
		// affect it; letter n starts 0.05 * n seconds late, e.g. 0.15 s for n 3.
		Transform tr = now [n];
		if (n == 0) {
			yield return  null;
		} 
		else {		
			yield return new WaitForSeconds(0.05f*n);
		}
		tr.DOMove (position, 0.3f);
		tr.DOScale (scal, 0.3f);	
		yield return new WaitForSeconds(0.3f);
		
		tr.gameObject.SetActive (false);
		beiy.Add (tr);
	}

	IEnumerator xing(int n, Image xing){
		// Delays are 0.3, 0.5 and 0.7 s for n = 0, 1 and 2.
		float t = 0.3f + 0.2f*n;
		yield return new WaitForSeconds (t);
		xing.transform.DOScale (2f, 0.6f);
		xing.DOFade (0.2f, 0.6f);
		yield return new WaitForSeconds (0.6f);
		// Scale and color are reset before pooling so a reused image starts from the same state as
		// a new one.
		xing.transform.localScale = Vector2.one;
		xing.color = Color.white;
		xing.gameObject.SetActive (false);
		xingby.Add (xing);
	}

	public void cuowu ()
	{
        // Resets the combo, shakes rect twice, then hides it, recenters it and clears str.
        ShareClass.PlayCombo = 0;
        ShareClass.isComboing = false;
		Sequence  s = DOTween.Sequence ();
		s.Append (rect.DOLocalMoveX (-10f, 0.1f));
		s.Append (rect.DOLocalMoveX (10f, 0.1f));
		s.SetLoops (2, LoopType.Yoyo).OnComplete (delegate{
			rect.anchoredPosition = new Vector2 (0f, 0f);
			rect.gameObject.SetActive (false);
			str=null;
		});

	}
}
