using UnityEngine;

/// <summary>
/// Weekend-quest guide on the start screen, shown once while the weekend quest is on.
/// </summary>
public class WeekendYd : tanchuang
{
    public static void open()
    {
        if (ShareClass.languageNow != 0 || PlayerPrefs.HasKey(ShareClass.WEEKQUESTYD4_9) || !taskInformation.instance.weekflag)
        {
            return;
        }
        PlayerPrefs.SetInt(ShareClass.WEEKQUESTYD4_9, 1);
        CreatPrefabsForName("WeekendYd", 0);
    }

    public void guan()
    {
        PlaySound.Psound.playsound(0);
        backAction(transform, 0);
    }

    protected override void callback()
    {
        ShareClass.zhepanlset(false);
    }

    void OnEnable()
    {
        nowPopup = this;
    }

    public override void tyback()
    {
        base.tyback();
        guan();
    }
}
