/*
 * Guide overlay: init moves target p under this object as its first child, keeps its old parent,
 * and points a pulsing hand at b. button returns p to that parent and destroys the overlay.
 */
using UnityEngine;
using DG.Tweening;
using Language;
public class RewardYd : MonoBehaviour
{
    public Transform shou;
    private Transform parent;   //父物体
    private Transform _p;
    private Transform _b;       
    public void init(Transform p,Transform b,bool daily = false)
    {
        shoudong();
        parent = p.parent;  //父物体
        p.SetParent(transform);
        p.SetAsFirstSibling();
        _p = p;
        _b = b;
        shou.position = b.position;
        if (daily)
        {
            RectTransform rect = shou as RectTransform;
            Vector2 ap = rect.anchoredPosition;
            // Daily guides shift the hand 70 right and 80 up from b.
            ap += new Vector2(70f,80f);
            rect.anchoredPosition = ap;
        }
    }
    public void shoudong()
    {
        Sequence action = DOTween.Sequence();
        shou.localScale = new Vector3(1.05f, 1.05f, 1.05f);
        action.Append(shou.DOScale(0.95f, 0.5f));
        action.Append(shou.DOScale(1.05f, 0.5f));
        action.SetLoops(-1, LoopType.Restart);
    }
    public void button()
    {
        _p.SetParent(parent);
        Destroy(gameObject);
    }
}
