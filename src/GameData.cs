/*
 * Runs per-launch bookkeeping over PlayerPrefs. Start seeds defaults on a fresh install, counts
 * launches and, when the stored version differs from banbenNow, runs a chain of upgrade steps
 * before choosing a language. A fresh install goes through init, which writes banben and lbanben
 * as banbenNow, so the upgrade block is skipped and getUserApp's version check passes on that same
 * run. cleanWordTest runs only inside the upgrade block. LanguageSetting runs on every launch but
 * only writes when no language is stored yet.
 */
using System;


public class GameData
{
    /// <summary>
    /// Current version, compared with stored floats using a 0.01 tolerance rather than exact
    /// equality.
    /// </summary>
    public const float banbenNow = 5.9f;

    public static void Start ()
    {
        if (!UnityEngine.PlayerPrefs.HasKey ("Totalcoin")) {
            // init must run before getUserApp, because getUserApp only reports when lbanben,
            // written by init, matches banbenNow.
            init ();
            getUserApp();
        }

        if (!UnityEngine.PlayerPrefs.HasKey ("usertype4_0")) {
            // Range with int bounds excludes the upper bound, so the stored value is 0 to 9; it is
            // written once and never changed here.
            int type = UnityEngine.Random.Range (0, 10);
            UnityEngine.PlayerPrefs.SetInt ("usertype4_0", type);
            UnityEngine.PlayerPrefs.Save ();
		}
        int launchCount = UnityEngine.PlayerPrefs.GetInt("launch");
        launchCount++;
        UnityEngine.PlayerPrefs.SetInt("launch", launchCount);
        float banben = UnityEngine.PlayerPrefs.GetFloat("banben");
        // A missing banben reads as 0, so an install without it is treated as an upgrade from
        // below every threshold that follows.
        if (Math.Abs(banben - banbenNow) > 0.01f) {
            if (!UnityEngine.PlayerPrefs.HasKey("Themetype")) {
                UnityEngine.PlayerPrefs.SetInt("Themetype", 0);
            }
            
            // Stored versions below about 4.4 lose the two progress keys unconditionally; from 4.4
            // up to below 4.6 they lose them only when the NowlArr[0] key holds 265.
            if (4.4f - banben > 0.01f) {
                UnityEngine.PlayerPrefs.DeleteKey(ShareClass.FinishWarr[0]);
                UnityEngine.PlayerPrefs.DeleteKey(ShareClass.EwkeyArr[0]);
            } else if (4.6f - banben > 0.01f && UnityEngine.PlayerPrefs.GetInt(ShareClass.NowlArr[0]) == 265) {
                UnityEngine.PlayerPrefs.DeleteKey(ShareClass.FinishWarr[0]);
                UnityEngine.PlayerPrefs.DeleteKey(ShareClass.EwkeyArr[0]);
            }
            cleanWordTest();
            // This uses 0.1 rather than 0.01, so it runs only when banben is below 4.3; 4.35
            // clears the keys above but skips this step.
            if (4.4f - banben > 0.1f) {
                int hsales = UnityEngine.PlayerPrefs.GetInt("hsales");
                if (hsales > 0) {
                    StasticsReporter.reportUsebigbuyType(1);
                }
                // Worked values: 10 becomes 11, 20 becomes 22, and 0 to 7 stay unchanged; the
                // report above uses the value before this change.
                if (hsales > 7 && hsales < 14) {
                    hsales++;
                } else if (hsales > 13) {
                    hsales = hsales + 2;
                }
                UnityEngine.PlayerPrefs.SetInt ("hsales", hsales);
                NewCelue.IsbigR();
            }
            // After this branch a language key always exists, so LanguageSetting below only maps
            // the system language on launches that skip the upgrade block.
            if (!UnityEngine.PlayerPrefs.HasKey("language")) {
                UnityEngine.PlayerPrefs.SetInt("language", 0);
            }
            else
            {
                bool isPurchase = UnityEngine.PlayerPrefs.GetInt("hsales") > 0;
                int languageValue = UnityEngine.PlayerPrefs.GetInt("language");
                // The stored language is used directly as an index into languestr, so it must stay
                // within that array's bounds.
                string languageEvent = ShareClass.languestr[languageValue];
                StasticsReporter.reportPurchasedorNotForbanben(isPurchase, languageEvent);
            }
            UnityEngine.PlayerPrefs.SetInt("huaciyd", 1);
            if(UnityEngine.PlayerPrefs.GetString("Contry").Equals("in"))
            {
                UnityEngine.PlayerPrefs.DeleteKey("discounthinttime4_4");
                // Yields 0 or 1 with equal likelihood, splitting these users into two groups.
                int type = UnityEngine.Random.Range(0, 100)%2;
                UnityEngine.PlayerPrefs.SetInt ("discounttype4_6", type);
                StasticsReporter.reportHintDiscountUser();
            }
        }

        LanguageSetting();
    }

