using UnityEngine;

/// <summary>
/// Letter-frequency guide, shown once from level 17 on while the feature is on. While it is open
/// the letter-frequency button buys for free (btnbuy).
/// </summary>
public class buyKeyYd : tanchuang
{
    public static bool isOpen;
    public static buyKeyYd single;

    public static void startYd()
    {
        isOpen = false;
        if (ShareClass.guan < 16 || PlayerPrefs.GetInt("buykeyyd4_6") == -1 ||
            (PlayerPrefs.HasKey("letterfrequency5_2") && PlayerPrefs.GetInt("letterfrequency5_2") == 0) ||
            !ShareClass.isUseLfAndLH52Vs43)
        {
            return;
        }
        isOpen = true;
        CreatPrefabsForName("buyKeyYd", 0, false);
    }

    void Awake()
    {
        single = this;
    }

    /// <summary>
    /// The guided letter-frequency purchase: free, then the guide closes.
    /// </summary>
    public void btnbuy()
    {
        isOpen = false;
        PlayerPrefs.SetInt("buykeynumlevel4_6", ShareClass.guan);
        StasticsReporter.ReportHintUse4_7(2);
        ((gameCtroP)GameScene.single).keybuySet(true, true);
        backAction(transform);
    }

    public void guanbi()
    {
        PlaySound.Psound.playsound(0);
        isOpen = false;
        backAction(transform);
    }

    protected override void callback()
    {
        ShareClass.zhepanlset(false);
    }

    void OnEnable()
    {
        nowPopup = this;
        // Shown once; -1 also unlocks the button in the daily game.
        PlayerPrefs.SetInt("buykeyyd4_6", -1);
    }

    void OnDestroy()
    {
        isOpen = false;
    }

    public override void tyback()
    {
        base.tyback();
        guanbi();
    }
}
