using UnityEngine;

/// <summary>
/// Quit confirmation, opened by Escape on the start screen when no popup is open.
/// </summary>
public class quitPanl : tanchuang
{
    public static void open()
    {
        CreatPrefabsForName("quitPanl", 0);
    }

    public void quit()
    {
        PlaySound.Psound.playsound(0);
        Application.Quit();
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
