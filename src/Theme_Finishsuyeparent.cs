/*
 * On enable, when suye.GetGrownum is above 19 and the icon, text and second sprite are all set,
 * swaps the icon to suyeicons[1] and sizes it to 80×80; otherwise the icon stays as it is.
 */
using UnityEngine;
using UnityEngine.UI;

public class Theme_Finishsuyeparent : MonoBehaviour {

    public Image suyeicon;
    public Text suyetext;

    public Sprite[] suyeicons = new Sprite[2];

    private void OnEnable()
    {
        if (suye.GetGrownum > 19 && suyeicon != null && suyeicons[1] != null && suyetext != null)
        {
            suyeicon.sprite = suyeicons[1];
            suyeicon.GetComponent<RectTransform>().sizeDelta = new Vector2(80,80);
        }
    }
}
