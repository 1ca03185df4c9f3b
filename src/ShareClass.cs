/*
 * Keeps the game's process-wide static state and helpers in one class: string keys for stored
 * settings and per-release flags, the current language index, theme and daily-game mode, and
 * delegates that screens subscribe to. The language index drives most lookups. Setting languageNow
 * pushes the matching name to LanguageService, reloads sprites and raises changeEvent. The
 * per-language key arrays, Packnum and Guannum all switch on that index, so every array must keep
 * the order of languestr. Theme and DailyGame are linked, since choosing the normal theme turns
 * daily mode off and raises dailyStateEvent. The remaining methods open Android screens or query
 * the device through AndroidJavaClass calls, and some of them first check IfNotAndroid.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DeadMosquito.AndroidGoodies;
using UnityEngine.Purchasing;
using Language;

/// <summary>
/// Callback shape for the bool delegates below (zhepanlEvent, scjbChangeEvent, huakuangYdEvent);
/// subscribers receive whatever flag the raising method passes.
/// </summary>
public delegate void ActiveSet(bool flag);
public delegate void DelSendMsg();
public delegate string DelSendStrMsg();
/// <summary>
/// All members are static, so values here persist across scene loads for the life of the process
/// unless other code changes them.
/// </summary>
public class ShareClass{
    public static bool TestMode = false;
    /// <summary>
    /// Ceiling for the stored English level count: Packnum and Guannum cap to it. It is a mutable
    /// static rather than a const, so it can be changed at runtime.
    /// </summary>
    public static int MaxEnglishLevel = 2915;//5.9已更新

    //五点九灯塔索引////////////////////////
    public const string MaxTreeYD = "maxtreeyd";
    /// <summary>
    /// Same text as the literal read in Packnum and Guannum; when a value exists under this key it
    /// takes priority over the one under MaxEnglishLevels.
    /// </summary>
    public const string NewMaxEnglishLevels = "NewMaxEnglishLevels_5_9";

    public const float currentBanben = 5.9f;
    public const string REMOVEADSPOPTIMES = "removePopTimes";
    //2.4添加参数
    public const string REMINDVERSION = "remindversion4_0";
    public const string USERTYPE4_0 = "usertype4_0";
    public const string ASKYD4_0 = "askyd4_0";
    public static int videoposion=0;//播放视频位置
    public static int Radtype;//刷新次数1免费，0付费
    public static int adday_level;
    public static int SelectLang = -1;//避免重复选择
    /// <summary>
    /// Values of 0 or below mean no pending jump; Email treats guan &gt; 0 as the current level and
    /// reports guan + 1.
    /// </summary>
    public static int guan = -1;//需要跳转关卡
    public static bool Epanlf = false;

    //3.9词典参数
    public const string DICPURCHS3_9_KNOW = "dicpurchs3_9_know";
    //3.9语言参数
    public const string PURCHASE_LANGUE3_9 = "purchase_langue_3.9";
    public const string FACEBOOK_ID = "facebook_id";
    //4.3参数
    public const string HINTTOTAL4_3 = "hinttotal4_3";
    public const string LASTBUYDAYS4_3 = "lastbuyDays4_3";
    public const string LASTBUYLEVES4_3 = "lastbuyleves4_3";
    public const string HUACIPANDUAN4_3 = "huacipand4_3";
    //4.4参数
    public const string BUYNUMS4_4 = "buynums4_4";
    public const string BUYTYPEBIG = "buytypebig";
    //转盘新增资源
    public const string LUCKYWHEELTOTAL = "luckywheeltotal";
    public const string LUCKYWHEELYESTERDAY = "luckywheelyesterday";
    public const string LUCKHINT = "luckhint4_4";
    public const string LUCKDEFINE = "luckdefine4_4";
    public const string LUCKLETTERHINT = "luckletterhint4_4";
    public const string DISCOUNTHINTTIME = "discounthinttime4_4";//体验折扣提示弹出锁
    //4.4新需求
    public const string HINTUSERTOTAL4_4 = "hintusertotal4_4";
    public const string HINTUSERTOTALYESDAY4_4 = "hintusertotalyesday4_4";
    public const string YESDAYFINISHLEVEL4_4 = "yesdayfinishlevel4_4";
    public const string SKIPLEVELNUM4_4 = "skiplevelnum4_4";

    //4.6参数
    public const string BUYKEYNUMLEVEL4_6 = "buykeynumlevel4_6";
    public const string BUYKEYYD4_6 = "buykeyyd4_6";
    public const string ASKFRENDSTIMES4_6 = "askfrendstimes4_6";
    public const string HARDLEVELSLECT4_6 = "hardlevelslect4.6";
    public const string HARDLEVELSLECTTIME4_6 = "hardlevelslecttime4_6";
    public const string DISCOUNTTYPE4_6 = "discounttype4_6";//直接失去水晶，的到钥匙
    //4.7大富翁参数
    public const string DAILYTYPE4_7 = "dailytype4_7";//玩法类型
    public const string DAYACTIVE4_7 = "dayactive4_7";//大富翁玩法活跃度
    public const string SERIALDAY4_7 = "serialday4_7";//大富翁连续登录
    public const string LUCKWHEEL4_7 = "testluckwheel4_7";//幸运转盘测试
    //4.7新需求参数
    public const string LUCKHINTUSE4_7 = "luckhint4_7";//使用大转盘获得的提示
    public const string LUCKSPAINUSE4_7 = "luckspainuse4_7";//水晶进行快走看看第2次关卡进度是否大于 50% 的次数
    public const string LUCKSPAINUSEIN50_4_7 = "luckuse50_4_7";//水晶进行快走看看在第2次关卡进度超过 50% 后使用水晶的次数
    //4.8大富翁参数
    public const string WORDTEST4_8 = "wordtest4_8";//单词相关ab test参数
    public const string PKWORDTEST4_7 = "pkwordtest4_7";//关卡PK测试
    public const string GAMEBTNCHANGEIN4_8 = "gamebtnchangein4_8";//游戏内按钮新手指引可能会变化
    //4.8新需求
    public const string BUYKEYNUMDAILY4_8 = "buykeynumdaily4_8";//每天购买钥匙的数量
    public const string RUBBISHUSERS4_8 = "rubbishusers4_8";//识别垃圾用户参数
    //4.9新需求
    public const string WEEKQUESTYD4_9 = "weekquestyd4_9";
    public const string QUESTYD4_9 = "questyd4_9";
    public const string WEEKQUESTLEVEL4_9 = "weekquestlevlel4_9";
    public const string QUESTREWARDYD4_9 = "questrewardyd4_9";
    public const string DAILYREWARDYD4_9 = "dailyrewardyd4_9";
    //5.0新需求
    public const string HINTPIRCENUMBER5_0 = "hintpircenumber5_0";//提示价格GA编号
    public const string HINTPIRCE5_0 = "hintpirce5_0";//提示价格
    public const string FULLSCREENADS5_0 = "fullscreenads5_0";
    public const string VIDEOADSWATCH5_0 = "videoadsWATCH5_0";//用户每日视频次数
    public const string VIDEOADSWATCHDAILY5_0 = "videoadswatchdaily5_0";//视频日期
    public const string VIDEOADSCLICK5_0 = "videoadsclick5_0";//视频点击次数
    public const string VIDEOADSSKIP5_1 = "videoadsskip5_0";//跳过视频
    public const string VIDEOADSSKIP5_2 = "videoadsskip5_2";//跳过视频
    public const string VIDEOADSWATCH5_2 = "videoadsWATCH5_2";//用户每日视频次数5_2
    public const string FULLADSSTARTTYPE5_0 = "fulladsstarttype5_0";//全屏广告开启类型
    public const string FULLADSNUMBER5_0 = "fulladsnumber5_0";//全屏广告GA编号
    public const string FULLADSLEVELRANGE5_0 = "fulladslevelrange5_0";//全屏广告范围
    public const string FULLADSLEVELFREQUENCY5_0 = "fulladslevelfrequency5_0";//全屏广告关卡频率
    public const string FULLLEVELTIME5_0 = "fullleveltime5_0";//全屏广告时间频率
    public const string VIDEONUMBER5_0 = "videonumber5_0";//普通视频GA编号
    public const string VIDEOTIMEINTERVAL5_0 = "videotimeinterval5_0";//用户的视频时间间隔
    public const string VIDEOCOINS5_0 = "videocoins5_0";//视频奖励金币数
    public const string VIDEOTIMES5_0 = "videotimes5_0";//视频次数
    //5.1新需求
    public const string APPOPEN5_1 = "appOpen5_1";//启动开屏类型
    public const string SPECIALLEVEL5_1 = "specoallevel5_1";
    public const string WORDTEST5_1 = "wordtest5_1";//猜中单词购买提示ab test
    //5.2新需求
    public const string LETTERHINTSPRICE5_2 = "letterhintsprice5_2";//按钮获取字母提示组合逻辑的价格
    public const string LETTERFREQUENCYPRICE5_2 = "letterfrequency5_2";//按钮获取字母提示组合逻辑频率
    public const string LFANDLHGROUP5_2 = "lfandlhgroup5_2";//LH和按钮获取字母提示组统一归类ID
    public const string TESTITEMSGA_NUMBER5_2 = "testitemsga_number5_2";//是否全A测试
    public const string SPECIALOFFERTIMECONTROLTYPE5_2 = "specialoffertimecontroltype5_2";//临期优惠组合逻辑是否弹出
    public const string SPECIALOFFERTIMEGA_NUMBER5_2 = "specialoffertimega_number5_2";//组合逻辑测试ga编号
    public const string SPECIALOFFERTIMECONTROLTGROUP5_2 = "specialoffertimecontrolgroup5_2";//临期优惠组内分类ID
    public const string LANGUAGECONTRY = "LanguageContry";
    public const string BGMTYPE = "bgmtype5_2";//测试用户类型
    public const string BGMFIRSTDAY = "bgmfirstday5_2";//首次游戏日期5_2
    public const string BGMSECONDDAY = "bgmsecondday5_2";//第二次游戏日期
    public const string BGMFIRSTDAYSTATES = "bgmfirstdaystates5_2";//第一次保留状态
    public const string BGMSECONDDAYSTATES = "bgmseconddaystates5_2";//第二次保留状态
    public const string ISREPORTEDBGMSTATES = "isreportedbgmstates";//是否已汇报过保留
    public const string isMusicTestUser = "ismusictestuser5_2";//是否是测试音乐用户
    public const string BeforeExtandMaxEnglishLevels = "BeforeExtandMaxEnglishLevels_5_3";
    public const string NewLevelsNoticed = "NewLevelsNoticed_5_3";
    public const string MaxEnglishLevels = "MaxEnglishLevels_5_3";

    //5.4 新需求
    public const string india5_4HardorEasyWord = "india5_4hareoreasyword";
    public const string isIndia5_4TestUser = "isindia5_4testuser";
    public const string india5_4PurchaseFrequency = "india5_4PurchaseFrequency";

    //5.5  需求
    public const string is5_5jiliIconTestUser = "is5_5jiliicontestuser";//是否是测试用户
    public const string jiliIconType5_5 = "is5_5jiliicontesttype";//测试组别
    public const string Hint5_5Price = "hint5_5price";//全部提示价格
    public const string Hint5_5GA_Number = "hint5_5ga_number";//全部提示GA编号
    public const string Hint5_5PurchaseFrequency = "hint5_5purchasefrequency";//全部提示GA购买频率
    public const string Jili5_5Coins = "jili5_5coins";//放大镜 价格
    public const string Jili5_5GA_Number = "jili5_5ga_number";//放大镜 GA编号
    public const string Jili5_5PurchaseFrequency = "jili5_5purchasefrequency";//放大镜GA购买频率
    public const string FullADS5_5GA_Number = "fullads5_5ga_number";//全屏广告GA编号
    public const string FullADS5_5TypeNumber = "fullads5_5typenumber";//全屏广告GA编号对应的刷新
    public const string FullADS5_5PurchaseFrequency = "fullads5_5purchasefrequency";//全屏广告GA购买频率


    /// 5.9相关
    /// 新增奖励金币继承参数
    public const string BonusNumInherit5_9 = "bonusnuminherit5_9";

    /// END --/////////////////////
    public static event DelSendMsg AdbtnEvent;//广告播放方法执行后

    /// <summary>
    /// Raises AdbtnEvent synchronously on the caller's thread and does nothing when there are no
    /// subscribers; every raiser in this class uses the same null-checked pattern.
    /// </summary>
    public static void adevent()
    {
        if (AdbtnEvent != null)
        {
            AdbtnEvent();
        }
    }

    /// <summary>
    /// Index into languestr, where 0 is English and 9 is Svenska. A value outside 0-9 throws
    /// IndexOutOfRangeException at languestr[value], after languenow has already been stored.
    /// </summary>
    public static int languageNow//当前语言类型
    {
        get
        {
            return languenow;
        }
        set { 
            languenow=value;
            // Runs before changeEvent fires, so by the time listeners run the language service
            // already holds the new language.
            LanguageService.Instance.Language = new LanguageInfo(languestr[value]);
            MySprite.initLangue();
            if (changeEvent != null)
            {
                changeEvent();
            }
        }
    }

    /// <summary>
    /// Backing index that starts at 0 (English); inside this class only the languageNow setter
    /// writes it.
    /// </summary>
    private static int languenow = 0;//当前语言类型
    /// <summary>
    /// The order here defines the language index used everywhere. Every per-language key array
    /// below lists its entries in this same order, and Packnum and Guannum map indices 0, 1, 2, 7,
    /// 8 and 9 to their own numbers.
    /// </summary>
    public static string[] languestr = new string[] {"English","German","French","Italy","Spain","Holland","Denmark","Portuguesa","Polish","Svenska"};

    public static event DelSendMsg FbbtnEvent;
    public static event DelSendMsg FbbtnEventJD;

    /// <summary>
    /// Fires FbbtnEvent first, then FbbtnEventJD; each one is checked separately, so either may be
    /// empty without affecting the other.
    /// </summary>
    public static void fbbtnPosition() {
        if (FbbtnEvent != null)
        {
            FbbtnEvent();
        }

        if (FbbtnEventJD != null)
        {
            FbbtnEventJD();
        }
    } 
    public static event DelSendMsg ButtonMoveEvent;

    public static void btMove()
    {
        if (ButtonMoveEvent != null)
        {
            ButtonMoveEvent();
        }
    }

    private static GameObject _zhepanl;
    /// <summary>
    /// These are plain delegate fields, not events. Assigning with = from outside replaces every
    /// subscriber, and code outside this class may invoke them directly.
    /// </summary>
    public static ActiveSet zhepanlEvent;
    public static ActiveSet scjbChangeEvent;
    public static ActiveSet huakuangYdEvent;

    /// <summary>
    /// Shows or hides the panel returned by the zhepanl property, then notifies zhepanlEvent
    /// subscribers with the same flag. The first call may trigger the Canvas lookup.
    /// </summary>
    public static void zhepanlset(bool flag)
    {
        zhepanl.SetActive(flag);
        if (zhepanlEvent != null)
        {
            zhepanlEvent(flag);
        }
    }

    public static void scjbSetposition(bool flag)
    {
        if (scjbChangeEvent != null)
        {
            scjbChangeEvent(flag);
        }
    }

    /// <summary>
    /// Always passes true; this class has no call that raises huakuangYdEvent with false.
    /// </summary>
    public static void huakuangYd()
    {
        if (huakuangYdEvent != null)
        {
            huakuangYdEvent(true);
        }
    }

    /// <summary>
    /// Lazily finds the child named zhepanl under the scene object named Canvas and caches it.
    /// Unity's == treats a destroyed object as null, so after a scene change the reference is
    /// looked up again. If no Canvas exists, go is null and go.transform throws. If the child is
    /// missing, Find returns null and .gameObject throws.
    /// </summary>
    public static GameObject zhepanl
    {
        get
        {
            if (null == _zhepanl)
            {
                GameObject go = GameObject.Find("Canvas");
                _zhepanl = go.transform.Find("zhepanl").gameObject;
            }
            return _zhepanl;
        }
        set
        {
            // Lets other code inject a panel so the Canvas lookup is skipped until that object is
            // destroyed.
            _zhepanl = value;
        }
    }

    private static string _scen;
    public static string scen
    {
        get
        {
            return _scen;
        }
        set
        {
            _scen = value;
        }
    }

    /// <summary>
    /// Shared by the languageNow setter and loginGx, so subscribers refresh both after a language
    /// switch and after a login update.
    /// </summary>
    public static event DelSendMsg changeEvent;
    /// <summary>
    /// Sets NewCelue.fbFlag and refreshes task data before raising changeEvent, so listeners read
    /// the refreshed state.
    /// </summary>
    public static void loginGx()
    {
        NewCelue.fbFlag = true;
        taskInformation.instance.ReFreshForFB();
        if (changeEvent != null)
        {
            changeEvent();
        }
    }

    public static event DelSendMsg bonusCollectEvent;
    public static void BonusCollected()
    {
        if (bonusCollectEvent != null)
        {
            bonusCollectEvent();
        }
    }

    /// <summary>
    /// Name of the current language, read straight from languenow; Email puts it in the support
    /// report.
    /// </summary>
    public static string Getlanguage
    {
        get
        {
            return languestr[languenow];
        }
    }

    public static int Pack;

    /// <summary>
    /// Key strings used by other code. Several values differ from their field names (COINSPURCHASE
    /// is "coins_puchase", BUYID is "hsales", FREENUM is "jilibofangnum"), so trace stored data by
    /// the string value.
    /// </summary>
    public const string HAVEDICYD = "havedicyd";
    public const string HUACIYD = "huaciyd";
    public const string FROGYD = "4_3frogyd";
    public const string MULHINTYD = "mulhintYD";
    public const string HINTYD = "hintyd";
    public const string MULHINTLV = "mulhintLV";
    public const string PURCHASE_NUM = "purchase_num";
    public const string WORDBUY = "en_wordbuy";
    public const string DRDATA = "drdata";
    public const string COINSTAY = "coinstay";
    public const string COINGIVEN = "coins_given";
    public const string COINSPURCHASE = "coins_puchase";
    public const string ACTIVEDAY = "activeday";
    public const string ACTIVETIME = "activetime";
    public const string ACTIVETIMEYESDAY = "activetimeyesday";
    public const string CONTRY = "Contry";
    public const string FREENUM = "jilibofangnum";
    public const string LANGUAGE = "language";
    public const string TOTALCOIN = "Totalcoin";
    public const string SOUND = "Sound";
    public const string MUSIC = "Music";
    public const string THEMETYPE = "Themetype";
    public const string LBANBEN = "lbanben";
    public const string GIFTDAY = "giftday";
    public const string BUYID = "hsales";
    public const string TODAYSPECIALID = "TodayspecialId";

    /// <summary>
    /// English is derived from the stored highest level; every other language returns a fixed
    /// number. Indices 3-6 have no branch and fall through to the default 31, the same as index 7.
    /// </summary>
    public static int Packnum
    {
        get
        {
            if (languageNow == 0)
            {
                // GetInt returns 0 when the key was never written, which feeds the formula below
                // unless the 5.9 key exists.
                int MaxLevel = PlayerPrefs.GetInt(ShareClass.MaxEnglishLevels);
                // This literal equals NewMaxEnglishLevels. When it is present, its value replaces
                // the older one rather than being compared with it.
                if (PlayerPrefs.HasKey("NewMaxEnglishLevels_5_9"))
                {
                    MaxLevel = PlayerPrefs.GetInt("NewMaxEnglishLevels_5_9");
                }
                // The cap applies to whichever key was read, so stored values above 2915 count as
                // 2915.
                if (MaxLevel > MaxEnglishLevel)
                {
                    MaxLevel = MaxEnglishLevel;
                }
                // Integer division truncates toward zero. 2915 gives 74 + 1000 / 40 = 99, 1954
                // gives 74 + 39 / 40 = 74, and 1955 gives 75. A missing value (0) gives 74 +
                // (-1915 / 40) = 74 - 47 = 27.
                return 74 + (MaxLevel - 1915) / 40;

            }
            else if (languageNow == 1)
            {

                return 64;
            }
            else if (languageNow == 2)
            {
                
                return 39;
            }
            else if (languageNow == 7)
            {
                return 31;
            }
            else if (languageNow == 8)
            {
                return 44;
            }
            else if (languageNow == 9)
            {
                return 46;
            }
            return 31;
        }
    }

    /// <summary>
    /// English uses the same key priority as Packnum, but the cap applies only to the 5.9 key. The
    /// MaxEnglishLevels value is returned as stored, and is 0 when never written. Indices 3-6 share
    /// the default 485 with index 7.
    /// </summary>
    public static int Guannum
    {
        get
        {
            if (languageNow == 0)
            {
                if(PlayerPrefs.HasKey("NewMaxEnglishLevels_5_9"))
                {
                    int MaxLevel = PlayerPrefs.GetInt("NewMaxEnglishLevels_5_9");
                    if (MaxLevel > MaxEnglishLevel)
                    {
                        
                        MaxLevel = MaxEnglishLevel;
                    }
                    return MaxLevel;
                }
                return PlayerPrefs.GetInt(ShareClass.MaxEnglishLevels);
            }
            else if (languageNow == 1)
            {

                return 1475;
            }
            else if (languageNow == 2)
            {
                
                return 725;
            }
            else if (languageNow == 7)
            {
                return 485;
            }
            else if (languageNow == 8)
            {
                return 875;
            }
            else if (languageNow == 9)
            {
                return 935;
            }

            return 485;
        }
    }

    public static List<int> Maxletter = new List<int>();

    /// <summary>
    /// These are static strings, not const, so they can be reassigned at runtime; EWKEY returns
    /// DAILYBONUSW while isDayGame is true.
    /// </summary>
    public static string DAILYLEVEL = "Englishdailylevel";
    public static string DAILYFINISHW = "EnglishDailyFinishw";
    public static string DAILYBONUSW = "EnglishBonusW";
    public static string DAILYDATELEVEL = "dailydatelevel";
    public static string DAILYDATE = "dailydate";
    public static string DAILYBTNCLICK = "dailybtnclick";
    public static string DAILYHELP = "dailyhelp4_7";
    public static string DAILYHINT = "dailyhint";
    public static string DAILYCHALLENGE50 = "dailychallenge50_4_7";

    /// <summary>
    /// One key per language in languestr order. FINISHNUM picks the entry for languageNow, so
    /// values stored under it stay separate per language. Email adds 1 to the value stored under it
    /// to report the level.
    /// </summary>
    public static string[] FinishnumArr=new string[]{"finishnum","Germanfinishnum","Frenchfinishnum","Italyfinishnum","Spainfinishnum",
        "Hollandfinishnum","Denmarkfinishnum","Portuguesafinishnum","Polishfinishnum","Svenskafinishnum"};

    public static string FINISHNUM
    {
        get
        {
            return FinishnumArr[languageNow];
        }
    }

	/// <summary>
	/// Same pattern as FinishnumArr. Note that the English and French entries use a lowercase "now"
	/// while the others use "Now", so copy the exact strings when adding a language.
	/// </summary>
	public static string[] NowlArr=new string[]{"nowL","GermanNowL","FrenchnowL","ItalyNowL","SpainNowL","HollandNowL","DenmarkNowL",
        "PortuguesaNowL","PolishNowL","SvenskaNowL"};
	public static string NOWL
    {
        get
        {
            return NowlArr[languageNow];
        }
    }

	/// <summary>
	/// Unlike its neighbours, this array has no property that picks by languageNow; callers index
	/// it themselves.
	/// </summary>
	public static string[] RateLArr=new string[]{"RateL","GermanRateL","FrenchRateL","ItalyRateL","SpainRateL","HollandRateL","DenmarkRateL",
        "PortuguesaRateL","PolishRateL","SvenskaRateL"};
	
	public static string[] FinishWarr=new string[]{"FinishWord","GermanFinishWord","FrenchFinishWord","ItalyFinishWord","SpainFinishWord","HollandFinishWord","DenmarkFinishWord",
        "PortuguesaFinishWord","PolishFinishWord","SvenskaFinishWord"};
	public static string FINISHWORD
    {
        get
        {
            return FinishWarr[languageNow];
        }
    }

    public static string[] EwkeyArr = new string[] {"Ewkey","GermanEwkey","FrenchEwkey","ItalyEwkey","SpainEwkey","HollandEwkey","DenmarkEwkey",
        "PortuguesaEwkey","PolishEwkey","SvenskaEwkey" };
    /// <summary>
    /// While isDayGame is set, every language maps to the single DAILYBONUSW key; otherwise the
    /// per-language entry is used. isDayGame is a separate field from DailyGame and is not updated
    /// by the DailyGame setter.
    /// </summary>
    public static string EWKEY {
        get {
            if (isDayGame)
            {
                return DAILYBONUSW;
            }
            return EwkeyArr[languageNow];
        }
    }

    /// <summary>
    /// Private to this class and reached only through SPELEVEL.
    /// </summary>
    private static string[] SpeLevelArr = new string[] {"spelevel","Germanspelevel","Frenchspelevel","Italyspelevel","Spainspelevel","Hollandspelevel","Denmarkspelevel",
        "Portuguesaspelevel","Polishspelevel","Svenskaspelevel" };
    public static string SPELEVEL {
        get { return SpeLevelArr[languageNow];}
    }

    public static string[] AdsLArr = new string[] {"adsL","GermanadsL","FrenchadsL","ItalyadsL","SpainadsL","HollandadsL","DenmarkadsL",
        "PortuguesaadsL","PolishadsL","SvenskaadsL" };
   

	/// <summary>
	/// Entries spell "Bouns", and the Dutch entry uses the prefix "Hollan" rather than "Holland".
	/// Values are found by these exact strings, so keep them as they are when extending the array.
	/// </summary>
	public static string[] BonusCollectedArr = new string[] {"BounsCollectedNum","GermanBounsCollectedNum","FrenchBounsCollectedNum","ItalyBounsCollectedNum","SpainBounsCollectedNum","HollanBounsCollectedNum","DenmarkBounsCollectedNum",
        "PortuguesaBounsCollectedNum","PolishBounsCollectedNum","SvenskaBounsCollectedNum" };
	public static string COLLECTEDBONUS
    {
        get
        {
            return BonusCollectedArr[languageNow];
        }
    }
	public static string[] BonusRewardStage = new string[] {"BounsRewardStage","GermanBounsRewardStage","FrenchBounsRewardStage","ItalyBounsRewardStage","SpainBounsRewardStage","HollanBounsRewardStage","DenmarkBounsRewardStage",
        "PortuguesaBounsRewardStage","PolishBounsRewardStage","SvenskaBounsRewardStage" };
	public static string BONUSREWARDSTAGE
    {
        get
        {
            return BonusRewardStage[languageNow];
        }
    }

    /// <summary>
    /// Follows the BonusCollectedArr spelling for the Dutch entry ("Hollan"), not the "Holland"
    /// used by the earlier arrays.
    /// </summary>
    public static string[] ReachMaxTree=new string[] 
        {
            "EnglishReachMaxTree",
            "GermanReachMaxTree",
            "FrenchReachMaxTree",
            "ItalyReachMaxTree",
            "SpainReachMaxTree",
            "HollanReachMaxTree",
            "DenmarkReachMaxTree",
            "PortuguesaReachMaxTree",
            "PolishReachMaxTree",
            "SvenskaReachMaxTree"
        };

    public static string REACHMAXTREE
    {
        get{
            return ReachMaxTree[languageNow];
        }
    }

    private static int _Theme = 0;
    /// <summary>
    /// Choosing ThemeType.normal clears DailyGame before the new theme is stored, so
    /// dailyStateEvent subscribers still read the previous Theme. Other theme values leave
    /// DailyGame as it is.
    /// </summary>
    public static int Theme {
        get { return _Theme;}
        set {
            if (value == ThemeType.normal) {
                DailyGame = false;
            }
            _Theme = value; }
    }

    private static bool _dailyGame = false;
    public static bool isDayGame = false;
    public static event DelSendMsg dailyStateEvent;
    /// <summary>
    /// Acts only on a real change, so setting the same value twice raises nothing. Turning it on
    /// calls DailySave.init() before the flag flips and before dailyStateEvent fires; turning it
    /// off skips the init.
    /// </summary>
    public static bool DailyGame
    {
        get
        {
            return _dailyGame;
        }
        set
        {
            if (_dailyGame != value)
            {
                if (value) {
                    DailySave.init();
                }
                _dailyGame = value;
                if (dailyStateEvent != null) {
                    dailyStateEvent();
                }
            }
            
        }
    }

    public static bool usefadeShowInStartSecne = false;
    public static bool usefadeShowWhenChangeTheme = false;
    public static bool jiliRewardIsJieshi = false;
    /// <summary>
    /// Starts empty rather than null, so readers can test its length without a null check.
    /// </summary>
    public static string needJieShiWord = string.Empty;
    public static List<int> needJieShiWordAlist = new List<int>();
    public static bool isDoubleBonus = false;
    public static int DoubleBonusCoins = 0;
    public static Transform coinTrans = null;
    //combo 记录值和计数
    public static int PlayCombo = 0;
    public static bool isComboing = false;
    public static int wordsWhenNoCombo = 0;

    //评价
    public static void rate()
    {
        // Records the rating under the "rted" key and sets AD.ad.pauseType to 1 before the
        // platform check, so both happen even where no store page opens.
        PlaySound.Psound.playsound(0);
        PlayerPrefs.SetInt("rted", 1);
        AD.ad.pauseType = 1; 
        if (IfNotAndroid())
            return;
        // Opens the store app through its market: scheme when that package is installed; otherwise
        // it opens the same app id on the web store page.
        if (AndroidUtils.IsPackageInstalled("com.android.vending"))
            Application.OpenURL("market://details?id=" + NewCelue.single.GetAppid());
        else
            Application.OpenURL("http://play.google.com/store/apps/details?id=" + NewCelue.single.GetAppid());
    }
    /// <summary>
    /// Follows the same sound and pauseType steps as rate; only on Android does it go on to open
    /// the policy page.
    /// </summary>
    public static void Policy()
    {
        PlaySound.Psound.playsound(0);
        AD.ad.pauseType = 1; 
        if (IfNotAndroid())
            return;
        Application.OpenURL("http://studio.example/privacy.html");
    }
    //邮箱
    public static void Email()
    {
        AD.ad.pauseType = 1; 
        PlaySound.Psound.playsound(0);
        // A pending guan above 0 takes priority over the saved finish count. With guan = -1 and 12
        // stored under FINISHNUM the report says 13; with guan = 40 it says 41.
        int level;
        if (guan > 0)
            level = guan + 1;
        else
            level = PlayerPrefs.GetInt(FINISHNUM) + 1;
        string fbid = PlayerPrefs.GetString(FACEBOOK_ID);
        string language = Getlanguage;
        // Written as width, the letter X, then height, for example 1080X1920.
        string screenSize = UnityEngine.Screen.width + "X" + UnityEngine.Screen.height;
        string andVersion = SystemInfo.operatingSystem;
        string modelName = SystemInfo.deviceModel;
        string appVersion = Application.version;
        string appendstr = string.Empty;
        // Ten blank lines push the diagnostic block below the space where the user types.
        for (int i = 0; i < 10; i++)
            appendstr += System.Environment.NewLine;
        // The localized ContactContent text comes first, followed by one line each for the login
        // id, OS, model, screen size, level language, level and app version.
        appendstr+=string.Format(LanguageService.Instance.GetStringByKey("ContactContent", string.Empty)+
            System.Environment.NewLine + 
            "FBID:"+fbid + System.Environment.NewLine +
            "Android Version:" + andVersion + System.Environment.NewLine +
            "Model:" + modelName + System.Environment.NewLine + 
            "Screen:" + screenSize + System.Environment.NewLine + 
            "Level Language:"+language + System.Environment.NewLine + 
            "Level:" + level + System.Environment.NewLine + 
            "App Version:" + appVersion
            ); 
        AndroidShare.SendEmail(new string[] { "support@help.example" }, "Game Support",
             appendstr, true, "Send mail...");
    }

    /// <summary>
    /// Returns true on every platform other than Android; rate and Policy return early when it
    /// does.
    /// </summary>
    public static bool IfNotAndroid()
    {
        bool notAndroidFlag = Application.platform != RuntimePlatform.Android;
        if (notAndroidFlag)
            return true;
        return false;
    }
    //分享图片
    public static void ShareImage(string path, string title, string text)
    {
        Debug.Log(LanguageService.Instance.GetStringByKey("Help", string.Empty));
        AD.ad.pauseType = 1; 
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "image/*");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TITLE"), title);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), text);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), LanguageService.Instance.GetStringByKey("Help", string.Empty) + "!");
        // Without this flag, the receiving app could not open the content URI it is handed.
        intentObject.Call<AndroidJavaObject>("addFlags", intentClass.GetStatic<int>("FLAG_GRANT_READ_URI_PERMISSION"));//加入读权限
        AndroidJavaObject imageFileJavaObject = new AndroidJavaObject("java.io.File", path);
        // When the file is missing, the method returns without showing anything and without an
        // error, after the intent has already been built.
        bool result = imageFileJavaObject.Call<bool>("exists");
        if (!result)
            return;
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject curActivityAJO = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // FileProvider turns the file path into a content URI. The authority string must match the
        // provider declared in the app manifest, or getUriForFile throws.
        AndroidJavaClass fileProviderClass = new AndroidJavaClass("android.support.v4.content.FileProvider");
        AndroidJavaObject uriObject = fileProviderClass.CallStatic<AndroidJavaObject>("getUriForFile", curActivityAJO,
            "com.crossword.bible.cookies.find.english.fileprovider", imageFileJavaObject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
        // Starts the send intent directly, without wrapping it in a chooser.
        curActivityAJO.Call("startActivity", intentObject);
    }


    //获取国家码
    public static string GetISOCountryCode()
    {
        // Reads the network country ISO from the telephony service through JNI; the
        // AndroidJavaClass calls only work on the Android runtime.
        AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityObject = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass contextClass = new AndroidJavaClass("android.content.Context");
        AndroidJavaObject serviceObject = activityObject.Call<AndroidJavaObject>("getSystemService", contextClass.GetStatic<string>("TELEPHONY_SERVICE"));
        string countryIso = serviceObject.Call<string>("getNetworkCountryIso");
        return countryIso;
    }   

    //获取语言地区
    public static string GetLanguageCountryCode()
    {
        string result;
        AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityObject = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
        // Walks from resources to configuration to locale to reach the country code, then converts
        // the returned Java string with AndroidUtils.JavaToString.
        string countryCode = AndroidUtils.JavaToString(
            activityObject.Call<AndroidJavaObject>("getResources")
            .Call<AndroidJavaObject>("getConfiguration")
            .Get<AndroidJavaObject>("locale")
            .Call<AndroidJavaObject>("getCountry"));
        // Logs the lowercased code through testEvent.Gaevent, then returns the same lowercased
        // string.
        testEvent.Gaevent("系统语言地区为:" + countryCode.ToLower());
        result = countryCode.ToLower();
        return result;
    }
    //获取系统媒体音量
    public static int GetSystemAudioVolume() 
    {
        AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityObject = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass contextClass = new AndroidJavaClass("android.content.Context");
        AndroidJavaObject serviceObject = activityObject.Call<AndroidJavaObject>("getSystemService", contextClass.GetStatic<string>("AUDIO_SERVICE"));
        int result = 0;
        // Asks the audio service for the volume of stream 3; the result is the raw volume step,
        // not a fraction of the maximum.
        result = serviceObject.Call<int>("getStreamVolume", 3);
        return result;
    }

    /// <summary>
    /// Mutable static key strings and flags shared across scenes. isQuest, isDailyGame52Vs43 and
    /// isUseLfAndLH52Vs43 start true; the other flags start false.
    /// </summary>
    public static string COUNTRY5_2VS4_3GA = "country5_2vs4_3ga";

    public static bool PurchaseFailtangchuangshowed = false;
    public static bool isQuest = true;

    public static bool isDailyGame52Vs43 = true;
    public static bool isUseLfAndLH52Vs43 = true;

    public static string USSIMANDLANGUAGE5_2 = "ussimandlanguage5_2";
    public static bool RewardLoad = false;
}
