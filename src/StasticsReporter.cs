/*
 * Turns gameplay, purchase, ad and daily-feature moments into colon-separated analytics strings,
 * and sends the GameAnalytics-bound ones through DesignEvent at the bottom of the class.
 * DesignEvent drops everything once the key "rubbishusers4_8" exists, and in ShareClass.TestMode
 * it routes to testEvent.Gaevent instead. Most reporters are gated on PlayerPrefs keys that put
 * the player in a group, and several keep running counters in PlayerPrefs so that counts survive
 * between sessions. reportPurchaseSpace, reportVideo, reportFullscreenAds and
 * reportFullscreenAdsSkip fan out to many group reporters, each of which checks its own keys and
 * returns early when they are missing. The V5.5 and Flurry reporters also log a parameter
 * dictionary to FlurryAnalytics and mirror it with a "Flurry:"-prefixed testEvent.Gaevent call,
 * and neither of those paths passes the DesignEvent guard.
 */
using UnityEngine;
using System.Collections.Generic;
using GameAnalyticsSDK;

using System.Text.RegularExpressions;
using System.Collections.Generic;
using KHD;

/// <summary>
/// A container of static members only; every field and method below is static, so the class is used
/// by name rather than by instance. Object resolves to UnityEngine.Object through the using
/// directive above.
/// </summary>
public class StasticsReporter : Object {
    /// <summary>
    /// Indexed by reportDic's argument, so only 0 to 3 are valid; any other index throws
    /// IndexOutOfRangeException before an event is sent.
    /// </summary>
    static string[] dic = new string[] { "Know_Click", "Unknow_Click", "Know_Purchase", "Unknow_Purchase" };
    /// <summary>
    /// Indexed by the int stored under "dailytype4_7", so that stored value must be 0 or 1 wherever
    /// this array is read.
    /// </summary>
    static string[] dailytype = new string[] { "7Days", "Slot" };
    /// <summary>
    /// Indexed by the stored "wordtest5_1" value and by reportWordPlayerTest's argument; both must
    /// be 0, 1 or 2.
    /// </summary>
    public static string[] Wordtestarr = new string[] { "S", "B", "M" };
    /// <summary>
    /// Read only by ReportHintUse4_7, whose argument must be 0 to 2.
    /// </summary>
    static string[] hinttype = new string[] { "Hint", "LetterHint", "HintFrequency" };
    /// <summary>
    /// Indexed by quest type in ReportQuestReach and by the Quest enum value in ReportQuestGet.
    /// Index 0 is also the fixed entry used by ReportWeekendFiish, and ReportQuestGet gives only
    /// that index the extra "Finish" segment.
    /// </summary>
    static string[] taststr = new string[] {"Quest_Weekend",
                                                "Quest_LevelReach",
                                                "Quest_TreeBox",
                                                "Quest_CoinsSpent",
                                                "Quest_CatchFrog",
                                                "Quest_Letter_Frequency",
                                                "Quest_DailyChallenge"};

    /// <summary>
    /// Indexed by the int stored under "fulladsstarttype5_0", so that value must stay within 0 to 3
    /// or each FADStartLevel event throws.
    /// </summary>
    static string[] Adsstr = { "11-2", "11-3", "21-2", "21-3" };

    /// <summary>
    /// Word length appended to the per-word and per-level hint events; it stays 0 until other code
    /// assigns it.
    /// </summary>
    public static int levelWordlength = 0;
    public static string _buytype;
    public static bool _buy = false;
    /// <summary>
    /// Write-only property with a one-shot suppression flag. When _buy is true the write is
    /// swallowed: the flag is cleared, the value is discarded and nothing is reported. Otherwise
    /// the value becomes the label and a "Popup" event is sent. Example: with _buy true, writing
    /// "A" leaves _buytype unchanged; a following write of "B" stores "B" and sends
    /// "PurchaseButton:B:Popup".
    /// </summary>
    public static string buytype { set {
            if (_buy) {
                _buy = false;
            } else {
                _buytype = value;
                // Index 0 of reportBuytype's table selects "Popup". The same _buytype is later
                // reused by reportPurchaseSpace with "PurchaseSuccess", so the label must be set
                // here before a purchase completes.
                reportBuytype(0);
            }

        }
    }
    /// <summary>
    /// Counts purchases and reports how many have happened, bucketed by language and day. The
    /// counter is incremented before any gate, so it also grows while the float under "lbanben" is
    /// too low for events to be sent.
    /// </summary>
    static void reportBuyDays() {
        int buydaysum = PlayerPrefs.GetInt("purchase_num");
        PlayerPrefs.SetInt("purchase_num", buydaysum + 1);
        // Compares with a 0.01 tolerance, so this returns for stored values below about 3.59. A
        // missing key reads as 0 and also returns.
        if (PlayerPrefs.GetFloat("lbanben") - 3.6f < -0.01f) {
            return;
        }

        // buydaysum is the count from before this purchase, so clamping it to 19 limits dr, the
        // one-based purchase number, to 1 through 20. Example: the third purchase has buydaysum 2
        // and reports ":3"; the twenty-fifth reports ":20".
        if (buydaysum > 19)
            buydaysum = 19;

        string t = "Multiple Purchase-Distribution:";

        int dr = buydaysum + 1;
        DesignEvent(t + dr.ToString());

        //新加分语言重复购买统计
        if (PlayerPrefs.GetFloat("lbanben") - 3.9f > -0.01f) {

            // The language is captured on the first qualifying purchase and reused afterwards, so
            // later language switches do not change this event's language segment.
            string strlanguage = PlayerPrefs.GetString("purchase_langue_3.9");

            if (strlanguage == string.Empty) {
                strlanguage = ShareClass.Getlanguage;
                PlayerPrefs.SetString("purchase_langue_3.9", strlanguage);
            }

            string blan = "Purchase Times Distribution_languages:";
            DesignEvent(blan + strlanguage + ":" + dr.ToString());
        }

        DesignEvent(string.Format("purchase days:{0}", chelue.dayanz()));
        // Only language index 0 and the first three purchases go on; that bound keeps buydaysum
        // within 0 to 2, the valid indexes of sa below.
        if (ShareClass.languageNow != 0 || buydaysum > 2)
            return;
        string[] sa = { "First", "Second", "Third" };
        string s = string.Format("{0} purchase days-EN since-3.6:{1}", sa[buydaysum], chelue.dayanz());
        DesignEvent(s);
        // Uses the stored finished-level count rather than ShareClass.guan, so it reflects
        // progress saved under ShareClass.FINISHNUM at purchase time.
        s = string.Format("{0} purchase levels-EN since-3.6:{1}", sa[buydaysum], PlayerPrefs.GetInt(ShareClass.FINISHNUM));
        DesignEvent(s);
    }


    /// <summary>
    /// Reports a level completion. comleve is the one-based level number derived from the
    /// zero-based ShareClass.guan; English players get the banded and group events, while other
    /// languages get a single language:level event.
    /// </summary>
    public static void reportLevelcomplete() {
        int comleve = ShareClass.guan + 1;
        string glGC = ShareClass.Getlanguage + ":" + comleve.ToString();
        // The first completed level also records which language the player is using.
        if (ShareClass.guan == 0) {
            reportPlayerLanguage(ShareClass.languageNow);
        }

        if (ShareClass.languageNow == 0) {
            // Runs the time-taken milestones before the banded event; reportLevelTimeTaken returns
            // on its own for levels above 500.
            reportLevelTimeTaken(ShareClass.guan + 1);

            // Bands by thousands, each later test overriding the previous one. Example: comleve
            // 2500 passes the 1000 and 2000 tests but not 3000, giving
            // "Levels_English:English2001_3000:2500". Levels above 4000 stay in the last band.
            string WIN = "English1_1000";
            if (comleve > 1000)
                WIN = "English1001_2000";
            if (comleve > 2000)
                WIN = "English2001_3000";
            if (comleve > 3000)
                WIN = "English3001_4000";
            string en = string.Format("Levels_English:{0}:{1}", WIN, comleve);
            DesignEvent(en);
            // Called on every English completion, but it only acts when ShareClass.guan is 99.
            reportHardLevelPlay4_6();
            // The price value and the group number come from separate keys, so
            // "hintpircenumber5_0" reads as 0 if only "hintpirce5_0" was stored.
            if (PlayerPrefs.HasKey("hintpirce5_0")) {
                int hinpirce = PlayerPrefs.GetInt("hintpirce5_0");

                int num = PlayerPrefs.GetInt("hintpircenumber5_0");
                string s = string.Format("zTest_V5.0_{0}_Hint_Levels:{1}:{2}", num, hinpirce, comleve);
                DesignEvent(s);
            }

            // Only levels 1 to 300 are reported for this group; Adsstr throws if the stored type
            // falls outside 0 to 3.
            if (PlayerPrefs.HasKey("fulladsstarttype5_0") && comleve < 301) {
                int num = PlayerPrefs.GetInt("fulladsstarttype5_0");
                string s = string.Format("zTest_V5.0_FADStartLevel_Levels:{0}:{1}", Adsstr[num], comleve);
                DesignEvent(s);
            }

            if (PlayerPrefs.HasKey("fulladsnumber5_0") && comleve < 301) {
                int num = PlayerPrefs.GetInt("fulladsnumber5_0");
                string s = string.Format("zTest_V5.0_FAD_{0}_Levels:{1}:{2}", num / 10, num % 10, comleve);
            }

            // The stored int packs two digits: the tens part names the group and the ones digit
            // the variant. Example: 23 gives "zTest_V5.0_Video_2_Levels:3:<level>".
            if (PlayerPrefs.HasKey("videonumber5_0")) {

                int num = PlayerPrefs.GetInt("videonumber5_0");
                string s = string.Format("zTest_V5.0_Video_{0}_Levels:{1}:{2}", num / 10, num % 10, comleve);
                DesignEvent(s);
            }
        } else {
            // Non-English players get "language:level" up to level 1000 and a single 1001_2000
            // band for every level above that, including those beyond 2000.
            string enBG = string.Empty;
            if (comleve < 1001)
                enBG = ShareClass.Getlanguage + ":" + comleve.ToString();
            else
                enBG = ShareClass.Getlanguage + ":" + ShareClass.Getlanguage + "1001_2000:" + comleve.ToString();
            DesignEvent(enBG);
        }

        // At ShareClass.guan 50 the current value of "luckspainuse4_7" is copied to
        // "luckuse50_4_7" so the guan 100 check can tell whether it was still zero at that point;
        // that copy is the only persisted effect of this block.
        if (PlayerPrefs.GetInt("testluckwheel4_7") == 1) {
            if (ShareClass.guan == 50) {
                int luckspainuse = PlayerPrefs.GetInt("luckspainuse4_7");
                PlayerPrefs.SetInt("luckuse50_4_7", luckspainuse);
                glGC = string.Format("zTest-V4.7-CA-UK-LuckyWheel:{0}", luckspainuse <= 0 ? "Not-50" : "Used-50");
            } else if (ShareClass.guan == 100 && PlayerPrefs.GetInt("luckuse50_4_7") == 0) {
                int luckspainuse = PlayerPrefs.GetInt("luckspainuse4_7");
                glGC = string.Format("zTest-V4.7-CA-UK-LuckyWheel:Not-50:{0}", luckspainuse <= 0 ? "Not-100" : "Used-100");
            }
        }

        // Needs the stored "lbanben" float above 4.6 and ShareClass.DailyGame set. At level 50, a
        // DAILYLEVEL key counts as having played and sets the DAILYCHALLENGE50 flag; at level 100
        // the check runs only if that flag was never set, so each player is reported at one
        // milestone at most, unless the first report was "Not-50" and another follows at 100.
        if (ShareClass.DailyGame && PlayerPrefs.GetFloat("lbanben") > 4.6f) {
            if (comleve == 50) {
                int wstockspianuse = 0;
                if (PlayerPrefs.HasKey(ShareClass.DAILYLEVEL)) {
                    wstockspianuse = 1;
                    PlayerPrefs.SetInt(ShareClass.DAILYCHALLENGE50, 1);
                }
                glGC = string.Format("DC-PlayVSnot:{0}", wstockspianuse <= 0 ? "Not-50" : "Play");
                DesignEvent(glGC);
            } else if (comleve == 100 && !PlayerPrefs.HasKey(ShareClass.DAILYCHALLENGE50)) {
                int wstockspianuse = 0;
                if (PlayerPrefs.HasKey(ShareClass.DAILYLEVEL)) {
                    wstockspianuse = 1;
                    PlayerPrefs.SetInt(ShareClass.DAILYCHALLENGE50, 1);
                }
                glGC = string.Format("DC-PlayVSnot:Not-50:{0}", wstockspianuse <= 0 ? "Not-100" : "Play");
                DesignEvent(glGC);
            }
        }

    }

