/*
 * Shows a popup whose button hides the shared mask and opens the dictionary purchase panel, while
 * closing shrinks it away and hides the mask once the shrink animation ends.
 */
using UnityEngine;
using Language;

public class AfterVideoWatchGetJieShi : tanchuang
{
    public UnityEngine.UI.Text content;

    static string str;
    static System.Collections.Generic.List<int> Alist;

    public static void Open()
    {
        CreatPrefabsForName("AfterVideoWatchGetJieShi");
    }

    public void watchbtn()
    {
        PlaySound.Psound.playsound(0);
        ShareClass.zhepanlset(false);
        DictionaryBuy.OpenDicPanel();
    }

    protected override void callback()
    {
        ShareClass.zhepanlset(false);
    }

    public void guan()
    {
        PlaySound.Psound.playsound(0);
        backAction(this.transform);
    }

    void OnEnable()
    {
        // Pushes this instance onto the base class's popup stack, so it becomes the current popup
        // until OnDisable removes it.
        nowPopup = this;
    }

    public override void tyback()
    {
        base.tyback();
        guan();
    }
}
