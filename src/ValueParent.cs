/*
 * Base class for grid items. It places and sizes a cell, scales the star panel, particles and
 * frame to match, and pulses the star image's alpha while value is empty. Subclasses fill in
 * setValue and kuanforyd.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// 物品父类
/// </summary>
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
public class ValueParent :buttonevent
{
    protected string value=string.Empty;
    public RectTransform rect;
    public GameObject xingpanl;
    public Image xingying;
    public int Vtype;
    // Vtype of a hidden cell.
    public static class type
    {
        public const int table = 0;
    }

    public ParticleSystem liziobj;
	protected float vsize;
	private Transform imgTrans;
	public bool istheme = false;

	public CanvasGroup cang;
	public Image kuang;

	protected float fade = 0.8f;

    public void setSize(float size)
    {
        // Scale is the requested size over vsize; for example, vsize 120 and size 60 give 0.5.
        float xi = size / vsize;
        Vector3 v = new Vector3(xi,xi,1);
    	xingpanl.transform.localScale = v;
		if (istheme) {
			// Theme cells grow the rect by 190/172 × 1.0166667, so 172 becomes about 193.2, and
			// their frame is not rescaled.
			size = size * 190.0f/ 172.0f*1.0166667f;
		} else {
		
			// The frame scales against a 120 base, so a size of 60 halves it.
			float c = size/120f;
			kuang.transform.localScale=new Vector3(c,c,1);
		}


		liziobj.transform.localScale=new Vector3(xi,xi,xi);
			

    	rect.sizeDelta=new Vector2(size,size);
		kuanforyd(0);
    
    }



	public virtual void kuanforyd(int n){

	}

	public float PosX;
	public float PosY;
    public void setPosition(Vector2 vec)
    {
       
            rect.anchoredPosition = vec;

			PosX = vec.x;
			PosY = vec.y;
      
    }



    public virtual void setValue(string str,int type)
    {
      
    }

    public void setxing()
    {
        xingpanl.SetActive(true);
    }

	void OnEnable(){
		// Child index 1 is the image used by ZoomPlay, so the prefab needs at least two children.
		imgTrans = transform.GetChild (1).transform;
		StartCoroutine (xingAtc ());
	}

    
	IEnumerator xingAtc()
	{
		// The condition is checked once per 2 s cycle: a 1 s fade out, then a 1 s fade back to
		// fade.
		while (value == string.Empty)
		{
			xingying.DOFade (0, 1f);
			yield return new WaitForSeconds(1f);
			xingying.DOFade (fade, 1f);
			yield return new WaitForSeconds(1f);
		}
	}
	public void lizi(){
		liziobj.Play ();
	}
	public void ZoomPlay(){
		// Grows to 1.1 over 0.3 s, plays the particles, drops to 0.74, then settles at 0.92.
		imgTrans.DOScale (1.1f, 0.3f).OnComplete (delegate {
			liziobj.Play();
			imgTrans.DOScale (0.74f,  0.15f).OnComplete (delegate {
				imgTrans.DOScale (0.92f, 0.15f).OnComplete (delegate {

				});
			});
		});
	}

	private static DG.Tweening.TweenCallback rj;



}
