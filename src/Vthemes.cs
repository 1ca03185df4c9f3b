/*
 * Value cell showing a scene sprite. Awake sets the inherited fade, vsize and rect. kuanforyd
 * shows kuang only for a nonzero n, and setValue updates the sprite, tint and stored value.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Vthemes : ValueParent {
    public Image valueim;
    private void Awake()
    {
        fade = 0.5f;
        vsize = 190f;
        rect = transform.GetComponent<RectTransform>();
    }
    public override void kuanforyd(int n)
    {
        (kuang.gameObject).SetActive(n == 0 ? false : true);

    }
    public override void setValue(string str,int type)
    {
        // A non-empty str hides xingpanl and loads its sprite. Type 1 tints half-transparent
        // white, 2 opaque white, and 3 keeps both colour and stored value; any other type makes
        // the image clear. Vtype is recorded for every type.
        if(str != string.Empty)
        {
            xingpanl.SetActive(false);
            valueim.sprite = MySprite.GetScenSprite(str);
        }
        if (type == 1) valueim.color = new Color(1,1,1,0.5f);
        else if (type == 2) valueim.color = Color.white;
        else if (type != 3) valueim.color = Color.clear;
        if(type != 3)
            value = str;
        Vtype = type;
    }
}