    /// <summary>
    /// Reports a completed purchase; id indexes the 19-entry price table and the matching 19-entry
    /// int tables of the reporters it calls, so valid ids are 0 to 18. Example: id 9 gives itype
    /// "Special" and price "1.99", and the base event "Purchase:Special:1.99".
    /// </summary>
    public static void reportPurchaseSpace(int id) {	
        // Must run first: it reports the _buytype label left by the buytype setter, and the steps
        // after it do not touch that field.
        reportBuytype(1);
        // This call increments "purchase_num" on every purchase, so the purchase count advances
        // before any of the group reporters run.
        reportBuyDays();
        reportPurchaseLevel();
        reportPurchaseLanguageNum();
        string[] arr = { "0.99", "2.99", "4.99", "9.99", "19.99", "49.99", "79.99", "99.99", "0.99", "1.99", "2.99", "4.99", "9.99", "19.99", "49.99", "1.99", "1.99","0.99", "1.99" };
        string itype = "Store";
         // Ids 0 to 7 are labelled Store and 8 to 18 Special.
         if (id>7)
        {
            itype = "Special";
        } 
        string s = "Purchase:" + itype + ":" + arr[id];

        // Each group reporter checks its own PlayerPrefs keys and returns when the player is not
        // in its group, so calling them all unconditionally is how membership is resolved.
        ReportItemPricePurchase(itype, arr[id]);
        ReportSpecialOfferPurchase(itype, arr[id]);
        Report52VS43Purchase(itype, arr[id],id);
        ReportV52USPurchase(itype, arr[id], id);
        ReportV54IndiaPurchase(itype, arr[id], id);
        ReportV55HintPurchasePriceAndFrequency(itype, arr[id], id);
        ReportV55JiliPurchasePriceAndFrequency(itype, arr[id], id);
        ReportV55FullADSPurchasePriceAndFrequency(itype, arr[id], id);
        FlurryPurchaseReport(itype, arr[id], id);
        DesignEvent(s);
        // Reads "hsales" and updates the stored last purchase date and level, so it must run once
        // per purchase; running it twice would report a zero interval.
        reportTwoBuyDistance();
        s = "Purchase Distribution_Languages:" + ShareClass.Getlanguage + ":" + itype + ":" + arr[id];
        // Days since the player's start as reported by chelue.dayanz(), joined with the store
        // label and price.
        s = "Purchase_Days:" + chelue.dayanz().ToString() + ":" + itype + ":" + arr[id];
        DesignEvent(s);

        // Radtype 2 selects the "Purchase" entry in reportRemoveAds' table.
        if (ShareClass.Radtype == 2)
            reportRemoveAds();

        if ( PlayerPrefs.HasKey("dailytype4_7")){
            int t = PlayerPrefs.GetInt("dailytype4_7");
            string str = dailytype[t];
            s = string.Format("zTest-V4.7-AU-GB-PH-7DaysSignin-Purchase:{0}:{1}:{2}", str, itype, arr[id]);
        }

        // A stored 0 means Easy and any other value Hard; the key exists only for players assigned
        // by reportHardLevelPlay4_6.
        if (PlayerPrefs.HasKey("hardlevelslect4.6")) {
            int t = PlayerPrefs.GetInt("hardlevelslect4.6");
            s = string.Format("zTest-V4.6-CA-AU-GB-HardLevels-Purchase:{0}:{1}:{2}", (t == 0 ? "Easy" : "Hard"), itype, arr[id]);
            DesignEvent(s);
        }

        if (PlayerPrefs.HasKey("wordtest5_1")) {
            int t = PlayerPrefs.GetInt("wordtest5_1");
            s = string.Format("zTest_V5.1_Words_Purchase:{0}:{1}:{2}", Wordtestarr[t],itype, arr[id]);
            DesignEvent(s);
            // The count under "buynums4_4" is capped at 50 for this word-group event only; the
            // hint-group event below reports it uncapped.
            int buyLetter = PlayerPrefs.GetInt("buynums4_4");
            if (buyLetter > 50) {
                buyLetter = 50;
            }
            s = string.Format("zTest_V5.1_Words_PurchaseFrequency:{0}:{1}", Wordtestarr[t], buyLetter);
            DesignEvent(s);
        }

        if (PlayerPrefs.HasKey("testluckwheel4_7")) {
            int t = PlayerPrefs.GetInt("testluckwheel4_7");
            s = string.Format("zTest-V4.7-CA-UK-Purchase:{0}:{1}:{2}", (t != 0 ? "LuckyWheel" : "NoWheel"), itype, arr[id]);
        }
        // Index 18 is the last entry of the price table.
        if (id == 18)
        {
            DesignEvent("Purchase_BigSpecial");
        }

        // Sends the price event and the purchase-count event for the hint group; the count is
        // read, not incremented, so it reflects whatever other code stored under "buynums4_4".
        if (PlayerPrefs.HasKey("hintpirce5_0")) {
            int hinpirce = PlayerPrefs.GetInt("hintpirce5_0");
            int num = PlayerPrefs.GetInt("hintpircenumber5_0");
            s = string.Format("zTest_V5.0_{0}_Hint_PurchasePrice:{1}:{2}:{3}", num, hinpirce, itype, arr[id]);
            DesignEvent(s);
            int buyLetter = PlayerPrefs.GetInt("buynums4_4");
            s = string.Format("zTest_V5.0_{0}_Hint_PurchaseFrequency:{1}:{2}", num, hinpirce, buyLetter);
            DesignEvent(s);
        }

        // Adsstr maps the stored start type to its label, so the stored value must stay within 0
        // to 3.
        if (PlayerPrefs.HasKey("fulladsstarttype5_0")) {
            int t = PlayerPrefs.GetInt("fulladsstarttype5_0");
            int buyLetter = PlayerPrefs.GetInt("buynums4_4");
            s = string.Format("zTest_V5.0_FADStartLevel_PurchasePrice:{0}:{1}:{2}", Adsstr[t],itype, arr[id]);
            DesignEvent(s);
            s = string.Format("zTest_V5.0_FADStartLevel_PurchaseFrequency:{0}:{1}", Adsstr[t], buyLetter);
            DesignEvent(s);
        }

        if (PlayerPrefs.HasKey("fulladsnumber5_0")) {
            int t = PlayerPrefs.GetInt("fulladsnumber5_0");
            s = string.Format("zTest_V5.0_FAD_{0}_PurchasePrice:{1}:{2}:{3}", t / 10, t % 10,itype, arr[id]);
            int buyLetter = PlayerPrefs.GetInt("buynums4_4");
            s = string.Format("zTest_V5.0_FAD_{0}_PurchaseFrequency:{1}:{2}", t / 10, t % 10, buyLetter);
        }

        // Same two-digit split as in reportLevelcomplete: the tens part names the group and the
        // ones digit the variant.
        if (PlayerPrefs.HasKey("videonumber5_0")) {
            int t = PlayerPrefs.GetInt("videonumber5_0");
            s = string.Format("zTest_V5.0_Video_{0}_PurchasePrice:{1}:{2}:{3}", t / 10, t % 10, itype,arr[id]);
            DesignEvent(s);
            int buyLetter = PlayerPrefs.GetInt("buynums4_4");
            s = string.Format("zTest_V5.0_Video_{0}_PurchaseFrequency:{1}:{2}", t / 10, t % 10, buyLetter);
            DesignEvent(s);
        }
    }

    /// <summary>
    /// English-only purchase level. le is the stored finished count plus one, so a player with 41
    /// finished levels is reported at level 42.
    /// </summary>
    static void reportPurchaseLevel() {
        if (ShareClass.languageNow != 0)
            return;
        string le = (PlayerPrefs.GetInt(ShareClass.FINISHNUM) + 1).ToString();
        string s = "Purchase-Level:EN-NEW:" + le;
        DesignEvent(s);

        // Gated on the group-number key, unlike the price-keyed gate in reportLevelcomplete; a
        // missing price key reads as 0.
        if (PlayerPrefs.HasKey("hintpircenumber5_0")) {
            int num = PlayerPrefs.GetInt("hintpircenumber5_0");
            int hinpirce = PlayerPrefs.GetInt("hintpirce5_0");
            s = string.Format("zTest_V5.0_{0}_Hint_PurchaseLevels:{1}:{2}", num, hinpirce, le);
            DesignEvent(s);
        }

        if (PlayerPrefs.HasKey("fulladsstarttype5_0")) {
            int num = PlayerPrefs.GetInt("fulladsstarttype5_0");
            s = string.Format("zTest_V5.0_FADStartLevel_PurchaseLevels:{0}:{1}", Adsstr[num], le);
            DesignEvent(s);
        }

        if (PlayerPrefs.HasKey("fulladsnumber5_0")) {
            int num = PlayerPrefs.GetInt("fulladsnumber5_0");
            s = string.Format("zTest_V5.0_FAD_{0}_PurchaseLevels:{1}:{2}", num / 10, num % 10, le);
        }

        if (PlayerPrefs.HasKey("videonumber5_0")) {
            int num = PlayerPrefs.GetInt("videonumber5_0");
            s = string.Format("zTest_V5.0_Video_{0}_PurchaseLevels:{1}:{2}", num / 10, num % 10, le);
            DesignEvent(s);
        }
    }

    /// <summary>
    /// Reports first, second or third-day wins only while chelue.dayanz() is 1 to 3, which also
    /// keeps dayanz - 1 a valid index into arr.
    /// </summary>
    public static void reportLevelNumDay() {
        int dayanz = chelue.dayanz();
        if (dayanz <= 0 || dayanz > 3)
            return;

        string[] arr = { "First day-EN-NEW Win Levels:", "Second day-EN-NEW Win Levels:", "Third day-EN-NEW Win Levels:" };
        int cs = PlayerPrefs.GetInt(ShareClass.FinishnumArr[0]);
        if (cs > 0) {
            // Buckets the count into steps of five and reports a middle value. Example: counts 1
            // to 5 give 3, counts 6 to 10 give 8, and count 7 gives (6 / 5) * 5 + 3 = 8. A count
            // of zero sends nothing.
            int r = ((cs - 1) / 5) * 5 + 3;
            string s = arr[dayanz - 1] + r.ToString();
            DesignEvent(s);
        }
    }

    /// <summary>
    /// Counts a hint use for English players and sends the per-level event; the lifetime counter
    /// here grows regardless of the "lbanben" gate below it.
    /// </summary>
    public static void reportLevelHint() {
        if (ShareClass.languageNow == 0) {
            int usehint = PlayerPrefs.GetInt("hintusertotal4_4");
            usehint++;
            PlayerPrefs.SetInt("hintusertotal4_4", usehint);
            string ts = "HINT-USE:EN:" + (ShareClass.guan + 1).ToString();
            DesignEvent(ts);
            if (PlayerPrefs.GetFloat("lbanben") > 4.2f) {
                // A second counter that starts growing only once the stored float passes 4.2, so
                // it can be lower than the one above.
                usehint = PlayerPrefs.GetInt("hinttotal4_3");
                usehint++;
                PlayerPrefs.SetInt("hinttotal4_3", usehint);
                // Must come after the increment because ReportHintPrice5_0 reads the updated
                // "hinttotal4_3".
                ReportHintPrice5_0();
                if (ShareClass.guan == 300 || ShareClass.guan == 500 || ShareClass.guan == 800 || ShareClass.guan == 1000 || ShareClass.guan == 1395) {

                    // Rounds the total down in coarser steps as it grows. Example: 730 gives 700,
                    // 1234 gives 1200 and 4567 gives 4000, reported as
                    // "HintUseTotal:300Levels:700" when guan is 300.
                    if (usehint < 1000) {
                        usehint = usehint / 50 * 50;
                    } else if (usehint < 3000) {
                        usehint = usehint / 100 * 100;
                    } else {
                        usehint = usehint / 1000 * 1000;
                    }
                    
                    ts = string.Format("HintUseTotal:{0}Levels:{1}", ShareClass.guan, usehint);
                    DesignEvent(ts);
                }
            }
        }


        // Only players past 30 finished levels in the lucky wheel group. The stored count is
        // written back already capped, so once it reaches 100 it stays at 100.
        if (PlayerPrefs.HasKey("testluckwheel4_7") && PlayerPrefs.GetInt(ShareClass.FINISHNUM) > 30) {
            int t = PlayerPrefs.GetInt("testluckwheel4_7");
            int usehint = PlayerPrefs.GetInt("luckhint4_7");
            usehint++;
            usehint = usehint <= 100 ? usehint : 100;
            PlayerPrefs.SetInt("luckhint4_7", usehint);
            string ts = string.Format("zTest-V4.7-CA-UK-HintUse:{0}:{1}", (t != 0 ? "LuckyWheel" : "NoWheel"), usehint);
        }
    }
    /// <summary>
    /// Group event for hint use under the 5.0 price test. The use count is capped at 100 only in
    /// the event, and the levels event covers guan values below 200, reported one-based.
    /// </summary>
    static void ReportHintPrice5_0() {
        if (PlayerPrefs.HasKey("hintpircenumber5_0")) {
            int usehint = PlayerPrefs.GetInt("hinttotal4_3");
            int num = PlayerPrefs.GetInt("hintpircenumber5_0");
            int hinpirce = PlayerPrefs.GetInt("hintpirce5_0");
            string s = string.Format("zTest_V5.0_{0}_Hint_UseFrequency:{1}:{2}", num, hinpirce, (usehint <= 100 ? usehint : 100));
            DesignEvent(s);
            if (ShareClass.guan < 200) {
                s = string.Format("zTest_V5.0_{0}_Hint_UseLevels:{1}:{2}", num, hinpirce, ShareClass.guan + 1);
                DesignEvent(s);
            }
        }
    }

    /// <summary>
    /// English only; sends two events, one with the level number and one with the found word.
    /// </summary>
    public static void reportLevelBonus(string word) {

        if (ShareClass.languageNow == 0) {
            string tt = "Bonus-Found:EN:" + (ShareClass.guan + 1).ToString();
            DesignEvent(tt);
            tt = "Bonus-Found:EN:" + word;
            DesignEvent(tt);
        }
    }

    public static void reportTimeOpen() {
        // Uses the device's local clock, so the hour is 0 to 23 in the player's time zone.
        string tt = "Time-Open:" + System.DateTime.Now.Hour.ToString();
        DesignEvent(tt);
    }

    public static void reportPlayerLanguage(int n) {
        // n indexes ShareClass.languestr, so it must be a valid language index.
        string tt = "Player-Language:" + ShareClass.languestr[n];
        DesignEvent(tt);
    }

    static void reportPurchaseLanguageNum() {
        string tt = "Purchase-Language:" + ShareClass.Getlanguage;
        DesignEvent(tt);
    }

    public static void reportPurchaseADerror(string err) {
        string tt = "Purchase_AD_error:" + err;
        DesignEvent(tt);
    }

    public static void reportDic(int n) {
        // n must be 0 to 3, the bounds of dic.
        string tt = "Meanings:" + dic[n];
        DesignEvent(tt);
    }

    /// <summary>
    /// Reports a video ad outcome: 0 is a click, 1 a watch and 2 a skip. ShareClass.videoposion
    /// must be 0 to 2 to index arr. The same type code is passed unchanged to every group reporter
    /// below, so they all agree on the outcome.
    /// </summary>
    public static void reportVideo(int type) {
        string[] arr = { "Chapter Video", "Store Video", "Video Icon" };
        string str;
        if (type == 0)
            str = "Video_Click";
        else if (type == 1)
            str = "Video_Watch";
        else
            str = "Video_Skip";
        string tt = string.Format("{0}:{1}", str, arr[ShareClass.videoposion]);
        DesignEvent(tt);
        ReportItemPriceJiliAd(type);
        ReportSpecialOfferJiliAd(type);
        Report52VS43JiliAd(type);
        ReportV52USJiliAd(type);
        ReportV54IndiaJiliAd(type); 
        ReportV55AdIconJiliAd(type);
        ReportV55HintjiliADS(type);
        ReportV55JilijiliADS(type);
        ReportV55FullADSjiliADS(type);
        FlurryJiliAdReport(type);
        // Each ad outcome has its own running counter. outcomeCount holds the counter for this call's
        // type, capped at 100 for reporting only.
        int outcomeCount = 0;
        if (type == 2) {
            outcomeCount = PlayerPrefs.GetInt("videoadsskip5_0");
            outcomeCount++;
            PlayerPrefs.SetInt("videoadsskip5_0", outcomeCount);
        }
        else if (type == 1) {
            outcomeCount = PlayerPrefs.GetInt("videoadsWATCH5_0");
            outcomeCount++;
            PlayerPrefs.SetInt("videoadsWATCH5_0", outcomeCount);
        } else
        {
            outcomeCount = PlayerPrefs.GetInt("videoadsclick5_0");
            outcomeCount++;
            PlayerPrefs.SetInt("videoadsclick5_0", outcomeCount);
        }
        if (outcomeCount > 100) {
            outcomeCount = 100;
        }
            
        // Only watched videos count toward the hint group's video event.
        if (type == 1 && PlayerPrefs.HasKey("hintpircenumber5_0")) {
            int hinpirce = PlayerPrefs.GetInt("hintpirce5_0");
            int bnum = PlayerPrefs.GetInt("hintpircenumber5_0");
            tt = string.Format("zTest_V5.0_{0}_Hint_Videos:{1}:{2}", bnum, hinpirce, outcomeCount);
            DesignEvent(tt);
        }
        // Includes the outcome label, so clicks, watches and skips land in separate buckets of the
        // same event.
        if ( PlayerPrefs.HasKey("fulladsstarttype5_0") ) {
            int bnum = PlayerPrefs.GetInt("fulladsstarttype5_0");
            tt = string.Format("zTest_V5.0_FADStartLevel_Videos:{0}:{1}:{2}", Adsstr[bnum], str, outcomeCount);
            DesignEvent(tt);
        }

        if (PlayerPrefs.HasKey("fulladsnumber5_0")) {
            int bnum = PlayerPrefs.GetInt("fulladsnumber5_0");
            tt = string.Format("zTest_V5.0_FAD_{0}_Videos:{1}:{2}:{3}", bnum / 10, bnum % 10, str, outcomeCount);
        }
        // For video-group players a watch also bumps the daily counter that ReportVideoDaily
        // reports and resets.
        if (PlayerPrefs.HasKey("videonumber5_0")) {
            int bnum = PlayerPrefs.GetInt("videonumber5_0");
            tt = string.Format("zTest_V5.0_Video_{0}_Videos:{1}:{2}:{3}", bnum / 10, bnum % 10, str, outcomeCount);
            DesignEvent(tt);
            if (type == 1) {
                int videodaynum = PlayerPrefs.GetInt("videoadswatchdaily5_0");
                videodaynum++;
                PlayerPrefs.SetInt("videoadswatchdaily5_0", videodaynum);
            }
        }
        if ( PlayerPrefs.HasKey("wordtest5_1") ) {
            int wordtest = PlayerPrefs.GetInt("wordtest5_1");
            tt = string.Format("zTest_V5.1_Words_Video:{0}:{1}",  str, Wordtestarr[wordtest]); ;
            DesignEvent(tt);
        }
    }

