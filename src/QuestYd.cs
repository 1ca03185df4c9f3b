/*
 * yd() creates the QuestYd prefab only when languageNow is 0, weekflag is set and the PlayerPrefs
 * key "questyd4_9" is absent; OnEnable writes that key, so once the popup has been enabled every
 * later yd() call returns false.
 */
using UnityEngine;

/// <summary>
/// Quest guide, shown once the first time the weekend quest runs.
/// </summary>
public class QuestYd : tanchuang
{
    public static bool yd()
    {
        if (ShareClass.languageNow != 0 || !taskInformation.instance.weekflag || PlayerPrefs.HasKey("questyd4_9"))
        {
            return false;
        }
        CreatPrefabsForName("QuestYd");
        return true;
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
        PlayerPrefs.SetInt("questyd4_9", 1);
    }

    public override void tyback()
    {
        base.tyback();
        guanbi();
    }
}
