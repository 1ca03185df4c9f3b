/*
 * Shows a choice between the server save and the local progress when the two disagree. Open stores
 * the server array and creates the panel, whose Start runs init to list it. download copies that
 * array into local storage, Submit sends the local save to the server instead, and both then close
 * through guan.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 存档设置
/// </summary>
public class DateSavePanl : tanchuang
{
    public Text title, content, content1;

    string[] contry = { "English", "Deutsch", "Français", "Italiano", "Español", "Nederlands", "Dansk", "Português", "Polski", "Svenska" };

    string[] level = { "Level {0}", "Ebene {0}", "Niveau {0}", "Livello {0}", "Nivel {0}", "Niveau {0}", "Niveau {0}", "Nível {0}", "Poziom {0}", "Nivån {0}" };
    string[] coin = { "Coins", "Münzen", "Monnaie", "Monete", "Monedas", "Munten", "Mønter", "Moedas", "Monety", "Mynt" };

    /// <summary>
    /// Indices 0 to 9 hold one server value per language in the order of contry (finished count
    /// plus one), index 10 the coins and index 11 the iap value.
    /// </summary>
    private static int[] data;
    // Use this for initialization
    void Start()
    {
        title.text = Language.LanguageService.Instance.GetStringByKey("Data Save",string.Empty);
        init();
    }

    public static void Open(int[] arr)
    {
        // Must be set before the prefab is created, because Start calls init, which reads it.
        data = arr;
        ShareClass.fbbtnPosition();
        StasticsReporter.reportFacebookSuccess();
        CreatPrefabsForName("DateSavePanl", 0f, true);
    }

    public void init()
    {
        // The left column starts with the localized coin word and the right column with the coin
        // count, so their lines pair up; a language is listed only when its value exceeds 1, e.g.
        // data[2] = 6 adds "Français" on the left and "Niveau 6" on the right.
        string levelstr = string.Format("{0}\n",data[contry.Length]);
        string countrystr = coin[ShareClass.languageNow]+"\n";
        for (int i = 0; i < contry.Length; i++)
        {
            if (data[i] > 1)
            {
                countrystr += contry[i] + "\n";
                levelstr += (string.Format(level[i], data[i]) + "\n");
            }
        }
        content.text = countrystr;
        content1.text = levelstr;

        ShareClass.zhepanlset(true);
        this.gameObject.SetActive(true);
        appearAction(transform, 0f);
    }

    public void guan()
    {
        PlaySound.Psound.playsound(0);
        backAction(transform, 0f);
        // Always reports choice 2, so download and Submit, which also call guan, report 2 and then
        // their own 0 or 1.
        StasticsReporter.reportFacebookDataChoose(2);
    }

    /// <summary>
    /// replace Local Data
    /// </summary>
    public void download()
    {
        PlayerPrefs.SetInt("huaciyd", 1);
        PlayerPrefs.SetInt("havedicyd", 0);
        PlayerPrefs.SetInt("hintyd", 1);
        PlayerPrefs.SetInt("mulhintLV", 1);
        PlayerPrefs.SetInt("buykeyyd4_6", -1);
        for (int i = 0; i < contry.Length; i++)
        {
            // Converts the server value back to a finished count; only languages that differ are
            // rewritten, and their EwkeyArr entry is deleted.
            int FbFinishnum = data[i] - 1;
            int PlayerfinishNum = PlayerPrefs.GetInt(ShareClass.FinishnumArr[i]);
            if (FbFinishnum != PlayerfinishNum)
            {
                PlayerPrefs.SetInt(ShareClass.FinishnumArr[i], FbFinishnum);
                PlayerPrefs.SetInt(ShareClass.NowlArr[i], FbFinishnum);
                PlayerPrefs.DeleteKey(ShareClass.EwkeyArr[i]);
            }
        }
        PlayerPrefs.SetInt("Totalcoin", data[contry.Length]);

        PlayerPrefs.SetInt("hsales", data[contry.Length + 1]);
        if (PlayerPrefs.GetInt("hsales") > 0)
        {
            AD.ad.SetBannerViewState(false);
        }
        ShareClass.loginGx();
        scjinbi.single.addcoin(0);
        guan();
        StasticsReporter.reportFacebookDataChoose(0);
    }

    /// <summary>
    /// update FB data
    /// </summary>
    public void Submit()
    {
        Myfb.single.SynchronizeData("force");
        guan();
        StasticsReporter.reportFacebookDataChoose(1);
    }

    protected override void callback()
    {
        ShareClass.zhepanlset(false);
        this.gameObject.SetActive(false);
    }

    private void OnEnable()
    {
        nowPopup = this;
    }

    public override void tyback()
    {
        base.tyback();
        guan();
    }
}