    /// <summary>
    /// Reports a full-screen ad shown. Every group reporter receives 0, which each maps to its
    /// "Click" or "Watch" label. The running "fullscreenads5_0" count is incremented and sent
    /// uncapped.
    /// </summary>
    public static void reportFullscreenAds(int type) {
       
        ReportItemPriceFullScreenAd(0);
        ReportSpecialOfferFullScreenAd(0);
        Report52VS43FullScreenAd(0);
        ReportV52USFullScreen(0);
        ReportV54IndiaFullScreen(0);
        ReportV55AdIconFullScreen(0);
        ReportV55HintFullScreenADS(0);
        ReportV55JiliFullScreenADS(0);
        ReportV55FullADSFullScreenADS(0);
        FlurryFullAdReport(0);
        DesignEvent("Full_screen_ADS");
        // Incremented only here, so skips reported by reportFullscreenAdsSkip do not change this
        // count.
        int fullScreenCount = PlayerPrefs.GetInt("fullscreenads5_0");
        fullScreenCount++;
        PlayerPrefs.SetInt("fullscreenads5_0", fullScreenCount);

        if (PlayerPrefs.HasKey("hintpircenumber5_0")) {
            int bnum = PlayerPrefs.GetInt("hintpircenumber5_0");
            int hinpirce = PlayerPrefs.GetInt("hintpirce5_0");
            string tt = string.Format("zTest_V5.0_{0}_Hint_FullScreenADS:{1}:{2}", bnum, hinpirce, fullScreenCount);
            DesignEvent(tt);
        }
        if ( PlayerPrefs.HasKey("fulladsstarttype5_0") ) {
            int bnum = PlayerPrefs.GetInt("fulladsstarttype5_0");
            string tt = string.Format("zTest_V5.0_FADStartLevel_FullScreenADS:{0}:{1}", Adsstr[bnum], fullScreenCount);
            DesignEvent(tt);
        }

        if (PlayerPrefs.HasKey("fulladsnumber5_0")) {
            int bnum = PlayerPrefs.GetInt("fulladsnumber5_0");
            string tt = string.Format("zTest_V5.0_FAD_{0}_FullScreenADS:{1}:{2}", bnum / 10, bnum % 10, type == 2 ? "Level" : "Other");
        }

        if (PlayerPrefs.HasKey("videonumber5_0")) {
            int bnum = PlayerPrefs.GetInt("videonumber5_0");
            string tt = string.Format("zTest_V5.0_Video_{0}_FullScreenADS:{1}:{2}", bnum / 10, bnum % 10, fullScreenCount);
            DesignEvent(tt);
        }
        if ( PlayerPrefs.HasKey("wordtest5_1") ) {
            int wordtest = PlayerPrefs.GetInt("wordtest5_1");
            string tt = string.Format("zTest_V5.1_Words_FullScreenAds:Watch:{0}", Wordtestarr[wordtest]);
            DesignEvent(tt);
        }
    }

    /// <summary>
    /// Skip counterpart of reportFullscreenAds: every group reporter receives 1, which each maps to
    /// "Skip", and no counter is changed.
    /// </summary>
    public static void reportFullscreenAdsSkip(int type) {
        DesignEvent("FullScreen_Skip");
        ReportItemPriceFullScreenAd(1);
        ReportSpecialOfferFullScreenAd(1);
        Report52VS43FullScreenAd(1);
        ReportV52USFullScreen(1);
        ReportV54IndiaFullScreen(1);
        ReportV55AdIconFullScreen(1);
        ReportV55HintFullScreenADS(1);
        ReportV55JiliFullScreenADS(1);
        ReportV55FullADSFullScreenADS(1);
        FlurryFullAdReport(1);
        if (PlayerPrefs.HasKey("hintpircenumber5_0")) {
            int bnum = PlayerPrefs.GetInt("hintpircenumber5_0");
            int hinpirce = PlayerPrefs.GetInt("hintpirce5_0");
            string tt = string.Format("zTest_V5.0_{0}_Hint_FullScreenADS:{1}:Skip", bnum, hinpirce);
            DesignEvent(tt);
        }
        if (PlayerPrefs.HasKey("fulladsstarttype5_0")) {
            int bnum = PlayerPrefs.GetInt("fulladsstarttype5_0");
            string tt = string.Format("zTest_V5.0_FADStartLevel_FullScreenADS:{0}:Skip", Adsstr[bnum]);
            DesignEvent(tt);
        }

        if (PlayerPrefs.HasKey("fulladsnumber5_0")) {
            int bnum = PlayerPrefs.GetInt("fulladsnumber5_0");
            string tt = string.Format("zTest_V5.0_FAD_{0}_FullScreenADS:{1}:{2}:Skip", bnum / 10, bnum % 10, type == 2 ? "Level" : "Other");
        }

        if (PlayerPrefs.HasKey("videonumber5_0")) {
            int bnum = PlayerPrefs.GetInt("videonumber5_0");
            string tt = string.Format("zTest_V5.0_Video_{0}_FullScreenADS:{1}:Skip", bnum / 10, bnum % 10);
            DesignEvent(tt);
        }

        if ( PlayerPrefs.HasKey("wordtest5_1") ) {
            int wordtest = PlayerPrefs.GetInt("wordtest5_1");
            string tt = string.Format("zTest_V5.1_Words_FullScreenAds:Skip:{0}", Wordtestarr[wordtest]);
            DesignEvent(tt);
        }
    }

    /// <summary>
    /// ShareClass.Radtype indexes arr, so it must be 0 to 2. Sends a total event and then one split
    /// on ShareClass.adday_level: values above 10 are labelled as levels, others as days. Example:
    /// Radtype 2 and adday_level 12 give "Remove_ads:Purchase:Level-12"; adday_level 3 gives
    /// "Remove_ads:Purchase:day-3".
    /// </summary>
    public static void reportRemoveAds() {
        string[] arr = { "Pop-up", "Click_GO", "Purchase" };
        string s = null;
        s = string.Format("Remove_ads:{0}:",arr[ShareClass.Radtype]);
        DesignEvent(s + "Total");
        if (ShareClass.adday_level > 10) {
            s = string.Format("{0}Level-{1}", s, ShareClass.adday_level);
        } else {
            s = string.Format("{0}day-{1}", s, ShareClass.adday_level);
        }

        DesignEvent(s);
    }

    /// <summary>
    /// Three events: days (chelue.dayanz() plus one), finished levels plus one, and the prompt text
    /// passed by the caller.
    /// </summary>
    public static void reportRate(string t) {
        string s = "Rate_Reviews:Days:" + (chelue.dayanz() + 1).ToString();
        DesignEvent(s);
        s = "Rate_Reviews:Levels:" + (PlayerPrefs.GetInt(ShareClass.FINISHNUM) + 1).ToString();
        DesignEvent(s);
        s = "Rate_Reviews:InvitingText:" + t;
        DesignEvent(s);
    }

    public static void reportPurchasedorNotForbanben(bool purchased, string language) {
        string f = "Not";
        if (purchased)
        {
            f = "Purchased";
        }
        // The stored float is appended with its default string conversion, so the event segment
        // depends on how that float formats.
        f = "Purchase VS Not_languages:" + PlayerPrefs.GetFloat("lbanben") + ":" + language + ":" + f;
        DesignEvent(f);
    }

    /// <summary>
    /// Skipped while chelue.dayanz() is 0. Coins are bucketed into the lower bound of their range:
    /// below 50 gives 0, 50 to 119 gives 50, 120 to 499 gives 120, 500 to 2999 gives 500, and 3000
    /// or more gives 3001. Example: 730 coins on day 4 gives "CoinsRemainDistribution:4:500".
    /// </summary>
    public static void reportCoinHaveFordr() {
        int dayanz = chelue.dayanz();
        if (dayanz == 0)
            return;
        int coins = PlayerPrefs.GetInt("Totalcoin");
        if (coins < 50) {
            coins = 0;
        } else if (coins < 120) {
            coins = 50;
        } else if (coins < 500) {
            coins = 120;
        } else if (coins < 3000) {
            coins = 500;
        } else {
            coins = 3001;
        }
        string s = "CoinsRemainDistribution:" + dayanz.ToString() + ":" + coins.ToString();
        DesignEvent(s);
        reportCoindaystay();
    }

    /// <summary>
    /// Tracks how many calls in a row the coin balance has stayed in one tier, stored as
    /// "tier:count" under "coinstay". Tiers are 0 below 120, 1 from 120 to 500 inclusive, and 2
    /// above 500.
    /// </summary>
    static void reportCoindaystay() {
        int temp_conins = 0;
        int coins = PlayerPrefs.GetInt("Totalcoin");
        if (coins < 120)
        {
            temp_conins = 0;
        } else if(coins > 500) {
            temp_conins = 2;
        } else {
            temp_conins = 1;
        }
        // The first call only seeds the record with a count of 1 and sends nothing.
        if(!PlayerPrefs.HasKey("coinstay")) {
            
            PlayerPrefs.SetString("coinstay", temp_conins.ToString() + ":" + "1");
        }
        else
        {
            string[] sArray = { "Less than 120coins:", "Between 120 and 500coins:", "More than 500coins:" };
            string kk = PlayerPrefs.GetString("coinstay");
            string[] karr = kk.Split(':');
            // int.Parse throws if the stored string lacks the "tier:count" form written by this
            // method.
            int daynum = int.Parse(karr[1]);
            int coinsindex = int.Parse(karr[0]);
            // A tier change restarts the count at 1, so the switch below can only fire when the
            // tier is unchanged and the label index matches the current tier.
            if(coinsindex != temp_conins) {
                daynum = 1;
            } else {
                daynum = daynum + 1;
            }
            // Reports at counts 4, 6, 8 and 10 the number of completed repeats. Example: stored
            // "1:3" with the tier still 1 gives count 4, sends "CoinsRemainLasting_Days:Between
            // 120 and 500coins:3" and stores "1:4". Counts beyond 10 keep growing without further
            // events.
            switch(daynum) {
                case 4:
                case 6:
                case 8:
                case 10:
                kk = "CoinsRemainLasting_Days:" + sArray[coinsindex] + (daynum - 1).ToString();
                DesignEvent(kk);
                break;
                default:
                break;
            }

            PlayerPrefs.SetString("coinstay", string.Format("{0}:{1}", temp_conins, daynum));
        }



    }

    /// <summary>
    /// The first call only creates "activeday" at 0. Later calls report the value from before the
    /// increment, so the first reported day is 0; reporting stops after day 30 or when the stored
    /// "language" is not 0.
    /// </summary>
    public static void reportCoinGivenAndPurchase() {
        if (!PlayerPrefs.HasKey("activeday")) {
            PlayerPrefs.SetInt("activeday", 0);
            return;
        }

        int activeday = PlayerPrefs.GetInt("activeday");
        PlayerPrefs.SetInt("activeday", activeday + 1);
        if (activeday > 30 || PlayerPrefs.GetInt("language") != 0)
            return;

        // Integer division floors the totals. Example: 1234 coins given reports 1200, and 600
        // coins under "coins_puchase" reports 500.
        int coinGiven = PlayerPrefs.GetInt("coins_given") / 100 * 100;
        string  s = "Coins_Given:" + activeday + ":" + coinGiven;
        DesignEvent(s);
        coinGiven = PlayerPrefs.GetInt("coins_puchase") / 250 * 250;
        s = "Coins_Purchase:" + activeday + ":" + coinGiven;
        DesignEvent(s);
        int totalsecond = PlayerPrefs.GetInt("activetime");
        // The day's play time is the running "activetime" total minus the snapshot from the
        // previous call. It is passed to reportHintDiscount before the snapshot is moved forward;
        // swapping these lines would make the difference always 0.
        int dailyTime = totalsecond - PlayerPrefs.GetInt("activetimeyesday");
        reportHintDiscount(dailyTime);
        PlayerPrefs.SetInt("activetimeyesday", totalsecond);
        int mindailytime = dailyTime / 60;
        // Days of 500 minutes or more are left out of the distribution.
        if ( mindailytime< 500) {
            s = string.Format("DailyPlayTime(min):{0}", mindailytime);
            
            DesignEvent(s);
        }
    }

    /// <summary>
    /// Reports a dictionary lookup. type selects known (0) or unknown (1) and must be 0 or 1 to
    /// index dicOC. For type 0 the stored known count is used as num and then incremented; for type
    /// 1 the caller's num minus that count is used, so num must be at least the stored count for a1
    /// to be indexable.
    /// </summary>
    public static void reportDicWord(string word, int type, int num) {

        string s = "Meanings:WordsDistribution:" + word;
        DesignEvent(s);
        string[] a1 = { "First", "Second", "Third", "Forth", "Fifth", "Sixth", "Seventh", "Eighth", "Ninth", "Tenth", "TenthMore" };
        string[] dicOC = { "Meanings_known_Purchase", "Meanings_Unknown_Purchase" };
        int knownum = PlayerPrefs.GetInt("dicpurchs3_9_know");
        if (type == 0) {
            num = knownum;
            PlayerPrefs.SetInt("dicpurchs3_9_know", num + 1);
        } else {
            num = num - knownum;
        }
        // Caps at 10 so a1, with 11 entries, is always indexable. Example: type 0 with a stored
        // count of 2 reports "Meanings_known_PurchaseTimes:Third" and leaves 3 stored.
        if (num > 10) {
            num = 10;
        }
        s = string.Format("{0}Times:{1}", dicOC[type], a1[num]);
        DesignEvent(s);

        // The per-word event groups every count above 5 into one label, so it has fewer buckets
        // than the times event above.
        if (num > 5) {
            s = "Sixth and more";
        } else {
            s = a1[num];
        }
        s = string.Format("{0}Times:{1}:{2}", dicOC[type], s, word);
        DesignEvent(s);
        s = string.Format("{0}Levels:{1}", dicOC[type], ShareClass.guan + 1);
        DesignEvent(s);
    }

    /// <summary>
    /// t is jiluActivetime.totaltime divided by 3600 with integer division; nothing is sent once it
    /// exceeds 50. Levels are floored to tens. Example: a total of 7300 and 47 finished levels give
    /// "LevelReach Per 2H:2:40".
    /// </summary>
    public static void reportLevelReach() {
        int t = jiluActivetime.totaltime / 3600;
        if (t > 50) {
            return;
        }
        int cleanLeves = PlayerPrefs.GetInt(ShareClass.FINISHNUM) / 10 * 10;

        string tr = string.Format("LevelReach Per 2H:{0}:{1}", t, cleanLeves);
        DesignEvent(tr);
    }

    /// <summary>
    /// English level milestones, only for levels up to 500.
    /// </summary>
    static void reportLevelTimeTaken(int level) {
        if (level > 500) {
            return;
        }
        // At level 20 and each multiple of 50, reports the total time floored to steps of 300 and
        // scaled by 5. Example: a total of 1000 gives 1000 / 300 = 3, reported as 15.
        if (level % 50 == 0 || level == 20) {
            int sec = jiluActivetime.totaltime / 300 * 5;
            string tr = string.Format("Levels-TimeTaken(5min):{0}:{1}", level, sec);
            DesignEvent(tr);
        }
        if (level == 50) {
            // Level 50 also reports the total divided by 60, capped at 300.
            int sec = jiluActivetime.totaltime / 60;
            DesignEvent(string.Format("zTest-V4.6-50LevelReachTime:{0}", sec<=300? sec :300));
        }
        // "hardlevelslecttime4_6" packs a start time and a report count as time * 10 + (count -
        // 1); a negative value means reporting has finished. reportHardLevelPlay4_6 seeds it with
        // a count digit of 0.
        if (PlayerPrefs.HasKey("hardlevelslect4.6")) {
            int num = PlayerPrefs.GetInt("hardlevelslecttime4_6");
            if (num < 0) {
                return;
            }
            int h = num % 10 + 1;
            num /= 10;
            // Fires once at least 3600 has passed since the packed time, then restarts the clock
            // at the current total with the count advanced. Example: stored 720002 gives h 3 and
            // base 72000; at total 75700 the gap is 3700, so ":3:<level>" is sent and 757003
            // stored. After h 10, -10 is stored to stop. The packing needs totaltime * 10 to fit
            // in an int.
            if (jiluActivetime.totaltime - num >= 3600) {
                DesignEvent(string.Format("zTest-V4.6-CA-AU-GB-HardLevels-LevelReachPerHour:{0}:{1}",
                             h, level));
                if (h == 10) {
                    PlayerPrefs.SetInt("hardlevelslecttime4_6", -10);
                } else {
                    PlayerPrefs.SetInt("hardlevelslecttime4_6", jiluActivetime.totaltime*10 + h);
                }
            }
        }

    }

