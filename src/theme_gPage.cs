/*
 * Builds one part page of the level list. init titles it Part A to D according to Part and places
 * rect vertically. It sizes the page and instantiates num theme_gL entries from the gl template
 * for levels start to start + num - 1.
 */
using UnityEngine;
using UnityEngine.UI;
public class theme_gPage : MonoBehaviour {
    public RectTransform rect;
    public Transform gl;
    public Text title;
    public void init(int start, int num,int Part)
    {
        if (Part == 0)
        {
            title.text = Language.LanguageService.Instance.GetStringByKey("Part", "")+ " A";
            rect.anchoredPosition = new Vector2(0, 0);
        }
        else if (Part == 1)
        {
            title.text = Language.LanguageService.Instance.GetStringByKey("Part", "") + " B";
            if (num == 8) rect.anchoredPosition = new Vector2(0, -1350);
            else
            {
                // Part B's offset grows with num, e.g. num 10 gives 300 + 1500 = 1800, placed at y
                // -1800, while num 8 uses the fixed -1350.
                int subpos = 300 + 150 * num;
                rect.anchoredPosition = new Vector2(0, -subpos);
            }
            
        }
        else if(Part == 2)
        {
            title.text = Language.LanguageService.Instance.GetStringByKey("Part", "") + " C";
            rect.anchoredPosition = new Vector2(0, -3600);
        }
        else
        {
            title.text = Language.LanguageService.Instance.GetStringByKey("Part", "") + " D";
            rect.anchoredPosition = new Vector2(0, -5400);
        }
        // The height is a 270 header plus 150 per row, e.g. num 8 gives 1080×1470.
        rect.sizeDelta = new Vector2(1080, 270 + 150 * num);
        for (int i = 0; i < num; i++)
        {
            Transform t = GameObject.Instantiate(gl);
            t.SetParent(transform);
            t.localScale = Vector2.one;
            theme_gL tg = t.GetComponent<theme_gL>();
            tg.init(start + i);
            RectTransform rects = t.GetComponent<RectTransform>();
            // Entry i sits at y -300 - 150i, e.g. the third entry at -600, and the last entry
            // hides its xian.
            rects.anchoredPosition = new Vector2(0, -300 - i * 150);
            if (i == num - 1)
                tg.xian.SetActive(false);
        }
    }
}