    /// <summary>
    /// Clears progress keys left by earlier word-test setups. The pkwordtest4_7 flag is always
    /// removed, but wordtest4_8 is removed only when it held 1 or 3 and the stored version is above
    /// 4.99.
    /// </summary>
    private static void cleanWordTest()
    {
        if(UnityEngine.PlayerPrefs.GetInt("pkwordtest4_7") > 0)
        {
            UnityEngine.PlayerPrefs.DeleteKey(ShareClass.FinishWarr[0]);
            UnityEngine.PlayerPrefs.DeleteKey(ShareClass.EwkeyArr[0]);
        }
        UnityEngine.PlayerPrefs.DeleteKey("pkwordtest4_7");
        float banben = UnityEngine.PlayerPrefs.GetFloat ("banben");
        // True when banben is above 4.99, e.g. 5.0 or 5.4; 4.8 gives 0.2 and skips this step.
        if (5.0f - banben < 0.01f)
        {
            int wordTest = UnityEngine.PlayerPrefs.GetInt("wordtest4_8");
            if (wordTest == 1 || wordTest==3)
            {
                UnityEngine.PlayerPrefs.DeleteKey(ShareClass.FinishWarr[0]);
                UnityEngine.PlayerPrefs.DeleteKey(ShareClass.EwkeyArr[0]);
                UnityEngine.PlayerPrefs.DeleteKey("wordtest4_8");
            }
        }
    }

    /// <summary>
    /// Maps the device language to an index from 0 to 9, in the same order as the resource paths in
    /// ReadChapter.Langue and ReadPuzzle.Country; any unlisted language gets 0.
    /// </summary>
    private static void LanguageSetting()
    { 
        if (!UnityEngine.PlayerPrefs.HasKey("language"))
        {
            UnityEngine.SystemLanguage evn = UnityEngine.Application.systemLanguage;
            string str = UnityEngine.PlayerPrefs.GetString("Contry");
            if (evn == UnityEngine.SystemLanguage.German)
            {
                UnityEngine.PlayerPrefs.SetInt("language", 1);
            }
            else if (evn == UnityEngine.SystemLanguage.French)
            {
                UnityEngine.PlayerPrefs.SetInt("language", 2);
            }
            else if (evn == UnityEngine.SystemLanguage.Italian)
            {
                UnityEngine.PlayerPrefs.SetInt("language", 3);
            }
            else if (evn == UnityEngine.SystemLanguage.Spanish)
            {
                UnityEngine.PlayerPrefs.SetInt("language", 4);
            }
            else if (evn == UnityEngine.SystemLanguage.Dutch)
            {
                UnityEngine.PlayerPrefs.SetInt("language", 5);
            }
            else if (evn == UnityEngine.SystemLanguage.Danish)
            {
                UnityEngine.PlayerPrefs.SetInt("language", 6);
            }
            else if (evn == UnityEngine.SystemLanguage.Portuguese)
            {
                UnityEngine.PlayerPrefs.SetInt("language", 7);
            }
            else if (evn == UnityEngine.SystemLanguage.Polish)
            {
                UnityEngine.PlayerPrefs.SetInt("language", 8);
            }
            else if (evn == UnityEngine.SystemLanguage.Swedish)
            {
                UnityEngine.PlayerPrefs.SetInt("language", 9);
            }
            else
            {
                UnityEngine.PlayerPrefs.SetInt("language", 0);                
            }
        }
    }

    private static void getUserApp()
    {
        // Only reports when lbanben equals the current version, which holds on the first-install
        // run because init has just written it.
        if (Math.Abs(UnityEngine.PlayerPrefs.GetFloat("lbanben")-banbenNow)<0.01f)
        {
            string[] pkgs = { "com.facebook.katana", "com.facebook.lite", "com.snapchat.android", "com.facebook.orca",
                "jp.naver.line.android", "com.whatsapp", "com.imo.android.imoim", "com.skype.raider", "com.google.android.gm", "com.tencent.mm" };
            // Parallel to pkgs: index k names the package at pkgs[k], so both arrays must keep the
            // same length and order.
            string[] appnames = { "Facebook", "Facebook.lite", "snapchat", "Messenger", "LINE", "whatsapp", "imo", "Skype", "Gmail", "wechat" };
            bool has = false;
            for (int k = 0; k < pkgs.Length; k++)
            {
                if (DeadMosquito.AndroidGoodies.AndroidShare.IsAppInstalled(pkgs[k]))
                {
                    has = true;

                    StasticsReporter.reportUserAppInstalled(appnames[k]);
                }
            }

            if (has)
            {
                // One extra report is sent when at least one listed package is present, however
                // many matched.
                StasticsReporter.reportUserAppInstalled("User");
            }
        }
    }

    /// <summary>
    /// Writes first-install defaults. Themetype starts at 1 here, whereas an upgrade that lacks the
    /// key gets 0 in Start.
    /// </summary>
    private static void init ()
    {
        UnityEngine.PlayerPrefs.SetInt ("Totalcoin", 0);
        UnityEngine.PlayerPrefs.SetInt ("Sound", 1);
        UnityEngine.PlayerPrefs.SetInt ("Music", 1);
        UnityEngine.PlayerPrefs.SetInt ("hsales", 0);
		UnityEngine.PlayerPrefs.SetFloat ("lbanben", banbenNow);
        UnityEngine.PlayerPrefs.SetFloat("banben", banbenNow);
        // Install date, stored as a short date string that depends on the current culture.
        UnityEngine.PlayerPrefs.SetString("anzhuandate", DateTime.Now.ToShortDateString());
        UnityEngine.PlayerPrefs.SetInt ("Nohints", 0);
		UnityEngine.PlayerPrefs.SetInt ("Tosc", 0);
        UnityEngine.PlayerPrefs.SetInt("launch", 0);
        UnityEngine.PlayerPrefs.SetInt("RateL", 0);

        UnityEngine.PlayerPrefs.SetInt("Themetype", 1);
    }
}
