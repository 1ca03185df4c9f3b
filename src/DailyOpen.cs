using UnityEngine;

/// <summary>
/// Daily-challenge intro, shown the first time the daily challenge turns on.
/// </summary>
public class DailyOpen : tanchuang
{
    /// <summary>
    /// True from Open until the intro is gone.
    /// </summary>
    public static bool DailyIsOpening = false;

    public static void Open()
    {
        DailyIsOpening = true;
        CreatPrefabsForName("dailyOpen", 0);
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

    void OnDestroy()
    {
        DailyIsOpening = false;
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