    public static void reportInternetConnect(int n) {
        // n must be 0 to 2.
        string[] sa = { "Not Connect", "Poor Connect", "Well Connect" };
        string s = "InternetConnect:" + sa[n];
        DesignEvent(s);
    }

    public static void reportHintPrrWord(int hint, int word, string wordstr) {
        // English only; sends the hint and word counts with the current levelWordlength, then the
        // word itself.
        if (ShareClass.languageNow == 0) {
            string s = string.Format("Hint_PerWord:{0}Hint:{1}in{2}", hint, word, levelWordlength);
            DesignEvent(s);
            s = string.Format("Hint_Word:{0}", wordstr);
            DesignEvent(s);
        }
    }

    /// <summary>
    /// Zero hints and non-English players send nothing. Counts of 7 or more collapse into one
    /// bucket. Example: 9 hints on a five-letter level give "Hint_PerLevel:7hintAndMore:5Letter".
    /// </summary>
    public static void reportHintPerLevel(int hintCount) {
        if (hintCount ==0 || ShareClass.languageNow!=0)
            return;
        string hintstr = "hint";
        if (hintCount >=7) {
            hintCount = 7;
            hintstr = "hintAndMore";
        }
        string  s = string.Format("Hint_PerLevel:{0}{1}:{2}Letter", hintCount, hintstr, levelWordlength);
        DesignEvent(s);
    }

    public static void reportAskFriendsTimes() {
        int n = PlayerPrefs.GetInt("askfrendstimes4_6");
        n++;
        PlayerPrefs.SetInt("askfrendstimes4_6", n);
        // The stored count keeps growing; only the reported value is capped at 10.
        if (n > 10) {
            n = 10;
        }
        DesignEvent(string.Format("AskFriends_Frequency:{0}", n));
        DesignEvent("AskFriends");
    }

    public static void reportFacebookClickTimes() {
        DesignEvent("FACEBOOK_Click");
    }    

    public static void reportFacebookSuccess() {
        DesignEvent("Facebook_success");
    }

    public static void reportFacebookaccounts() {
        DesignEvent("Facebook_accounts");
    }

    public static void reportFacebookDataChoose(int n) {
        // n must be 0 to 2.
        string[] arr = { "Download", "Submit", "close" };
        string tt = string.Format("Facebook_DataChoose:{0}", arr[n]);
        DesignEvent(tt);
    }
 
    public static void reportLetterHintsPurchase(int n, char key) {

        // Reports the letter count n; the key argument does not appear in the event.
        string tt = string.Format("LetterHints_Purchase:{0}Letter", n);
        DesignEvent(tt);
    }

    /// <summary>
    /// t selects "Popup" (0) or "PurchaseSuccess" (1) and is joined to the label last stored by the
    /// buytype setter.
    /// </summary>
    public static void reportBuytype(int t) {
        string[] arr = { "Popup", "PurchaseSuccess" };
        string[] arro = { "StoreIcon", "RemoveStoreIcon" };
        string tt = string.Format("PurchaseButton:{0}:{1}", _buytype, arr[t]);
        DesignEvent(tt);
    }

    public static void reportGamebtn(string str) {
        string tt = "ButtonClick-GamePage:" + str;
        DesignEvent(tt);
    }

    public static void reportUFOCatch(int n) {
        string tt = string.Format("UFOCatch_Times:{0}", n);
        DesignEvent(tt);
    }

    /// <summary>
    /// Maps the stored "hsales" value, minus one and floored at 0, to a price label; indexes above
    /// 6 get an "S" prefix. Example: hsales 10 gives index 9 and label "S1.99". The index must stay
    /// at or below 18. The label is then used by both interval events.
    /// </summary>
    static void reportTwoBuyDistance() {
        string[] arr = { "0.99", "2.99", "4.99", "9.99", "19.99", "49.99", "79.99", "99.99", "0.99", "1.99", "2.99", "4.99", "9.99", "19.99", "49.99", "1.99", "1.99", "0.99", "1.99" };
        int buyid = PlayerPrefs.GetInt("hsales") - 1;
        if (buyid < 0)
            buyid = 0;
        string t = arr[buyid];
        if (buyid > 6)
            t = "S" + arr[buyid];
        reportbuyLevelDistance(t);
        // The stored date is written with ToShortDateString and read back with Convert.ToDateTime,
        // both in the current culture. Because only the date is kept, the interval counts whole
        // days since midnight of the last purchase day, capped at 30.
        if (PlayerPrefs.HasKey("lastbuyDays4_3")) {

            string ch = PlayerPrefs.GetString("lastbuyDays4_3");
            System.DateTime starttime = System.Convert.ToDateTime(ch);
            System.TimeSpan tspan = System.DateTime.Now - starttime;
            int day = tspan.Days;
            if (day > 30) {
                day = 30;
            }
            // A negative interval, such as after the device clock moves back, returns before the
            // stored date is replaced.
            if (day >= 0) {
                string s = string.Format("PurchaseInterval_Days:{0}:{1}", t, day);
                DesignEvent(s);
            } else {
                return;
            }
        }
        PlayerPrefs.SetString("lastbuyDays4_3", System.DateTime.Now.ToShortDateString());
    }

    /// <summary>
    /// Non-English players return before the last purchase level is stored, so only English
    /// purchases move it.
    /// </summary>
    static void reportbuyLevelDistance(string str) {
        if (ShareClass.languageNow != 0)
            return;
        if (PlayerPrefs.HasKey("lastbuyleves4_3")) {
            int lastBuyLevel = PlayerPrefs.GetInt("lastbuyleves4_3");
            int l = ShareClass.guan - lastBuyLevel;
            // Buckets the levels played between purchases: under 200 in steps of 5, under 1000 in
            // steps of 50, and 1000 for anything larger. Example: 237 gives 200. A negative gap
            // returns without storing the current level.
            if (l >= 0) {
                if (l < 200) {
                    l = l / 5 * 5;
                } else if (l < 1000) {
                    l = l / 50 * 50;
                } else {
                    l = 1000;
                }
            } else {
                return;
            }

            string s = string.Format("Purchase Interval_Levels:{0}:{1}", str, l);
            DesignEvent(s);
        }
        PlayerPrefs.SetInt("lastbuyleves4_3", ShareClass.guan);
    }

    /// <summary>
    /// Needs the stored "lbanben" float at 4.2 or above and chelue.dayanz() above 3. The stored
    /// count under "huacipand4_3" decides Use or Not, and is then set to 200 so that the sum &lt;
    /// 100 test blocks any repeat.
    /// </summary>
    public static void reportDicisUse() {
        int dayanz = chelue.dayanz();
        if (PlayerPrefs.GetFloat("lbanben") < 4.2f)
            return;

        int sum = PlayerPrefs.GetInt("huacipand4_3");
        if (dayanz > 3 && sum < 100) {
            string s = "Not";
            if (sum > 0) {
                s = "Use";
            }
            DesignEvent("DefinitionUseOrNot:" + s);
            sum = 200;
            PlayerPrefs.SetInt("huacipand4_3", sum);
        }
    }

    public static void reportUsebigbuyType(int type = 0) {
        // 0 gives "Large" and any other value "Sum".
        string s = (type == 0) ? "Large" : "Sum";
        string t = string.Format("PayUser:{0}", s);
        DesignEvent(t);
    }

    /// <summary>
    /// A non-zero Level argument returns without touching the stored totals.
    /// </summary>
    public static void reportLuckyWheelDailyOrLevel(int Level = 0) {
        string t = "zTest-V4.7-CA-UK-LuckyWheel-FrequenceDistribution{0}:{1}";
        string str;
        if (Level != 0)
        {
            str = string.Format(t, "-PerLevel", Level);
            return;
        }

        int total = PlayerPrefs.GetInt("luckywheeltotal");
        // Daily use is the lifetime total minus the snapshot from the previous call. The snapshot
        // is advanced before the zero check, so a day with no spins still moves it forward.
        int day = PlayerPrefs.GetInt("luckywheeltotal") - PlayerPrefs.GetInt("luckywheelyesterday");
        PlayerPrefs.SetInt("luckywheelyesterday", total);

        if (day == 0) {//每日用了0次的也不统计啦
            return;
        }
        day = day <= 100 ? day : 100;
        total = total <= 100 ? total : 100;
        str = string.Format(t, "-Daily", day);
        str = string.Format(t, "-Total", total);
    }

    public static void reportHintDiscountUser() {
        int discount = PlayerPrefs.GetInt("discounttype4_6");
        string s = string.Format("zTest-V4.6-India-HintDiscount-Players:{0}off", discount == 0 ? 2 : 5);
    }

    /// <summary>
    /// day is the whole days since NewCelue.single.DiscountStoptime() plus 4, and only 0 to 7
    /// continue. Example: a stop time two days back gives 6. Non-English players and players
    /// without "discounttype4_6" return before the snapshots are touched.
    /// </summary>
    public static void reportHintDiscount(int timeuse) {
        System.DateTime theDate = NewCelue.single.DiscountStoptime();
        System.TimeSpan tspan = System.DateTime.Now - theDate;
        if (ShareClass.languageNow != 0 || !PlayerPrefs.HasKey("discounttype4_6"))
            return;
        int day = tspan.Days;
        day = (day + 4);
        if (day < 0  || day > 7)//考虑到跨多天数的情况
            return;

        int n = PlayerPrefs.GetInt("hintusertotal4_4");
        int cleanLeves = PlayerPrefs.GetInt(ShareClass.FINISHNUM);
        if (day > 0) {
            string s;
            int discount = PlayerPrefs.GetInt("discounttype4_6");
            string str = string.Format("{0}off", discount % 2 != 0 ? 5 : 2);
            if (timeuse > 0) {
                timeuse = timeuse / 300 * 5;
                if (timeuse > 300)
                    timeuse = 300;
                s = string.Format("zTest-V4.6-India-HintDiscount-DailyPlayTime7days:{0}:{1}:{2}", str, day, timeuse);

                discount = n - PlayerPrefs.GetInt("hintusertotalyesday4_4");
                if (discount > 100) {
                    discount = 100;
                }
                if (discount > 0) {
                    s = string.Format("zTest-V4.6-India-HintDiscount-HintUse7days:{0}:{1}:{2}", str, day, discount);
                }

                discount = cleanLeves - PlayerPrefs.GetInt("yesdayfinishlevel4_4");
                if (discount > 100) {
                    discount = 100;
                }
                if (discount > 0) {
                    s = string.Format("zTest-V4.6-India-HintDiscount-DailyLevels7days:{0}:{1}:{2}", str, day, discount);
                }
            }
        }
        // The hint-use and finished-level snapshots advance only when the guards above pass, so
        // the next in-window call measures from this one.
        PlayerPrefs.SetInt("hintusertotalyesday4_4", n);
        PlayerPrefs.SetInt("yesdayfinishlevel4_4", cleanLeves);
    }

    /// <summary>
    /// 记录入新用户国家信息
    /// </summary>
    /// <param name="v"></param>
    public static void reportUserContry(string v) {
        // Regex.IsMatch succeeds if any ASCII letter appears anywhere. A null value or one without
        // letters, such as "12", is replaced by "other".
        if (v == null || !Regex.IsMatch(v, "[a-zA-Z]")) {
            v = "other";
        }
        string tt = string.Format("Country_NewUser:{0}", v);
        DesignEvent(tt);
    }

    /// <summary>
    /// 记录下用户安装的软件里是否有邀请朋友验证用户
    /// </summary>
    /// <param name="str"></param>
    public static void reportUserAppInstalled(string str) {
        // The caller's string goes into the event unchanged.
        string tt = string.Format("AskFriends_UserApp:{0}", str);
        DesignEvent(tt);
    }

    /// <summary>
    /// 记录下玩家跳过了某个关卡
    /// </summary>
    /// <param name="str"></param>
    public static void reportSkiplevel(string str) {
        // The skipped level's identifier goes into the event unchanged.
        string tt = string.Format("SkipLevel:{0}", str);
        DesignEvent(tt);
    }

    /// <summary>
    /// 每日签到是否有领取奖励比例
    /// </summary>
    /// <param name="signedIn"></param>
    public static void reportDailyBonusSigninVsNot(bool signedIn) {
        if (PlayerPrefs.GetFloat("lbanben") < 4.7f)
            return;

        int n = -1;
        if (PlayerPrefs.HasKey("dailytype4_7")) {
            n = PlayerPrefs.GetInt("dailytype4_7");

        }
        string j = !signedIn ? "Not" : "Signin";
        string s;
        if (n != -1) {
            string str = dailytype[n];
            s = string.Format("zTest-V4.7-AU-GB-PH-7daysSignin-SignVSnot:{0}:{1}", str, j);
        }
        s = string.Format("7Days-SignVSnot:{0}", j);
    }

    /// <summary>
    /// Each call raises "dayactive4_7" by one; the value from before the increment is what gets
    /// used. Adding 100 marks the seven-day stage as done and adding 200 marks the fifteen-day
    /// stage as done, so the stored value alone records which stages have passed.
    /// </summary>
    public static void reportDailyActiveDays() {
        if (PlayerPrefs.GetFloat("lbanben") < 4.7f)
            return;
        int n = -1;
        string str = null;
        if (PlayerPrefs.HasKey("dailytype4_7")) {
            n = PlayerPrefs.GetInt("dailytype4_7");
            str = dailytype[n];
        }
        int num = PlayerPrefs.GetInt("dayactive4_7");
        PlayerPrefs.SetInt("dayactive4_7", num + 1);
        int daynum = chelue.dayanz();
        string s;
        // From day 15 on, a count below 100 sends both the "in7" and "in15" events with the same
        // count. Storing num + 200 then lifts the value past both branch limits for good. Example:
        // num 9 sends "7Days-ActiveDays:9in7" and "9in15" and stores 209.
        if (daynum > 14) {
            if (num < 100) {
                if (n != -1) {
                    s = string.Format("zTest-V4.7-AU-GB-PH-7DaysSignin-ActiveDays:{0}:{1}in7", str, num);
                    s = string.Format("zTest-V4.7-AU-GB-PH-7DaysSignin-ActiveDays:{0}:{1}in15", str, num);
                }
                s = string.Format("7Days-ActiveDays:{0}in7", num);
                DesignEvent(s);
                s = string.Format("7Days-ActiveDays:{0}in15", num);
                DesignEvent(s);

                PlayerPrefs.SetInt("dayactive4_7", num + 200);
            } else if (num < 200) {
                if (n != -1) {
                    s = string.Format("zTest-V4.7-AU-GB-PH-7daysSignin-ActiveDays:{0}:{1}in15", str, num % 100);
                }
                s = string.Format("7Days-ActiveDays:{0}in15", num % 100);
                PlayerPrefs.SetInt("dayactive4_7", num + 200);
            }
        } else if (daynum > 6 && num < 100) {

            if (n != -1) {
                s = string.Format("zTest-V4.7-AU-GB-PH-7DaysSignin-ActiveDays:{0}:{1}in7", str, num);
            }
            s = string.Format("7Days-ActiveDays:{0}in7", num);
            PlayerPrefs.SetInt("dayactive4_7", num + 100);
        }


    }

