using UnityEngine;

/// <summary>
/// Result popup of a daily puzzle. It stores today's stars; next goes on to the next puzzle of the
/// day, or back to the start screen once all three are solved.
/// </summary>
public class dailyfinish : tanchuang
{
    public GameObject[] xing;

    public static void Open()
    {
        CreatPrefabsForName("dailyfinish");
    }

    void Start()
    {
        // DailyGame.success has already moved DAILYDATELEVEL on to the number solved today.
        int n = PlayerPrefs.GetInt(ShareClass.DAILYDATELEVEL);
        DailySave.SetDayNow(n);
        StasticsReporter.ReportDailyCollect(n);
        for (int i = 0; i < xing.Length; i++)
        {
            xing[i].SetActive(i < n);
        }
    }

    public void next()
    {
        PlaySound.Psound.playsound(0);
        backAction(transform);
    }

    public void home()
    {
        PlaySound.Psound.playsound(0);
        ShareClass.isDayGame = false;
        PreLoading.instance.loadScene(ShareClass.Theme == ThemeType.normal ? "Start" : "Start2");
    }

    protected override void callback()
    {
        ShareClass.zhepanlset(false);
        if (DailySave.GetDayNow().xing < 3)
        {
            GameScene.single.sucClear();
        }
        else
        {
            ShareClass.isDayGame = false;
            PreLoading.instance.loadScene(ShareClass.Theme == ThemeType.normal ? "Start" : "Start2");
        }
    }

    void OnEnable()
    {
        nowPopup = this;
    }

    public override void tyback()
    {
        base.tyback();
        next();
    }
}
