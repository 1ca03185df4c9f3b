/*
 * On Start, scales the object to size / 120 over 0.5 s (size 190 gives about 1.58) while spinning
 * it to -720° on z. It also shows the sprite for the static Value, so both statics must be set
 * beforehand.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class themeHint : MonoBehaviour {
    public static float size;
    public static string Value;
    public Image im;
    // Use this for initialization
    void Start () {
        float scale = size / 120f;
        transform.DOScale(scale, 0.5f);
        transform.DOLocalRotate(new Vector3(0, 0, -720), 0.5f, RotateMode.FastBeyond360);
        im.sprite = MySprite.GetScenSprite(Value);
	}
}