    /// <summary>
    /// 测试连续登陆的天数
    /// </summary>
    public static void reportDailyContinuousLogin() {

        // The streak counter increases on every call, before the "lbanben" gate, and nothing here
        // resets it.
        int loginStreak = PlayerPrefs.GetInt("serialday4_7");
        ++loginStreak;
        PlayerPrefs.SetInt("serialday4_7", loginStreak);
        if (PlayerPrefs.GetFloat("lbanben") < 4.7f)
            return;
        int n = -1;
        if ( PlayerPrefs.HasKey("dailytype4_7")) {
            n = PlayerPrefs.GetInt("dailytype4_7");
        }
        int daynum = chelue.dayanz();
        // Reported only while chelue.dayanz() is below 15 and the streak has passed 1. Example:
        // the third call on day 5 sends "7Days-ActiveDays:3days".
        if (daynum < 15 && loginStreak > 1) {
            string s;
            if (n != -1) {
                string str = dailytype[n];
                s = string.Format("zTest-V4.7-AU-GB-PH-7daysSignin-ContinousLogin:{0}:{1}days", str, loginStreak);
            }
            s = string.Format("7Days-ActiveDays:{0}days",loginStreak);
            DesignEvent(s);
        }
    } 

    public static void reportDailyPlayers() {
        int n = PlayerPrefs.GetInt("dailytype4_7");
        string str = dailytype[n];
        string s = string.Format("zTest-V4.7-AU-GB-PH-7daysSignin-Players:{0}", str);
    }

    /// <summary>
    /// Acts only for players that NewCelue.IsTestHardLevelSlect() accepts, and only at
    /// ShareClass.guan 99.
    /// </summary>
    private static void reportHardLevelPlay4_6() {
        if (!NewCelue.IsTestHardLevelSlect()) {
            return;
        }
        if (ShareClass.guan == 99) {
            int sumsec = jiluActivetime.totaltime;
            // A total above 7200 marks the player as Novice and assigns no group, so the later
            // hard-level events never apply to them.
            if (sumsec > 7200) {
                DesignEvent("zTest-V4.6-CA-AU-GB-HardLevels-Player:Novice");
            } else {
                // Random.Range(0, 10000) returns 0 to 9999, and % 2 turns it into 0 or 1 with
                // equal counts of each.
                int select = Random.Range(0, 10000) % 2;
                DesignEvent(string.Format("zTest-V4.6-CA-AU-GB-HardLevels-Player:Skilled:{0}", select != 0 ? "Hard" : "Easy"));

                PlayerPrefs.SetInt("hardlevelslect4.6", select);
                // Seeds the packed start time that reportLevelTimeTaken reads, with a count digit
                // of 0, so its first hourly report is numbered 1.
                PlayerPrefs.SetInt("hardlevelslecttime4_6", jiluActivetime.totaltime * 10);
            }
        }
    }
    /// <summary>
    /// 测试组与玩家发生关系，目前是添加用户属于3种词库中的哪一种
    /// </summary>
    /// <param name="n"></param>
    public static void reportWordPlayerTest(int n) {
        // n must be 0 to 2 to index Wordtestarr.
        string s = string.Format("zTest_V5.1_Words_Players:{0}", Wordtestarr[n]);
        DesignEvent(s);
    }

    public static void reportBoxDaybutton(int n, bool first) {
        string s;
        if (n < 7) {
            s = string.Format("Day{0}", n + 1);
        } else if (n == 7) {
            s = "Gift ICON";
        } else if (n == 8) {
            if (first) {
                s = "Get Gift";
            } else {
                s = "Tomorrow";
            }
        } else {
            s = "Close";
        }
        if (first) {
            s = string.Format("zTEST-V4.7-AU-GB-PH-7DaysSignin-FirstClick:{0}", s);
        } else if (n!=9) {
            s = string.Format("zTEST-V4.7-AU-GB-PH-7DaysSignin-ButtonClickFrequency:{0}", s);
        }
    }
    /// <summary>
    /// 记录下是否是老虎机测试的类型
    /// </summary>
    /// <param name="n">1：有，0：没有</param>
    public static void ReportTestLuckPlayers(int n) {
        string s = n != 0 ? "LuckyWheel" : "NoWheel";
        string ss = "zTest-V4.7-CA-UK-Players:" + s;
    }

    public static void ReportTestLuckUset() {
        // Raises "luckspainuse4_7", the count reportLevelcomplete reads at ShareClass.guan 50 and
        // 100, but only for players holding the lucky wheel key.
        if (PlayerPrefs.HasKey("testluckwheel4_7")) {
            int n = PlayerPrefs.GetInt("luckspainuse4_7");
            n++;
            PlayerPrefs.SetInt("luckspainuse4_7", n);
            string ss = string.Format("zTest-V4.7-CA-UK-LuckyWheel-Frequency:{0}", n);
        }
    }


    public static void ReportDailyChallengeComplete(int n) {
        string s = string.Format("DC-LevelComplete:{0}", n);
        DesignEvent(s);
        // For every n except 4, the hint count is reported capped at 10 and its key deleted, so
        // the next challenge counts from zero.
        if (n != 4) {
            int hintnum = PlayerPrefs.GetInt(ShareClass.DAILYHINT);
            s = string.Format("DC-HintUse:{0}", hintnum <= 10 ? hintnum : 10);
            DesignEvent(s);
            PlayerPrefs.DeleteKey(ShareClass.DAILYHINT);
        }
    }

    public static void ReportDailyCollect(int n) {
        string s = string.Format("DC-StarCollect:{0}", n);
        DesignEvent(s);
    }

    public static void ReportDailyLevelReach(int level) {
        // Keeps only the last two digits, one-based. Example: level 237 gives 38.
        int ll = level % 100 + 1;
        string s = string.Format("DC-LevelReach:{0}", ll);
        DesignEvent(s);
        // A stored value of exactly 3 under DAILYDATELEVEL counts as passing.
        s = PlayerPrefs.GetInt(ShareClass.DAILYDATELEVEL) != 3 ? "Not" : "Pass";
        s = string.Format("DC-HardLevels:{0}:{1}", ll, s);
        DesignEvent(s);
    }

    public static void ReportHintUse4_7(int n) {
        string ss = string.Format("zTest-V4.7-HintUse:{0}", hinttype[n]);
    }

    public static void ReportQuestReach(int type, int num) {
        // type must be a valid index into taststr.
        string ss = string.Format("{0}:{1}", taststr[type], num);
        DesignEvent(ss);
    }

    public static void ReportWeekendFiish() {
        int wn = taskInformation.instance.getTaskWeek();
        // The week number from taskInformation.instance goes between the weekend quest label and
        // ":Finish".
        string ss = string.Format("{0}:{1}:Finish", taststr[0], wn);
        DesignEvent(ss);
    }

    public static void ReportQuestGet(Quest q) {
        // The Quest enum's integer value indexes taststr, so the enum's values must line up with
        // that array's order.
        int n = (int)q;
        int num = taskInformation.instance.GetTaskNum(q);
        string ss;
        if (n == 0)
            ss = string.Format("{0}:{1}:Finish:Get", taststr[n], num);
        else
            ss = string.Format("{0}:{1}:Get", taststr[n], num);
        DesignEvent(ss);
    }

    public static void ReportHintPricePlayer(int num, int hint) {
        string s = string.Format("zTest_V5.0_{0}_Hint_Players:{1}", num, hint);
        DesignEvent(s);
    }
    public static void ReportAdsStartPlayer(int n) {
        string s = string.Format("zTest_V5.0_FADStartLevel_Players:{0}", Adsstr[n]);
        DesignEvent(s);
    }
    public static void ReportLevelAdsPlayer(int n) {
        // Splits the stored two-digit value into group (tens part) and variant (ones digit).
        // Example: 31 gives "zTest_V5.0_FAD_3_Players:1".
        string s = string.Format("zTest_V5.0_FAD_{0}_Players:{1}", n / 10, n % 10);
        DesignEvent(s);
    }
    public static void ReportVideotestPlayer(int n) {
        string s = string.Format("zTest_V5.0_Video_{0}_Players:{1}", n / 10 ,n % 10);
        DesignEvent(s);
    }

    /// <summary>
    /// Sends and clears the daily watch count only for video-group players with a non-zero count.
    /// "jilibofangnum" is reset to 0 on every call, whatever the group.
    /// </summary>
    public static void ReportVideoDaily() {
        int n = PlayerPrefs.GetInt("videoadswatchdaily5_0");
        if (PlayerPrefs.HasKey("videonumber5_0") && n!=0) {
            int bnum = PlayerPrefs.GetInt("videonumber5_0");
            string tt = string.Format("zTest_V5.0_Video_{0}_VideosDays:{1};{2}", bnum / 10, bnum % 10,n);
            DesignEvent(tt);
            PlayerPrefs.SetInt("videoadswatchdaily5_0",0);
        }
        PlayerPrefs.SetInt("jilibofangnum", 0);
    }


    public static void ReportItemPricePlayers() {
        // Players count as in the item price group only when both keys exist; the same two-key
        // gate guards every ItemPrice reporter.
        if (!PlayerPrefs.HasKey("letterfrequency5_2") || !PlayerPrefs.HasKey("letterhintsprice5_2"))
            return;

        int n = PlayerPrefs.GetInt("testitemsga_number5_2");
        int group = PlayerPrefs.GetInt("lfandlhgroup5_2");
        string tt = string.Format("zTest_V5.2_ItemPrice_Players_{0}:{1}", n, group);
        DesignEvent(tt);
    }

    public static void ReportItemPriceUserTimes(string UseType) {
        if (!PlayerPrefs.HasKey("letterfrequency5_2") || !PlayerPrefs.HasKey("letterhintsprice5_2"))
            return;
        //UserType  HintReached||LetterReached||Hint||Letter
        int n = PlayerPrefs.GetInt("testitemsga_number5_2");
        int group = PlayerPrefs.GetInt("lfandlhgroup5_2");
        string tt = string.Format("zTest_V5.2_ItemPrice_UseTimes_{0}:{1}:{2}", n, UseType, group);
        DesignEvent(tt);
    }

    public static void ReportItemPriceUserLevels() {
        if (!PlayerPrefs.HasKey("letterfrequency5_2") || !PlayerPrefs.HasKey("letterhintsprice5_2"))
            return;
        if (ShareClass.languageNow != 0) {
            return;
        }
        int n = PlayerPrefs.GetInt("testitemsga_number5_2");
        int group = PlayerPrefs.GetInt("lfandlhgroup5_2");
        int le = ShareClass.guan + 1;
        // Levels above 500 are folded into a single 500 bucket.
        if (le > 500) {
            le = 500;
        }
        string tt = string.Format("zTest_V5.2_ItemPrice_Levels_{0}:{1}:{2}",n, group, le);
        DesignEvent(tt);
    }

    public static void ReportItemPricePurchase(string type,string price) {
        if (!PlayerPrefs.HasKey("letterfrequency5_2") || !PlayerPrefs.HasKey("letterhintsprice5_2"))
            return;
        int n = PlayerPrefs.GetInt("testitemsga_number5_2");
        int group = PlayerPrefs.GetInt("lfandlhgroup5_2");
        string tt = string.Format("zTest_V5.2_ItemPrice_Purchase_{0}:{1}:{2}:{3}", n, group, type, price);
        DesignEvent(tt);
    }

    /// <summary>
    /// Video outcome for the item price group, using the 0, 1, 2 codes passed by reportVideo.
    /// </summary>
    public static void ReportItemPriceJiliAd(int type) {
        if (!PlayerPrefs.HasKey("letterfrequency5_2") || !PlayerPrefs.HasKey("letterhintsprice5_2"))
            return;

        int n = PlayerPrefs.GetInt("testitemsga_number5_2");
        int group = PlayerPrefs.GetInt("lfandlhgroup5_2");
        string tt;
        //做了视频广告类型区分
        if (type == 0)
            tt = "Video_Click";
        else if (type == 1)
            tt = "Video_Watch";
        else
            tt = "Video_Skip";


        // Clicks are left out, so this group gets only watch and skip events.
        if(type != 0)
        {
            tt = string.Format("zTest_V5.2_ItemPrice_ADS_{0}:{1}:{2}", n, tt, group);
            DesignEvent(tt);
        }
    }

    public static void ReportItemPriceFullScreenAd(int type) {
        if (!PlayerPrefs.HasKey("letterfrequency5_2") || !PlayerPrefs.HasKey("letterhintsprice5_2"))
            return;

        int n = PlayerPrefs.GetInt("testitemsga_number5_2");
        int group = PlayerPrefs.GetInt("lfandlhgroup5_2");
        string tt;
        // Type 0, which reportFullscreenAds passes for a shown ad, is labelled "Full_Click"; any
        // type other than 0 or 1 sends nothing.
        if (type == 0)
        {
            tt = "Full_Click";
            string s = string.Format("zTest_V5.2_ItemPrice_ADS_{0}:{1}:{2}", n, tt, group);
            DesignEvent(s);
        }
        else if (type == 1)
        {
            tt = "Full_Skip";
            string s = string.Format("zTest_V5.2_ItemPrice_ADS_{0}:{1}:{2}", n, tt, group);
            DesignEvent(s);
        }
            
    }

    public static void ReportSpecialOfferTimePlayers() {
        // One key gates every SpecialOfferTime reporter, while the number and group read as 0 if
        // their own keys are missing.
        if (!PlayerPrefs.HasKey("specialoffertimecontroltype5_2"))
            return;
        int n = PlayerPrefs.GetInt("specialoffertimega_number5_2");
        int group = PlayerPrefs.GetInt("specialoffertimecontrolgroup5_2");
        string tt = string.Format("zTest_V5.2_SpecialOfferTime_Players_{0}:{1}", n, group);
        DesignEvent(tt);
    }

    public static void ReportSpecialOfferPurchase(string type,string price) {
        if (!PlayerPrefs.HasKey("specialoffertimecontroltype5_2"))
            return;
        int n = PlayerPrefs.GetInt("specialoffertimega_number5_2");
        int group = PlayerPrefs.GetInt("specialoffertimecontrolgroup5_2");
        string tt = string.Format("zTest_V5.2_SpecialOfferTime_Purchase_{0}:{1}:{2}:{3}", n, group, type, price);
        DesignEvent(tt);
    }

    public static void ReportSpecialOfferJiliAd(int type) {
        if (!PlayerPrefs.HasKey("specialoffertimecontroltype5_2"))
            return;
        int n = PlayerPrefs.GetInt("specialoffertimega_number5_2");
        int group = PlayerPrefs.GetInt("specialoffertimecontrolgroup5_2");
        string tt;
        if (type == 0)
            tt = "Video_Click";
        else if (type == 1)
            tt = "Video_Watch";
        else
            tt = "Video_Skip";

        // Unlike the item price group, clicks are sent here too.
        tt = string.Format("zTest_V5.2_SpecialOfferTime_ADS_{0}:{1}:{2}", n, tt, group);
        DesignEvent(tt);
    }

    public static void ReportSpecialOfferFullScreenAd(int type) {
        if (!PlayerPrefs.HasKey("specialoffertimecontroltype5_2"))
            return;

        int n = PlayerPrefs.GetInt("specialoffertimega_number5_2");
        int group = PlayerPrefs.GetInt("specialoffertimecontrolgroup5_2");
        string tt;
        if (type == 0)
        {
            tt = "Full_Click";
            string s = string.Format("zTest_V5.2_SpecialOfferTime_ADS_{0}:{1}:{2}", n, tt, group);
            DesignEvent(s);
        }
        else if (type == 1)
        {
            tt = "Full_Skip";
            string s = string.Format("zTest_V5.2_SpecialOfferTime_ADS_{0}:{1}:{2}", n, tt, group);
            DesignEvent(s);
        }

    }

    public static void Report52VS43Players() {
        if (!PlayerPrefs.HasKey(ShareClass.COUNTRY5_2VS4_3GA))
            return;

        int n = PlayerPrefs.GetInt(ShareClass.COUNTRY5_2VS4_3GA);
        string tt = string.Format("zTest_V5.2_5.2VS4.3_Players:{0}", n);
        DesignEvent(tt);
    }

