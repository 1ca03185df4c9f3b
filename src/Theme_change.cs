using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Switches the open themed scene to another theme (1 and up) in place: each image in ims takes
/// that theme's sprite from sprs, which holds ims.Length sprites per theme, theme 0 first.
/// </summary>
public class Theme_change : MonoBehaviour {
    public static Theme_change single;
    public Image[] ims;
    public Sprite[] sprs;

    void Awake()
    {
        single = this;
    }

    // A themed scene is loaded for every theme from 1 up, so it shows the saved one.
    void Start()
    {
        changeTheme(ShareClass.Theme);
    }

    public void changeTheme(int theme)
    {
        for (int i = 0; i < ims.Length; i++)
        {
            ims[i].sprite = sprs[theme * ims.Length + i];
        }
    }
}
