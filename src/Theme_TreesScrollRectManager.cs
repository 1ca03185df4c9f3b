/*
 * Pages a horizontal content rect between x 0 (page 0) and x -1080 (page 1), driven by drags,
 * Buttonadd calls and ShareClass.huakuangYdEvent. indexchange clamps the page index `type` to 0..1
 * and tweens the rect there. Update sets the arrow visibility and the shuiwen alpha from the rect
 * position. Outside the normal theme, Update also scales the two trees between 0.7 and 1. OnEnable
 * subscribes to the event, and OnDisable unsubscribes and resets the tree scales.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class Theme_TreesScrollRectManager : MonoBehaviour, IBeginDragHandler, IEndDragHandler
{
    public RectTransform rect;
    public ScrollRect Srect;
    public  Transform[] Trees;
    private float sposx;
    private float jposx;
    private float Width = 1080f;
    private int type;
    private bool skipNextDragEnd;
    private bool isDrag;
    public GameObject leftA;
    public GameObject RightA;
    public GameObject shuiwen;
    void OnEnable()
    {
        ShareClass.huakuangYdEvent += ydIndex;
        // With the REACHMAXTREE key, the start page is 1 if "maxtreeyd" also exists and 0
        // otherwise; without the key, `type` keeps its current value.
        if (PlayerPrefs.HasKey(ShareClass.REACHMAXTREE))
        {
            if (PlayerPrefs.HasKey("maxtreeyd"))
            {
                type = 1;
            }
            else
            {
                type = 0;
            }
        }
    }
    public void Buttonadd(int n)
    {
        indexchange(n);
        // This makes the next OnEndDrag return without paging.
        skipNextDragEnd = true;
        PlaySound.Psound.playsound(0);

    }
    private float t0scale;
    private float t11scale;
    public void OnBeginDrag(PointerEventData eventData)
    {
        isDrag = true;
        // Killing the running page tween stops it from fighting the drag.
        rect.DOKill(false);
        sposx = Input.mousePosition.x;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        isDrag = false;
        if (skipNextDragEnd) { skipNextDragEnd = false; return; }
        jposx = Input.mousePosition.x;
        // Equal start and end x re-snaps to the current page. An end x further right moves back a
        // page, and one further left moves forward.
        if (jposx == sposx) { indexchange(0); return; }
        if (sposx < jposx) indexchange(-1);
        else indexchange(1);
    }
    public void ydIndex(bool t)
    {
        indexchange(1);
    }

    void Update()
    {
        // RightA is shown only when x is at or below -1080, and leftA only when x is at or above
        // 0.
        if (rect.anchoredPosition.x > -Width)
        {
            RightA.SetActive(false);
        }
        else
        {
            if (RightA.activeSelf == false)
                RightA.SetActive(true);
        }
        if (rect.anchoredPosition.x < 0)
        {
            leftA.SetActive(false);
        }
        else
        {
            if (leftA.activeSelf == false)
                leftA.SetActive(true);
        }
        if (ShareClass.Theme != ThemeType.normal)
        {
            // Mathf.Lerp clamps its factor to 0..1. At x = -540 both trees get Lerp(0.7, 1, 0.5) =
            // 0.85. At x = 0 tree 0 is 1 and tree 1 is 0.7.
            t0scale = Mathf.Lerp(0.7f, 1, (rect.anchoredPosition.x + Width) / Width);
            t11scale = Mathf.Lerp(0.7f, 1, ((-rect.anchoredPosition.x / Width)));
            Trees[0].localScale = Vector2.one * t0scale;
            Trees[1].localScale = Vector2.one * t11scale;
        }

        if (shuiwen != null)
        {

            // shuiwen is fully opaque only when the rect rests at or beyond either page, and at
            // 0.2 while between them.
            if (rect.anchoredPosition.x >= 0 || rect.anchoredPosition.x <= -1080)
            {
                shuiwen.GetComponent<CanvasGroup>().alpha = 1;
            }
            else
            {
                shuiwen.GetComponent<CanvasGroup>().alpha = 0.2f;
            }
        }

    }
    void OnDisable()
    {
        ShareClass.huakuangYdEvent -= ydIndex;
        Trees[0].localScale = Vector2.one;
        Trees[1].localScale = Vector2.one;
    }
    private void indexchange(int n)
    {
        type += n;
        float m, t;

        // An index pushed out of range is clamped and returns without a tween, e.g. page 1 plus 1
        // gives 2, clamped back to 1.
        if (type > 1) { type = 1; return; }
        else if (type < 0) { type = 0; return; }

        else
        {
            if (type == 0)
            {
                m = 0;
                // Duration is 0.5 s per page width of remaining distance. From x = -540 it is 0.25
                // s to page 0, and also 0.25 s to page 1 (distance 1080 - 540 = 540).
                t = -0.5f * rect.anchoredPosition.x / Width;
            }
            else
            {
                m = -Width;
                var distance = -m + (rect.anchoredPosition.x);
                t = 0.5f * distance / Width;
            }
        }
        rect.DOAnchorPosX(m, t).OnComplete(() =>
        {
            SetActiveBtnAfterMove(type); });
    }
    private void SetActiveBtnAfterMove(int i)
    {

    }
}