    public static void Report52VS43UserLevels() {
        if (!PlayerPrefs.HasKey(ShareClass.COUNTRY5_2VS4_3GA))
            return;
        if (ShareClass.languageNow != 0) {
            return;
        }
        int n = PlayerPrefs.GetInt(ShareClass.COUNTRY5_2VS4_3GA);
        int le = ShareClass.guan + 1;
        if (le > 500) {
            le = 500;
        }
        string tt = string.Format("zTest_V5.2_5.2VS4.3_Levels:{0}:{1}", n, le);
        DesignEvent(tt);
    }

    public static void Report52VS43Purchase(string type,string price,int id) {
        if (!PlayerPrefs.HasKey(ShareClass.COUNTRY5_2VS4_3GA))
            return;
        // Entries line up by index with the 19 price strings in reportPurchaseSpace, so the same
        // id selects both. Example: id 3 gives "9.99_3000".
        int[] arr = { 250, 750, 1375, 3000, 6500, 18750, 40000, 75000, 500, 1000, 1500, 2750, 5750, 12500, 35000, 1100, 1250, 750, 10000 };
        int n  = PlayerPrefs.GetInt(ShareClass.COUNTRY5_2VS4_3GA);
        string s = price.ToString() + "_" + arr[id].ToString();
        string tt = string.Format("zTest_V5.2_5.2VS4.3_Purchase:{0}:{1}", n, s);
        DesignEvent(tt);
    }

    public static void Report52VS43JiliAd(int type) {
        if (!PlayerPrefs.HasKey(ShareClass.COUNTRY5_2VS4_3GA))
            return;
        int n = PlayerPrefs.GetInt(ShareClass.COUNTRY5_2VS4_3GA);
        string s;
        if (type == 0)
            s = "Click";
        else if (type == 1)
            s = "Watch";
        else
            s = "Skip";

        // Outcome label from the 0, 1, 2 code, with the group value from
        // ShareClass.COUNTRY5_2VS4_3GA last.
        string tt = string.Format("zTest_V5.2_5.2VS4.3_ADS:{0}:{1}:{2}", "Video", s, n);
        DesignEvent(tt);
    }

    public static void Report52VS43FullScreenAd(int type) {
        if (!PlayerPrefs.HasKey(ShareClass.COUNTRY5_2VS4_3GA))
            return;
        int n = PlayerPrefs.GetInt(ShareClass.COUNTRY5_2VS4_3GA);
        string s;
        if (type == 0)
        {
            s = "Click";
            string tt = string.Format("zTest_V5.2_5.2VS4.3_ADS:{0}:{1}:{2}", "FullScreen", s, n);
            DesignEvent(tt);
        }
        else if (type == 1)
        {
            s = "Skip";
            string tt = string.Format("zTest_V5.2_5.2VS4.3_ADS:{0}:{1}:{2}", "FullScreen", s, n);
            DesignEvent(tt);
        }
    }

    public static void ReportV52USPlayers() {
        // Requires the stored "lbanben" float to equal 5.2f exactly, and either "Contry" or
        // "LanguageContry" to be "us"; every V52US reporter uses the same gate.
        if (!PlayerPrefs.HasKey(ShareClass.USSIMANDLANGUAGE5_2) || PlayerPrefs.GetFloat("lbanben")!=5.2f)
            return;
        if (PlayerPrefs.GetString("Contry") != "us" && PlayerPrefs.GetString("LanguageContry") != "us") {
            return;
        }

        string str = PlayerPrefs.GetString(ShareClass.USSIMANDLANGUAGE5_2);
        string tt1 = string.Format("zTest_V5.2_US_Players:{0}", "Language");
        string tt2 = string.Format("zTest_V5.2_US_Players:{0}", "SIM");
        string tt3 = string.Format("zTest_V5.2_US_Players:{0}", "Both");
        // "Both" sends all three events so it is counted in the SIM and Language totals as well;
        // any other stored string sends nothing.
        if (str == "Both") {
            DesignEvent(tt2);
            DesignEvent(tt1);
            DesignEvent(tt3);
        } else if (str == "SIM") {
            DesignEvent(tt2);
        } else if (str == "Language") {
            DesignEvent(tt1);
        }
    }

    public static void ReportV52USLevels() {
        if (!PlayerPrefs.HasKey(ShareClass.USSIMANDLANGUAGE5_2) || PlayerPrefs.GetFloat("lbanben") != 5.2f)
            return;
        if (PlayerPrefs.GetString("Contry") != "us" && PlayerPrefs.GetString("LanguageContry") != "us") {
            return;
        }
        if (ShareClass.languageNow != 0) {
            return;
        }
        string str = PlayerPrefs.GetString(ShareClass.USSIMANDLANGUAGE5_2);
        int le = ShareClass.guan + 1;
        if (le > 500) {
            le = 500;
        }
        string tt1 = string.Format("zTest_ V5.2_US_Levels:{0}:{1}", "Both", le);
        string tt2 = string.Format("zTest_ V5.2_US_Levels:{0}:{1}", "SIM", le);
        string tt3 = string.Format("zTest_ V5.2_US_Levels:{0}:{1}", "Language", le);
        if (str == "Both") {
            DesignEvent(tt2);
            DesignEvent(tt3);
            DesignEvent(tt1);
        } else if (str == "SIM") {
            DesignEvent(tt2);
        } else if (str == "Language") {
            DesignEvent(tt3);
        }
    }

    /// <summary>
    /// Type 0 is labelled Click and type 1 Skip; each then fans out by the stored SIM/Language/Both
    /// value in the same way as the other US reporters.
    /// </summary>
    public static void ReportV52USFullScreen(int type) {
        if (!PlayerPrefs.HasKey(ShareClass.USSIMANDLANGUAGE5_2) || PlayerPrefs.GetFloat("lbanben") != 5.2f)
            return;
        if (PlayerPrefs.GetString("Contry") != "us" && PlayerPrefs.GetString("LanguageContry") != "us") {
            return;
        }
        string str = PlayerPrefs.GetString(ShareClass.USSIMANDLANGUAGE5_2);
        string s;
        if (type == 0)
        {
            s = "Click";
            string tt1 = string.Format("zTest_V5.2_US_ADS:{0}:{1}:{2}", "FullScreen", s, "Both");
            string tt2 = string.Format("zTest_V5.2_US_ADS:{0}:{1}:{2}", "FullScreen", s, "SIM");
            string tt3 = string.Format("zTest_V5.2_US_ADS:{0}:{1}:{2}", "FullScreen", s, "Language");
            if (str == "Both") {
                DesignEvent(tt1);
                DesignEvent(tt2);
                DesignEvent(tt3);
            } else if (str == "SIM") {
                DesignEvent(tt2);
            } else if (str == "Language") {
                DesignEvent(tt3);
            }
        }
        else if (type == 1)
        {
            s = "Skip";
            string tt1 = string.Format("zTest_V5.2_US_ADS:{0}:{1}:{2}", "FullScreen", s, "Both");
            string tt2 = string.Format("zTest_V5.2_US_ADS:{0}:{1}:{2}", "FullScreen", s, "SIM");
            string tt3 = string.Format("zTest_V5.2_US_ADS:{0}:{1}:{2}", "FullScreen", s, "Language");
            if (str == "Both") {
                DesignEvent(tt1);
                DesignEvent(tt2);
                DesignEvent(tt3);
            } else if (str == "SIM") {
                DesignEvent(tt2);
            } else if (str == "Language") {
                DesignEvent(tt3);
            }
            
        }
    }

    public static void ReportV52USJiliAd(int type) {
        if (!PlayerPrefs.HasKey(ShareClass.USSIMANDLANGUAGE5_2) || PlayerPrefs.GetFloat("lbanben") != 5.2f)
            return;
        if (PlayerPrefs.GetString("Contry") != "us" && PlayerPrefs.GetString("LanguageContry") != "us") {
            return;
        }
        string str = PlayerPrefs.GetString(ShareClass.USSIMANDLANGUAGE5_2);
        string s;
        if (type == 0)
            s = "Click";
        else if (type == 1)
            s = "Watch";
        else
            s = "Skip";

        string tt1 = string.Format("zTest_V5.2_US_ADS:{0}:{1}:{2}", "Video", s, "Both");
        string tt2 = string.Format("zTest_V5.2_US_ADS:{0}:{1}:{2}", "Video", s, "SIM");
        string tt3 = string.Format("zTest_V5.2_US_ADS:{0}:{1}:{2}", "Video", s, "Language");
        if (str == "Both") {
            DesignEvent(tt1);
            DesignEvent(tt2);
            DesignEvent(tt3);
        } else if (str == "SIM") {
            DesignEvent(tt2);
        } else if (str == "Language") {
            DesignEvent(tt3);
        }
    }

    public static void ReportV52USPurchase(string type, string price, int id) {
        if (!PlayerPrefs.HasKey(ShareClass.USSIMANDLANGUAGE5_2) || PlayerPrefs.GetFloat("lbanben") != 5.2f)
            return;
        if (PlayerPrefs.GetString("Contry") != "us" && PlayerPrefs.GetString("LanguageContry") != "us") {
            return;
        }
        string str = PlayerPrefs.GetString(ShareClass.USSIMANDLANGUAGE5_2);
        int[] arr = { 250, 750, 1375, 3000, 6500, 18750, 40000, 75000, 500, 1000, 1500, 2750, 5750, 12500, 35000, 1100, 1250, 750, 10000 };
        // The price string and the int at the same index are joined with an underscore, the same
        // pairing the other purchase reporters use.
        string s = price.ToString() + "_" + arr[id].ToString();
        string tt1 = string.Format("zTest_V5.2_US_Purchase:{0}:{1}", "Both", s);
        string tt2 = string.Format("zTest_V5.2_US_Purchase:{0}:{1}", "SIM", s);
        string tt3 = string.Format("zTest_V5.2_US_Purchase:{0}:{1}", "Language", s);
        if (str == "Both") {
            DesignEvent(tt1);
            DesignEvent(tt2);
            DesignEvent(tt3);
        } else if (str == "SIM") {
            DesignEvent(tt2);
        } else if (str == "Language") {
            DesignEvent(tt3);
        }
    }

    public static void ReportV52Music_Players(int type,bool musicIsOn) {
        // A missing "lbanben" key lets the event through, since only a present value below 5.2
        // returns; the other V5.2 music reporters gate the same way.
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") < 5.2f)
            return;
        // type is zero-based, so 0 reports "Music1".
        int musicNumber = type + 1;
        string str = "Off";
        if (musicIsOn)
            str = "On";
        string gatt = "Music" + musicNumber + "_" + str;
        string tt1 = string.Format("zTest_V5.2_Music_Players:{0}", gatt);
        DesignEvent(tt1);
    }


    public static void ReportV52Music_OnOff() {
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") < 5.2f)
            return;
        if (!PlayerPrefs.HasKey("bgmfirstdaystates5_2"))
            return;
        if (PlayerPrefs.GetInt("isreportedbgmstates") == 1)
            return;

        // Combines the first and second-day states with an underscore; a missing second-day key
        // reads as an empty string, leaving a trailing underscore.
        string fisrtday = PlayerPrefs.GetString("bgmfirstdaystates5_2");
        string seconday = PlayerPrefs.GetString("bgmseconddaystates5_2");
        string s = fisrtday + "_" + seconday;
        int type = PlayerPrefs.GetInt("bgmtype5_2") + 1;
        string str = "Music" + type;
        string tt1 = string.Format("zTest_V5.2_Music_OnOff:{0}:{1}", str, s);
        DesignEvent(tt1);
    }

    public static void ReportV52Music_1() {
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") < 5.2f)
            return;
       
        string str = "Off";
        // Reports On only when the stored "Music" flag is 1 and the system volume is above zero.
        if(PlayerPrefs.GetInt("Music")==1 && ShareClass.GetSystemAudioVolume() > 0)
         {
            str = "On";
        }

        string tt1 = string.Format("zTest_V5.2_Music_1:{0}", str);
        DesignEvent(tt1);
    }

    //V5.4 印度测试见词量

    public static void ReportV54IndiaPlayer() {
        // Passes when the key is missing or the stored value is at least 5.5.
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") < 5.5f)
            return;
        if (!PlayerPrefs.HasKey("isindia5_4testuser"))
            return;

        //0是Hard 1是重试即是Easy
        string str = "Hard";
        if (PlayerPrefs.GetInt("india5_4hareoreasyword") == 1) {
            str = "Easy";
        }

        string tt1 = string.Format("zTest-V5.5-Words-Players:{0}", str);

        #region V5.5 Flurry
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters["PlayerType"] = str.ToString();
        // The Flurry event carries the Easy or Hard label as its "PlayerType" parameter, and the
        // Gaevent call mirrors it as a "Flurry:"-prefixed string.
        FlurryAnalytics.Instance.LogEventWithParameters("zTest-V5.5-Words-Players", parameters);
        #endregion

        testEvent.Gaevent("Flurry:zTest-V5.5-Words-Players:" + str.ToString());
        DesignEvent(tt1);
    }

    public static void ReportV54IndiaLevelsPlay() {
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") < 5.5f)
            return;
        if (!PlayerPrefs.HasKey("india5_4hareoreasyword"))
            return;
        if (!PlayerPrefs.HasKey("isindia5_4testuser"))
            return;

        if (ShareClass.languageNow != 0) {
            return;
        }
        int le = ShareClass.guan + 1;
        // Levels above 200 are folded into the 200 bucket here, whereas the V5.5 hint and FAD
        // level reporters return instead.
        if (le > 200) {
            le = 200;
        }

        ///0是Hard 1是重试即是Easy
        string str = PlayerPrefs.GetInt("india5_4hareoreasyword") == 0 ? "Hard" : "Easy";

        string tt1 = string.Format("zTest-V5.5-Words-LevelsPlay:{0}:{1}", str, le);

        #region V5.5 Flurry
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        // The Hard or Easy label is used as the parameter name, so the two groups show up as
        // different parameters of one Flurry event.
        parameters[str] = le.ToString();
        FlurryAnalytics.Instance.LogEventWithParameters("zTest-V5.5-Words-LevelsPlay", parameters);
        #endregion

        testEvent.Gaevent(string.Format("Flurry:zTest-V5.5-Words-LevelsPlay:{0}:{1}", str, le));
        DesignEvent(tt1);
    }

    public static void ReportV54IndiaPurchase(string type, string price, int id) {
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") < 5.5f)
            return;
        if (!PlayerPrefs.HasKey("india5_4hareoreasyword"))
            return;
        if (!PlayerPrefs.HasKey("isindia5_4testuser"))
            return;

        if (!PlayerPrefs.HasKey("india5_4PurchaseFrequency")) {
            PlayerPrefs.SetInt("india5_4PurchaseFrequency", 0);
        }
        // Incremented per purchase and stored uncapped; only the reported value is capped at 15.
        int purchaseCount = PlayerPrefs.GetInt("india5_4PurchaseFrequency") +1;
        PlayerPrefs.SetInt("india5_4PurchaseFrequency", purchaseCount);
        if (purchaseCount > 15)
        {
            purchaseCount = 15;
        }
        int[] arr = { 250, 750, 1375, 3000, 6500, 18750, 40000, 75000, 500, 1000, 1500, 2750, 5750, 12500, 35000, 1100, 1250, 750, 10000 };
        string s = price.ToString() + "_" + arr[id].ToString();
        string str = PlayerPrefs.GetInt("india5_4hareoreasyword") == 0 ? "Hard" : "Easy";
        string tt1 = string.Format("zTest-V5.5-Words-Purchase:{0}:{1}", str, s);


        #region V5.5 Flurry
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters[str] = s.ToString();
        FlurryAnalytics.Instance.LogEventWithParameters("zTest-V5.5-Words-Purchase", parameters);
        #endregion

        testEvent.Gaevent(string.Format("Flurry:zTest-V5.5-Words-Purchase:{0}:{1}", str, s));
        DesignEvent(tt1);

        string tt = string.Format("zTest-V5.5-Words-PurchaseFrequency:{0}:{1}", str, purchaseCount);

        #region V5.5 Flurry
        Dictionary<string, string> parametersfrequency = new Dictionary<string, string>();
        parametersfrequency[str] = purchaseCount.ToString();
        FlurryAnalytics.Instance.LogEventWithParameters("zTest-V5.5-Words-PurchaseFrequency", parametersfrequency);
        #endregion

        testEvent.Gaevent(string.Format("Flurry:zTest-V5.5-Words-PurchaseFrequency:{0}:{1}", str, purchaseCount));

        DesignEvent(tt);
    }

