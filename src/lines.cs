using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Swipe line of the old theme: one segment from each selected key to the next. It sits at the
/// origin of the keyboard panel, so key positions are in its own space.
/// </summary>
public class lines : MonoBehaviour
{
    // Segment template; its height is the line width.
    public RectTransform xian;
    List<RectTransform> segs = new List<RectTransform>();

    void Awake()
    {
        keyBtn.line = this;
        xian.gameObject.SetActive(false);
    }

    public void change()
    {
        List<KeyParent> keys = KeyParent.keys;
        int n = keys.Count - 1;
        for (int i = 0; i < n; i++)
        {
            if (segs.Count <= i)
            {
                segs.Add(Instantiate(xian, transform));
            }
            Vector2 a = keys[i].Rect.anchoredPosition;
            Vector2 v = keys[i + 1].Rect.anchoredPosition - a;
            RectTransform s = segs[i];
            s.anchoredPosition = a;
            s.sizeDelta = new Vector2(Mathf.Sqrt(v.x * v.x + v.y * v.y), xian.sizeDelta.y);
            s.localEulerAngles = new Vector3(0, 0, Mathf.Atan2(v.y, v.x) * 180 / Mathf.PI);
            s.gameObject.SetActive(true);
        }
        for (int i = n < 0 ? 0 : n; i < segs.Count; i++)
        {
            segs[i].gameObject.SetActive(false);
        }
    }

    public void clear()
    {
        for (int i = 0; i < segs.Count; i++)
        {
            segs[i].gameObject.SetActive(false);
        }
    }
}
