using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One group of packs on the pack page: group 0 holds packs 0 and 1, each later group n holds the
/// four packs from (n-1)*4+2. A group is 290 high plus 180 per pack shown.
/// </summary>
public class theme_pageP : MonoBehaviour {
    public Text titleT;
    public theme_pL[] pagel;

    public void setNum(int num)
    {
        titleT.text = ReadChapter.pagename[num];
        int page = num == 0 ? 0 : (num - 1) * 4 + 2;
        int pagenumb = num == 0 ? 2 : 4;
        int xs = 0;
        // Packs past Packnum, and the last two entries of group 0, are hidden.
        for (int i = 0; i < pagel.Length; i++)
        {
            if (i < pagenumb && page + i < ShareClass.Packnum)
            {
                pagel[i].init(page + i);
                xs++;
            }
            else
            {
                pagel[i].gameObject.SetActive(false);
            }
        }
        // Group n starts 650+1010*(n-1) down, as theme_pageControl lays the page out.
        RectTransform rect = GetComponent<RectTransform>();
        rect.sizeDelta = new Vector2(rect.sizeDelta.x, 290 + 180 * xs);
        rect.anchoredPosition = new Vector2(0, num == 0 ? 0 : -(650 + 1010 * (num - 1)));
    }
}