    public static void ReportV54IndiaFullScreen(int type) {
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") < 5.5f)
            return;
        if (!PlayerPrefs.HasKey("india5_4hareoreasyword"))
            return;
        if (!PlayerPrefs.HasKey("isindia5_4testuser"))
            return;

        string str = PlayerPrefs.GetInt("india5_4hareoreasyword") == 0 ? "Hard" : "Easy";
        string s;
        // Type 0, a shown full-screen ad, is labelled Watch here; type 1 is Skip, and other values
        // send nothing.
        if (type == 0) {
            s = "Watch";
            string tt1 = string.Format("zTest-V5.5-Words-FullScreenAds:{0}:{1}", str, s);

            #region V5.5 Flurry
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters[str] = s.ToString();
            FlurryAnalytics.Instance.LogEventWithParameters("zTest-V5.5-Words-FullScreenAds", parameters);
            #endregion

            testEvent.Gaevent(string.Format("Flurry:zTest-V5.5-Words-FullScreenAds:{0}:{1}", str, s));
            DesignEvent(tt1);
        } else if (type == 1) {
            s = "Skip";
            string tt1 = string.Format("zTest-V5.5-Words-FullScreenAds:{0}:{1}", str, s);

            #region V5.5 Flurry
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters[str] = s.ToString();
            FlurryAnalytics.Instance.LogEventWithParameters("zTest-V5.5-Words-FullScreenAds", parameters);
            #endregion

            testEvent.Gaevent(string.Format("Flurry:zTest-V5.5-Words-FullScreenAds:{0}:{1}", str, s));
            DesignEvent(tt1);
        }
    }

    public static void ReportV54IndiaJiliAd(int type) {
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") < 5.5f)
            return;
        if (!PlayerPrefs.HasKey("india5_4hareoreasyword"))
            return;
        if (!PlayerPrefs.HasKey("isindia5_4testuser"))
            return;
        string str = PlayerPrefs.GetInt("india5_4hareoreasyword") == 0 ? "Hard" : "Easy";
        string s;
        if (type == 0)
            s = "Click";
        else if (type == 1)
            s = "Watch";
        else
            s = "Skip";

        string tt1 = string.Format("zTest-V5.5-Words-Video:{0}:{1}", str, s);

        #region V5.5 Flurry
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters[str] = s.ToString();
        FlurryAnalytics.Instance.LogEventWithParameters("zTest-V5.5-Words-Video", parameters);
        #endregion

        testEvent.Gaevent(string.Format("Flurry:zTest-V5.5-Words-Video:{0}:{1}", str, s));
        DesignEvent(tt1);
    }


    //V5.5 ADicon JiliIconTest

    public static void jiliIcon5_5Players() {
        // Players count as in this group only when "is5_5jiliicontesttype" exists; a stored 1 is
        // "ADicon" and anything else "icon".
        if (!PlayerPrefs.HasKey("is5_5jiliicontesttype"))
            return;
        string str = "icon";
        if (PlayerPrefs.GetInt("is5_5jiliicontesttype") == 1)
        {
            str = "ADicon";
        }
        string tt1 = string.Format("zTest_V5.5_ADicon_Players:{0}", str);
        testEvent.Gaevent(string.Format("Flurry:zTest_V5.5_ADicon_Players:{0}", str));
        DesignEvent(tt1);

        #region V5.5 Flurry
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters["IconType"] = str.ToString();
        FlurryAnalytics.Instance.LogEventWithParameters("zTest_V5.5_ADicon_Players", parameters);
        #endregion
    }


    public static void ReportV55AdIconFullScreen(int type) {
        if (!PlayerPrefs.HasKey("is5_5jiliicontesttype"))
            return;
        string str;
        // Here only 0 maps to "icon" and every other stored value to "ADicon".
        if (PlayerPrefs.GetInt("is5_5jiliicontesttype") == 0)
        {
            str = "icon";
        } else
        {
            str = "ADicon";
        }      
        string sss;
        if (type == 0)
        {
            sss = "Watch";
            string tt1 = string.Format("zTest_V5.5_ADicon_FullADS:{0}:{1}", str, sss);
            #region V5.5 Flurry
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters[str] = sss.ToString();
            FlurryAnalytics.Instance.LogEventWithParameters("zTest_V5.5_ADicon_FullADS", parameters);
            #endregion
            testEvent.Gaevent(string.Format("Flurry:zTest_V5.5_ADicon_FullADS:{0}:{1}", str, sss));
            DesignEvent(tt1);
        }
        else if (type == 1)
        {
            sss = "Skip";
            string tt1 = string.Format("zTest_V5.5_ADicon_FullADS:{0}:{1}", str, sss);
            #region V5.5 Flurry
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters[str] = sss.ToString();
            FlurryAnalytics.Instance.LogEventWithParameters("zTest_V5.5_ADicon_FullADS", parameters);
            #endregion
            testEvent.Gaevent(string.Format("Flurry:zTest_V5.5_ADicon_FullADS:{0}:{1}", str, sss));
            DesignEvent(tt1);
        }
    }

    public static void ReportV55AdIconJiliAd(int type) {
        if (!PlayerPrefs.HasKey("is5_5jiliicontesttype"))
            return;
        string str;
        if (PlayerPrefs.GetInt("is5_5jiliicontesttype") == 0)
        {
            str = "icon";
        }
        else
        {
            str = "ADicon";
        }
        string sss;
        if (type == 0)
            sss = "Click";
        else if (type == 1)
            sss = "Watch";
        else
            sss = "Skip";
        string tt1 = string.Format("zTest_V5.5_ADicon_Video:{0}:{1}", str, sss);
        testEvent.Gaevent(string.Format("Flurry:zTest_V5.5_ADicon_Video:{0}:{1}", str, sss));
        #region V5.5 Flurry
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters[str] = sss.ToString();
        FlurryAnalytics.Instance.LogEventWithParameters("zTest_V5.5_ADicon_Video", parameters);
        #endregion

        DesignEvent(tt1);
    }


    #region V5.5提示 hint

    public static void ReportV55HintTestPlayer() {
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") < 5.5f)
            return;
        // Both the price and the group-number keys must exist; every V5.5 hint reporter uses this
        // pair.
        if (!PlayerPrefs.HasKey("hint5_5price") || !PlayerPrefs.HasKey("hint5_5ga_number"))
            return;
        int bnum = PlayerPrefs.GetInt("hint5_5ga_number");
        int group = PlayerPrefs.GetInt("hint5_5price");
        string tt1 = string.Format("zTest_V5.5_Hint_{0}_Players:{1}", bnum, group);
        testEvent.Gaevent(string.Format("Flurry:zTest_V5.5_Hint_{0}_Players:{1}", bnum, group));
        DesignEvent(tt1);

        #region V5.5 Flurry
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters["HintPrice"] = group.ToString();
        FlurryAnalytics.Instance.LogEventWithParameters(string.Format("zTest_V5.5_Hint_{0}_Players", bnum), parameters);

        #endregion
    }

    public static void ReportV55HintPurchasePriceAndFrequency(string type, string price, int id) {
       
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") < 5.5f)
            return;
        if (!PlayerPrefs.HasKey("hint5_5price") || !PlayerPrefs.HasKey("hint5_5ga_number"))
            return;

        //赋值和判断过程
        int bnum = PlayerPrefs.GetInt("hint5_5ga_number");
        int group = PlayerPrefs.GetInt("hint5_5price");
        int purchasefrequency = 0;
        // The counter starts at 1 and is stored already capped, so it stays at 20 once reached.
        // Example: the fourth purchase stores and reports 4.
        if (PlayerPrefs.HasKey("hint5_5purchasefrequency")) {
            purchasefrequency = PlayerPrefs.GetInt("hint5_5purchasefrequency") + 1;
        }
        else
        {
            purchasefrequency = 1;
        }
        if (purchasefrequency > 20)
        {
            purchasefrequency = 20;
        }


        PlayerPrefs.SetInt("hint5_5purchasefrequency", purchasefrequency);

        int[] arr = { 250, 750, 1375, 3000, 6500, 18750, 40000, 75000, 500, 1000, 1500, 2750, 5750, 12500, 35000, 1100, 1250, 750, 10000 };
        string s = price.ToString() + "_" + arr[id].ToString();

        string tt = string.Format("zTest_V5.5_Hint_{0}_PurchasePrice:{1}:{2}", bnum, group, s);
        testEvent.Gaevent(string.Format("Flurry:zTest_V5.5_Hint_{0}_PurchasePrice:{1}:{2}", bnum, group, s));
        DesignEvent(tt);
        #region 
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        // The price group's value is the parameter name, so each price variant is its own Flurry
        // parameter.
        parameters[group.ToString()] = s;
        FlurryAnalytics.Instance.LogEventWithParameters(string.Format("zTest_V5.5_Hint_{0}_PurchasePrice", bnum), parameters);
        #endregion

        string ss = string.Format("zTest_V5.5_Hint_{0}_PurchaseFrequency:{1}:{2}", bnum, group, purchasefrequency);
        testEvent.Gaevent(string.Format("Flurry:zTest_V5.5_Hint_{0}_PurchaseFrequency:{1}:{2}", bnum, group, purchasefrequency));
        DesignEvent(ss);
        #region
        Dictionary<string, string> parameters1 = new Dictionary<string, string>();
        parameters1[group.ToString()] = purchasefrequency.ToString();
        FlurryAnalytics.Instance.LogEventWithParameters(string.Format("zTest_V5.5_Hint_{0}_PurchaseFrequency", bnum), parameters1);
        #endregion
       
    }

    public static void ReportV55HintLevels() {
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") < 5.5f)
            return;
        if (!PlayerPrefs.HasKey("hint5_5price") || !PlayerPrefs.HasKey("hint5_5ga_number"))
            return;

        int bnum = PlayerPrefs.GetInt("hint5_5ga_number");
        int group = PlayerPrefs.GetInt("hint5_5price");


        if (ShareClass.languageNow != 0) {
            return;
        }
        int le = ShareClass.guan + 1;
        // Levels above 200 send nothing rather than being folded into a cap.
        if (le > 200) {
            return;
        }

        string tt1 = string.Format("zTest_V5.5_Hint_{0}_Levels:{1}:{2}", bnum, group, le);
        testEvent.Gaevent(string.Format("Flurry:zTest_V5.5_Hint_{0}_Levels:{1}:{2}", bnum, group, le));
        DesignEvent(tt1);
        #region
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters[group.ToString()] = le.ToString();
        FlurryAnalytics.Instance.LogEventWithParameters(string.Format("zTest_V5.5_Hint_{0}_Levels", bnum), parameters);
        #endregion
    }

    public static void ReportV55HintFullScreenADS(int type) {
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") < 5.5f)
            return;
        if (!PlayerPrefs.HasKey("hint5_5price") || !PlayerPrefs.HasKey("hint5_5ga_number"))
            return;
        string s;
        int bnum = PlayerPrefs.GetInt("hint5_5ga_number");
        int group = PlayerPrefs.GetInt("hint5_5price");


        // Type 0 is Watch and type 1 Skip; the event names match reportFullscreenAds and
        // reportFullscreenAdsSkip, which pass those codes.
        if (type == 0) {
            s = "Watch";
            string tt1 = string.Format("zTest_V5.5_Hint_{0}_FullScreenADS:{1}:{2}", bnum, group, s);
            testEvent.Gaevent(string.Format("Flurry:zTest_V5.5_Hint_{0}_FullScreenADS:{1}:{2}", bnum, group, s));
            DesignEvent(tt1); 
            #region
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters[group.ToString()] = s;
            FlurryAnalytics.Instance.LogEventWithParameters(string.Format("zTest_V5.5_Hint_{0}_FullScreenADS", bnum), parameters);
            #endregion
        } else if (type == 1) {
            s = "Skip";
            string tt1 = string.Format("zTest_V5.5_Hint_{0}_FullScreenADS:{1}:{2}", bnum, group, s);
            testEvent.Gaevent(string.Format("Flurry:zTest_V5.5_Hint_{0}_FullScreenADS:{1}:{2}", bnum, group, s));
            DesignEvent(tt1); 

            #region
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters[group.ToString()] = s;
            FlurryAnalytics.Instance.LogEventWithParameters(string.Format("zTest_V5.5_Hint_{0}_FullScreenADS", bnum), parameters);
            #endregion
        }
    }

    public static void ReportV55HintjiliADS(int type) {
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") < 5.5f)
            return;
        if (!PlayerPrefs.HasKey("hint5_5price") || !PlayerPrefs.HasKey("hint5_5ga_number"))
            return;
        string s;
        int bnum = PlayerPrefs.GetInt("hint5_5ga_number");
        int group = PlayerPrefs.GetInt("hint5_5price");
        if (type == 0)
            s = "Click";
        else if (type == 1)
            s = "Watch";
        else
            s = "Skip";
        string tt1 = string.Format("zTest_V5.5_Hint_{0}_Videos:{1}:{2}", bnum, group, s);
        testEvent.Gaevent(string.Format("Flurry:zTest_V5.5_Hint_{0}_Videos:{1}:{2}", bnum, group, s));
        DesignEvent(tt1);


        #region V5.5 Flurry
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters[group.ToString()] = s;
        FlurryAnalytics.Instance.LogEventWithParameters(string.Format("zTest_V5.5_Hint_{0}_Videos", bnum), parameters);
        #endregion
    }

    #endregion

    public static void ReportV55JiliPlayers() {
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") < 5.5f)
            return;
        // Both "jili5_5coins" and "jili5_5ga_number" must exist; every V5.5 Video reporter below
        // uses this pair.
        if (!PlayerPrefs.HasKey("jili5_5coins") || !PlayerPrefs.HasKey("jili5_5ga_number"))
            return;

        int bnum = PlayerPrefs.GetInt("jili5_5ga_number");
        int group = PlayerPrefs.GetInt("jili5_5coins");
        string tt1 = string.Format("zTest_V5.5_Video_{0}_Players:{1}", bnum, group);
        testEvent.Gaevent(string.Format("Flurry:zTest_V5.5_Video_{0}_Players:{1}", bnum, group));
        DesignEvent(tt1);

        #region
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters["Coins"] = group.ToString();
        FlurryAnalytics.Instance.LogEventWithParameters(string.Format("zTest_V5.5_Video_{0}_Players", bnum), parameters);
        #endregion
    }

    public static void ReportV55JiliPurchasePriceAndFrequency(string type, string price, int id) {
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") < 5.5f)
            return;
        if (!PlayerPrefs.HasKey("jili5_5coins") || !PlayerPrefs.HasKey("jili5_5ga_number"))
            return;

        int bnum = PlayerPrefs.GetInt("jili5_5ga_number");
        int group = PlayerPrefs.GetInt("jili5_5coins");


        int purchasefrequency = 0;
        // Same running count as the hint group, stored separately and capped at 20.
        if (PlayerPrefs.HasKey("jili5_5purchasefrequency")) {
            purchasefrequency = PlayerPrefs.GetInt("jili5_5purchasefrequency") + 1;
        } else {
            purchasefrequency = 1;
        }
        if (purchasefrequency > 20) {
            purchasefrequency = 20;
        }
        PlayerPrefs.SetInt("jili5_5purchasefrequency", purchasefrequency);

        int[] arr = { 250, 750, 1375, 3000, 6500, 18750, 40000, 75000, 500, 1000, 1500, 2750, 5750, 12500, 35000, 1100, 1250, 750, 10000 };
        string s = price.ToString() + "_" + arr[id].ToString();

        string tt = string.Format("zTest_V5.5_Video_{0}_PurchasePrice:{1}:{2}", bnum, group, s);
        testEvent.Gaevent(string.Format("Flurry:zTest_V5.5_Video_{0}_PurchasePrice:{1}:{2}", bnum, group, s));
        DesignEvent(tt);

        #region
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters[group.ToString()] = s;
        FlurryAnalytics.Instance.LogEventWithParameters(string.Format("zTest_V5.5_Video_{0}_PurchasePrice", bnum), parameters);
      
        #endregion

        string ss = string.Format("zTest_V5.5_Video_{0}_PurchaseFrequency:{1}:{2}", bnum, group, purchasefrequency);
        testEvent.Gaevent(string.Format("Flurry:zTest_V5.5_Video_{0}_PurchaseFrequency:{1}:{2}", bnum, group, purchasefrequency));
        DesignEvent(ss);

        #region
        Dictionary<string, string> parameters1 = new Dictionary<string, string>();
        parameters1[group.ToString()] = purchasefrequency.ToString();
        FlurryAnalytics.Instance.LogEventWithParameters(string.Format("zTest_V5.5_Video_{0}_PurchaseFrequency", bnum), parameters1);

        #endregion
    }  

