using UnityEngine;

/// <summary>
/// Help popup shown on the first daily challenge; opening it marks the help as seen.
/// </summary>
public class dailyHp : tanchuang
{
    public static void Open()
    {
        CreatPrefabsForName("dailyHp");
    }

    public void guanbi()
    {
        PlaySound.Psound.playsound(0);
        backAction(transform);
    }

    protected override void callback()
    {
        ShareClass.zhepanlset(false);
    }

    void OnEnable()
    {
        nowPopup = this;
        PlayerPrefs.SetInt(ShareClass.DAILYHELP, 1);
    }

    public override void tyback()
    {
        base.tyback();
        guanbi();
    }
}
