using UnityEngine;

/// <summary>
/// Notice that every level is finished, shown on the first start screen of a launch.
/// </summary>
public class finishtishi : tanchuang
{
    static bool shown = false;

    /// <summary>
    /// Returns true if it opened the notice.
    /// </summary>
    public static bool open()
    {
        if (shown || !Generalfunction.instance.isfinishPlay())
        {
            return false;
        }
        shown = true;
        CreatPrefabsForName("finishtishi", 0);
        return true;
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