    public static void ReportV55JiliLevels() {
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") < 5.5f)
            return;
        if (!PlayerPrefs.HasKey("jili5_5coins") || !PlayerPrefs.HasKey("jili5_5ga_number"))
            return;

        int bnum = PlayerPrefs.GetInt("jili5_5ga_number");
        int group = PlayerPrefs.GetInt("jili5_5coins");

        if (ShareClass.languageNow != 0) {
            return;
        }
        int le = ShareClass.guan + 1;
        // This group reports levels 1 to 300 and sends nothing past that.
        if (le > 300) {
            return;
        }

        string tt1 = string.Format("zTest_V5.5_Video_{0}_Levels:{1}:{2}", bnum, group, le);
        testEvent.Gaevent(string.Format("Flurry:zTest_V5.5_Video_{0}_Levels:{1}:{2}", bnum, group, le));
        DesignEvent(tt1);
        #region
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters[group.ToString()] = le.ToString();
        FlurryAnalytics.Instance.LogEventWithParameters(string.Format("zTest_V5.5_Video_{0}_Levels", bnum), parameters);
        #endregion
    }

    public static void ReportV55JiliFullScreenADS(int type) {
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") < 5.5f)
            return;
        if (!PlayerPrefs.HasKey("jili5_5coins") || !PlayerPrefs.HasKey("jili5_5ga_number"))
            return;
        string s;
        int bnum = PlayerPrefs.GetInt("jili5_5ga_number");
        int group = PlayerPrefs.GetInt("jili5_5coins");

        if (type == 0) {
            s = "Watch";
            string tt1 = string.Format("zTest_V5.5_Video_{0}_FullScreenADS:{1}:{2}", bnum, group, s);
            testEvent.Gaevent(string.Format("Flurry:zTest_V5.5_Video_{0}_FullScreenADS:{1}:{2}", bnum, group, s));
            DesignEvent(tt1);
            #region
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters[group.ToString()] = s;
            FlurryAnalytics.Instance.LogEventWithParameters(string.Format("zTest_V5.5_Video_{0}_FullScreenADS", bnum), parameters);
            #endregion
        } else if (type == 1) {
            s = "Skip";
            string tt1 = string.Format("zTest_V5.5_Video_{0}_FullScreenADS:{1}:{2}", bnum, group, s);
            testEvent.Gaevent(string.Format("Flurry:zTest_V5.5_Video_{0}_FullScreenADS:{1}:{2}", bnum, group, s));
            DesignEvent(tt1);
            #region
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters[group.ToString()] = s;
            FlurryAnalytics.Instance.LogEventWithParameters(string.Format("zTest_V5.5_Video_{0}_FullScreenADS", bnum), parameters);
            #endregion
        }
    }

    public static void ReportV55JilijiliADS(int type) {
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") < 5.5f)
            return;
        if (!PlayerPrefs.HasKey("jili5_5coins") || !PlayerPrefs.HasKey("jili5_5ga_number"))
            return;
        string s;
        int bnum = PlayerPrefs.GetInt("jili5_5ga_number");
        int group = PlayerPrefs.GetInt("jili5_5coins");


        if (type == 0)
            s = "Click";
        else if (type == 1)
            s = "Watch";
        else
            s = "Skip";
        string tt1 = string.Format("zTest_V5.5_Video_{0}_Videos:{1}:{2}", bnum, group, s);
        testEvent.Gaevent(string.Format("Flurry:zTest_V5.5_Video_{0}_Videos:{1}:{2}", bnum, group, s));
        DesignEvent(tt1);

        #region 
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters[group.ToString()] = s;
        FlurryAnalytics.Instance.LogEventWithParameters(string.Format("zTest_V5.5_Video_{0}_Videos", bnum), parameters);
        #endregion
    }

    public static void ReportV55FullADSPlayer() {
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") < 5.5f)
            return;
        // The FADS group needs both "fullads5_5ga_number" and "fullads5_5typenumber".
        if (!PlayerPrefs.HasKey("fullads5_5ga_number"))
            return;
        if (!PlayerPrefs.HasKey("fullads5_5typenumber"))
            return;

        int group = PlayerPrefs.GetInt("fullads5_5typenumber");
        int bnum = PlayerPrefs.GetInt("fullads5_5ga_number");

        string tt1 = string.Format("zTest_V5.5_FADS_{0}_Players:{1}", bnum, group);
        testEvent.Gaevent(string.Format("Flurry:zTest_V5.5_FADS_{0}_Players:{1}", bnum, group));
        DesignEvent(tt1);
        #region
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters["PlayerType"] = group.ToString();
        FlurryAnalytics.Instance.LogEventWithParameters(string.Format("zTest_V5.5_FADS_{0}_Players", bnum), parameters);
        #endregion
    }

    public static void ReportV55FullADSPurchasePriceAndFrequency(string type, string price, int id) {
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") < 5.5f)
            return;
        if (!PlayerPrefs.HasKey("fullads5_5ga_number"))
            return;
        if (!PlayerPrefs.HasKey("fullads5_5typenumber"))
            return;

        int group = PlayerPrefs.GetInt("fullads5_5typenumber");
        int bnum = PlayerPrefs.GetInt("fullads5_5ga_number");
        int purchasefrequency = 0;
        // Third separate purchase counter, also capped at 20 when stored.
        if (PlayerPrefs.HasKey("fullads5_5purchasefrequency"))
        {
            purchasefrequency = PlayerPrefs.GetInt("fullads5_5purchasefrequency") + 1;
        }
        else
        {
            purchasefrequency = 1;
        }
        if (purchasefrequency > 20)
        {
            purchasefrequency = 20;
        }
        PlayerPrefs.SetInt("fullads5_5purchasefrequency", purchasefrequency);


        int[] arr = { 250, 750, 1375, 3000, 6500, 18750, 40000, 75000, 500, 1000, 1500, 2750, 5750, 12500, 35000, 1100, 1250, 750, 10000 };

        string s = price.ToString() + "_" + arr[id].ToString();

        string tt = string.Format("zTest_V5.5_FAD_{0}_PurchasePrice:{1}:{2}", bnum, group, s);
        testEvent.Gaevent(string.Format("Flurry:zTest_V5.5_FAD_{0}_PurchasePrice:{1}:{2}", bnum, group, s));
        DesignEvent(tt);

        #region 

        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters[group.ToString()] = s;
        FlurryAnalytics.Instance.LogEventWithParameters(string.Format("zTest_V5.5_FAD_{0}_PurchasePrice", bnum), parameters);
        #endregion

        string ss = string.Format("zTest_V5.5_FAD_{0}_PurchaseFrequency:{1}:{2}", bnum, group, purchasefrequency);
        testEvent.Gaevent(string.Format("Flurry:zTest_V5.5_FAD_{0}_PurchaseFrequency:{1}:{2}", bnum, group, purchasefrequency));
        DesignEvent(ss);

        #region
        Dictionary<string, string> parameters1 = new Dictionary<string, string>();
        parameters1[group.ToString()] = purchasefrequency.ToString();
        FlurryAnalytics.Instance.LogEventWithParameters(string.Format("zTest_V5.5_FAD_{0}_PurchaseFrequency", bnum), parameters1);
   
        #endregion
    }

    public static void ReportV55FullADSLevels()
    {
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") < 5.5f)
            return;
        if (!PlayerPrefs.HasKey("fullads5_5ga_number"))
            return;

        // The group number is read before the language check, but nothing is sent unless the
        // player is English, the type key exists and the level is 200 or below.
        int bnum = PlayerPrefs.GetInt("fullads5_5ga_number");
        if (ShareClass.languageNow != 0) {
            return;
        }

        if (!PlayerPrefs.HasKey("fullads5_5typenumber"))
            return;

        int group = PlayerPrefs.GetInt("fullads5_5typenumber");

        int le = ShareClass.guan + 1;
        if (le > 200) {
            return;
        }

        string tt1 = string.Format("zTest_V5.5_FAD_{0}_Levels:{1}:{2}", bnum, group, le);

        testEvent.Gaevent(string.Format("Flurry:zTest_V5.5_FAD_{0}_Levels:{1}:{2}", bnum, group, le));
        DesignEvent(tt1);

        #region
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters[group.ToString()] = le.ToString();
        FlurryAnalytics.Instance.LogEventWithParameters(string.Format("zTest_V5.5_FAD_{0}_Levels", bnum), parameters);
        #endregion
    }

    public static void ReportV55FullADSFullScreenADS(int type)
    {
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") < 5.5f)
            return;
        if (!PlayerPrefs.HasKey("fullads5_5ga_number"))
            return;
        if (!PlayerPrefs.HasKey("fullads5_5typenumber"))
            return;

        int group = PlayerPrefs.GetInt("fullads5_5typenumber");
        string s;
        int bnum = PlayerPrefs.GetInt("fullads5_5ga_number");


        if (type == 0)
        {
            s = "Watch";
            string tt1 = string.Format("zTest_V5.5_FAD_{0}_FullScreenADS:{1}:{2}", bnum, group, s);
            testEvent.Gaevent(string.Format("Flurry:zTest_V5.5_FAD_{0}_FullScreenADS:{1}:{2}", bnum, group, s));
            DesignEvent(tt1);

            #region
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters[group.ToString()] = s;
            FlurryAnalytics.Instance.LogEventWithParameters(string.Format("zTest_V5.5_FAD_{0}_FullScreenADS", bnum), parameters);
            #endregion
        }
        else if (type == 1)
        {
            s = "Skip";
            string tt1 = string.Format("zTest_V5.5_FAD_{0}_FullScreenADS:{1}:{2}", bnum, group, s);
            testEvent.Gaevent(string.Format("Flurry:zTest_V5.5_FAD_{0}_FullScreenADS:{1}:{2}", bnum, group, s));
            DesignEvent(tt1);

            #region

            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters[group.ToString()] = s;
            FlurryAnalytics.Instance.LogEventWithParameters(string.Format("zTest_V5.5_FAD_{0}_FullScreenADS", bnum), parameters);
            #endregion
        }
    }

    public static void ReportV55FullADSjiliADS(int type)
    {
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") < 5.5f)
            return;
        if (!PlayerPrefs.HasKey("fullads5_5ga_number"))
            return;
        if (!PlayerPrefs.HasKey("fullads5_5typenumber"))
            return;

        int group = PlayerPrefs.GetInt("fullads5_5typenumber");
        string s;
        int bnum = PlayerPrefs.GetInt("fullads5_5ga_number");

        if (type == 0)
            s = "Click";
        else if (type == 1)
            s = "Watch";
        else
            s = "Skip";
        string tt1 = string.Format("zTest_V5.5_FAD_{0}_Videos:{1}:{2}", bnum, group, s);
        testEvent.Gaevent(string.Format("Flurry:zTest_V5.5_FAD_{0}_Videos:{1}:{2}", bnum, group, s));
        DesignEvent(tt1);

        #region
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters[group.ToString()] = s;
        FlurryAnalytics.Instance.LogEventWithParameters(string.Format("zTest_V5.5_FAD_{0}_Videos", bnum), parameters);
        #endregion
    }


    ///Flurry
    public static void FlurryreportLevelcomplet() {
        int comleve = ShareClass.guan + 1;
      
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        // Groups levels into bands of 500. Example: level 1203 gives lel 2, so the band is 1001 to
        // 1500 and the mirror string is "<lang>:<lang>1001_1500:1203". Level 500 falls in the
        // first band, 1 to 500.
        int lel = (comleve - 1) / 500;
        int one = 500 * lel + 1;
        int twe = 500 * (lel + 1);
        string glGC = ShareClass.Getlanguage + ":" + ShareClass.Getlanguage + one + "_" + twe + ":" + comleve.ToString();
        testEvent.Gaevent("Flurry:"+glGC);
        string le = one + "_" + twe;
        parameters[le] = comleve.ToString();
        // The Flurry event name is "English" whatever the current language, with the band as the
        // parameter name and the level as its value.
        FlurryAnalytics.Instance.LogEventWithParameters(string.Format("English"), parameters);

    }



    public static void FlurryPurchaseReport(string type, string price, int id) {
        int[] arr = { 250, 750, 1375, 3000, 6500, 18750, 40000, 75000, 500, 1000, 1500, 2750, 5750, 12500, 35000, 1100, 1250, 750, 10000 };
        // Indexes the same 19-entry table as the group reporters, so id must be 0 to 18.
        string s = price.ToString() + "_" + arr[id].ToString();
        string tt1 = string.Format("Purchase:{0}", s);
        testEvent.Gaevent("Flurry:" + tt1);
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters["PurchasePrice_Coin"] = s;
        FlurryAnalytics.Instance.LogEventWithParameters(string.Format("Purchase"), parameters);
    }

    public static void FlurryJiliAdReport(int type)
    {
        string s;
        // 0 is Click, 1 Watch and any other code Skip, matching reportVideo's codes.
        if (type == 0)
            s = "Click";
        else if (type == 1)
            s = "Watch";
        else
            s = "Skip";

        string tt1 = string.Format("Video:{0}", s);
        testEvent.Gaevent("Flurry:" + tt1);
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters["VideoType"] = s;
        FlurryAnalytics.Instance.LogEventWithParameters(string.Format("Video"), parameters);
    }

    public static void FlurryFullAdReport(int type)
    {
        string s;
        // 0 is Click and 1 Skip; other codes send nothing.
        if (type == 0)
        {
            s = "Click";
            string tt1 = string.Format("FullScreen:{0}", s);
            testEvent.Gaevent("Flurry:" + tt1);
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters["FullScreenType"] = s;
            FlurryAnalytics.Instance.LogEventWithParameters(string.Format("FullScreen"), parameters);
        }
        else if (type == 1)
        {
            s = "Skip";
            string tt1 = string.Format("FullScreen:{0}", s);
            testEvent.Gaevent("Flurry:" + tt1);
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters["FullScreenType"] = s;
            FlurryAnalytics.Instance.LogEventWithParameters(string.Format("FullScreen"), parameters);
        }

    }



    ///////测试专用///
    public static void showAllDebugInfoInTestMode(string str)
    {
        // Sends the string only while ShareClass.TestMode is on, and still goes through
        // DesignEvent, so the "rubbishusers4_8" key suppresses it too.
        if(ShareClass.TestMode)
        {
            DesignEvent(str);
        }
        
    }

    ///这里添加debug模式
    private static void DesignEvent(string str)
    {
        // Once "rubbishusers4_8" exists, every design event passed here is dropped, but the direct
        // Flurry and Gaevent calls elsewhere still run.
        if (PlayerPrefs.HasKey("rubbishusers4_8"))
            return;

        // In test mode events go to testEvent.Gaevent instead of GameAnalytics, so GameAnalytics
        // receives nothing from this method while the flag is on.
        if (ShareClass.TestMode)
        {
            testEvent.Gaevent(str);
        }
        else
        {
            GameAnalytics.NewDesignEvent(str);
        }
    }
}
