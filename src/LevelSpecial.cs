/*
 * Shows an offer popup priced at 1.99 whose buy button requests product 9. Open skips levels 0, 1
 * and 2500 and players with a nonzero hsales value. Otherwise it shows the popup on the first call
 * of an app run when appOpen5_1 is 1, and else counts calls in specoallevel5_1, the same counter
 * NormalTwenty reads.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSpecial : tanchuang
{
    public Image Adim;
    public Sprite[] Adspr;
    /// <summary>
    /// Static, so the app-open showing happens at most once per process run.
    /// </summary>
    static bool appopenFlag = false;
    public Text btnText;
    void Start()
    {
        // Languages 1, 2 and 4 get their own image; others keep the prefab's.
        if (ShareClass.languageNow == 1)
        {
            Adim.sprite = Adspr[0];
        }
        else if (ShareClass.languageNow == 2)
        {
            Adim.sprite = Adspr[1];
        }

        else if (ShareClass.languageNow == 4)
        {
            Adim.sprite = Adspr[2];
        }
        btnText.text = Language.LanguageService.Instance.GetStringByKey("NOW", string.Empty) + " $ 1.99";

    }
    public static bool Open()
    {
        if (ShareClass.guan == 0 || ShareClass.guan == 1 || ShareClass.guan == 2500)
        {
            return false;
        }
        if (PlayerPrefs.GetInt("hsales") != 0)
        {
            return false;
        }
        //打开首次弹出界面
        if (!appopenFlag && PlayerPrefs.GetInt("appOpen5_1") == 1)
        {
            appopenFlag = true;
            CreatPrefabsForName("LevelSpecial", 0);
            return true;
        }

        // The counter is raised only on this path, not on the app-open showing; the popup opens on
        // the 10th, 25th and 50th count.
        int n = PlayerPrefs.GetInt("specoallevel5_1");

        n++;
        PlayerPrefs.SetInt("specoallevel5_1", n);
        switch (n)
        {
            case 10:
            case 25:
            case 50:
                CreatPrefabsForName("LevelSpecial", 0);
                return true;
            default:
                break;
        }
        return false;
    }
    public void buy()
    {
        PlaySound.Psound.playsound(0);
        UnityInAppsIntegration.THIS.BuyProductID(9);
        guan();
    }
    //关闭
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
