/*
 * Three-page help popup that slides a content rect horizontally with DOTween. Update turns a mouse
 * press and release into a swipe or tap, and the arrow buttons call Buttonadd. indexchange clamps
 * the page to 0 through 2 and slides to x 0, -800 or -1600, taking 0.3 s per 800 units of
 * distance. Dots and arrows update when the slide completes.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class helpParent : tanchuang
{
    public RectTransform shou;
  

    public GameObject[] btn;
    public Image[] dian;
    public Sprite[] im;
    public RectTransform rect;


    //update 5.02
    public GameObject Bezierxian = null;
    public ScrollRect Srect;
    

    float sposx;
    float jposx;
    /// <summary>
    /// Set by Buttonadd so that the mouse release belonging to a button press is not also read as a
    /// swipe.
    /// </summary>
    bool skipNextRelease;
    int page;
   

    private void Update()
    {
		if (Input.GetMouseButtonDown(0))
        {
			// Stopping the running slide makes the next move start from the current position.
			rect.DOKill();
            sposx = Input.mousePosition.x;
        }

        if (Input.GetMouseButtonUp(0))
        {
            if (skipNextRelease)
            {
                skipNextRelease = false;
                return;
            }
            jposx = Input.mousePosition.x;

            // A release at the press position snaps back to the current page.
            if (jposx == sposx)
            {
                indexchange(0);
                return;
            }
            if (sposx < jposx)
            {
                indexchange(-1);
            }
            else
            {
                indexchange(1);
            }
        }
    }

    public void Buttonadd(int n)
    {
        indexchange(n);
        skipNextRelease = true;
        PlaySound.Psound.playsound(0);
    }

    void indexchange(int n)
    {
        // A step past either end clamps the page and returns without animating: page 2 plus 1
        // stays 2.
        page += n;
        if (page > 2)
        {
            page = 2;
            return;
        }
        else if (page < 0)
        {
            page = 0;
            return;
        }
        float x, t;

        // All dots are reset on a page change; the new page's dot lights up when the slide
        // completes.
        if (n != 0)
        {
            for (int i = 0; i < 3; i++)
            {
                dian[i].sprite = im[0];
            }
        }
        if (page == 0)
        {
            btn[1].SetActive(false);
            // Durations scale with the distance left; from x -400 this page takes 0.15 s. The
            // arrow toward the edge hides at once, and SetActiveBtnAfterMove restores the others.
            x = 0; t = -0.3f * rect.anchoredPosition.x / 800f;

        }
        else if (page == 1)
        {
            x = -800;
            float chu;
            if (rect.anchoredPosition.x < -800)
            {
                chu = x - rect.anchoredPosition.x;
            }
            else
            {
                chu = 800 + rect.anchoredPosition.x;
            }
            t = 0.3f * chu / 800f;
            if (Bezierxian != null)
            {
                Bezierxian.SetActive(false);
            }
        }
        else
        {
            btn[0].SetActive(false);

            x = -1600; t = 0.3f * (rect.anchoredPosition.x + 1600) / 800f;
        }
        
        rect.DOLocalMoveX(x, t).OnComplete(() =>
        {

            SetActiveBtnAfterMove(page);
            dian[page].sprite = im[1];
            if(Bezierxian != null && page == 0)
            {
                Bezierxian.SetActive(true);
            }
        });
    }

    void SetActiveBtnAfterMove(int i)
    {
        if (page == 0)
        {
                btn[0].SetActive(true);
        }
        else if (page == 2)
        {
                btn[1].SetActive(true);
        }
        else
        {
                btn[0].SetActive(true);
                btn[1].SetActive(true);
        }
    }

    public static void Helpbtn()
    {
        tanchuang.CreatPrefabsForName("Help", 0f, true);
    }

    public void skip()
    {
        PlaySound.Psound.playsound(0);

        backAction(transform, 0f);
    }
    
    protected override void callback()
    {
        ShareClass.zhepanlset(false);
    }

    void OnEnable()
    {
        // Registers as the current popup. Scrolling stays off for the first 0.3 s.
        nowPopup = this;
		Srect.enabled = false;
		Invoke ("srectenable", 0.3f);
    }

	void srectenable()
	{
		Srect.enabled = true;
	}

	public override void tyback()
	{
		// Runs the base handling and then closes the popup through skip.
		base.tyback();
		skip ();
	}
}
