using UnityEngine;
using System;
using System.Collections.Generic;
using Server.Data;


public class NewCelue
{
    private static string LanguageContry = string.Empty;
    public static NewCelue single;
    public ConfigClass config;
    private string contry = string.Empty;
    string[] cstr = new string[] { "US", "DE", "FR", "IT", "ES", "NL", "DK" };
    public bool ContryA;
    public bool RateA;

    private int numberGame;

    public static int adsTime = 0;
    public int specialTime;
    private int Rtype = 0;
    private int sendtype = 0;
    private Usertype Usertype;
    public static bool fbFlag;
    int leveltime = -1;
    List<int> levelads = new List<int>();
    List<int> levelFq = new List<int>();
    public string Getcontry
    {
        get
        {
            return contry;
        }
    }
    public NewCelue()
    {
        single = this;
    }
    public void init()
    {
        isContryA();
        puanduanUsertype();

        initReviewType();
        initUsertype();
        jiliV5_5Test();
        initVedio();
        chelue.teCelue();
        init5_4indiaWordsTest();
        ReadPuzzle.init();
        AD.ad.init();
        initLHAndLFPrice();
        initSpecialOfferTimeControlTest();
        initzTest_5_2VS4_3Test();
        initzTest_5_2MusicTest();
        initEnableEnglishLevels();
        readNewMaxEnglieLevel();
        init5_5jiliADIconTest();
        IsReachedV5_9MaxLevel();
    }
    public void isContryA()
    {
        if (!PlayerPrefs.HasKey("Contry"))
        {
            GetConuntry();
            contry = PlayerPrefs.GetString("Contry");
            IsTestHintPirce();
            initTestScreen();
            initTestVideo();
            HintV5_5Test();
        }
        contry = PlayerPrefs.GetString("Contry");
        testEvent.Gaevent("contry:" + contry);
        string countries = config.Strategies.Video.PayCountry.ToLower();
     
        contry = PlayerPrefs.GetString("Contry");
       
        if (contry == null || contry == string.Empty)
        {
            ContryA = false;
            RateA = false;
            return;
        }
        if (countries.IndexOf(contry) != -1)
        {
            ContryA = true;
        }
        countries = config.Strategies.Review.TypeArr[0].Country.ToLower();
        if (countries.IndexOf(contry) != -1)
        {
            RateA = true;
        }
    }
    private void puanduanUsertype()
    {
        VideoBean VB = config.Strategies.Video;
        bool openbusiness = false;
        if (PlayerPrefs.GetInt("Tosc") > VB.OpenStoreTimes)
        {
            openbusiness = true;
        }
        int bigsale = PlayerPrefs.GetInt("hsales");
        if (bigsale != 0)
        {
            chelue.usertype = true;
            return;
        }
        int sum = 0;
        for (int i = 0; i < 8; ++i)
        {
            sum = sum + PlayerPrefs.GetInt(ShareClass.FinishnumArr[i]);
        }

        if (sum > VB.LevelReach)
        {
            chelue.usertype = false;
            return;
        }

        bool userType = false;
        int number = chelue.dayanz();

        //玩家超过15天了，就不在改变玩家类型。
        if (number > 15)
        {
            userType = false;
        }
        else
        {
            if (ContryA)
            {
                userType = true;
            }
            else
            {
                userType = false;
                if (number > 4)
                {
                    if (openbusiness)
                    {
                        userType = true;
                    }
                    else
                    {
                        userType = false;
                    }
                }
            }
        }
        chelue.usertype = userType;
    }
    //新手引导是否激活
    public bool questActive()
    {
        int type = PlayerPrefs.GetInt("usertype4_0");
        if (type < config.Strategies.Quest_enable)
        {
            return true;
        }
        return false;
    }
    //获取国家
    private static void GetConuntry()
    {
        if (ShareClass.IfNotAndroid())
        {
            PlayerPrefs.SetString("Contry", "cn");
            return;
        }
        string Country = ShareClass.GetISOCountryCode();
        if (Country != null)
        {
            Country = Country.ToLower();
        }
        StasticsReporter.reportUserContry(Country);
        PlayerPrefs.SetString("Contry", Country);
        bool isTest = true;
        if (Math.Abs(PlayerPrefs.GetFloat("banben") - GameData.banbenNow) < 0.01f)
        {
            if (isTest)
            {
                int random;
                if (IsTestDailyContry())
                {
                    random = UnityEngine.Random.Range(0, 1000);
                    PlayerPrefs.SetInt("dailytype4_7", random % 2);
                    StasticsReporter.reportDailyPlayers();
                }

                random = UnityEngine.Random.Range(0, 1000);
                int type;
                if (single.IsTestWordContry())
                {
                    type = random % 3;
                    PlayerPrefs.SetInt("wordtest5_1", type);
                    StasticsReporter.reportWordPlayerTest(type);
                }

                //Money
                if (Country == "in")
                {
                    type = random % 2;
                    PlayerPrefs.SetInt("discounttype4_6", type);
                    StasticsReporter.reportHintDiscountUser();

                }

                //luckly wheel
                if (Country == "ca" || Country == "gb")
                {
                    random = UnityEngine.Random.Range(0, 1000);
                    type = random % 2;
                    PlayerPrefs.SetInt("testluckwheel4_7", type);
                    StasticsReporter.ReportTestLuckPlayers(type);
                }
            }
        }
    }
    //更新提醒次数
    public int getRemindTimes()
    {
        List<TypeitemBean> Types = config.Update.Type;
        float banben = PlayerPrefs.GetFloat("banben") * 10;
        int count = Types.Count;
        for (int i = 0; i < count; ++i)
        {
            string[] Versions = Types[i].RemindVersion.Split(',');
            for (int j = 0; j < Versions.Length; ++j)
            {
                if (Math.Abs(banben - int.Parse(Versions[j])) < 0.1f)
                {
                    return Types[i].RemindTimes;
                }
            }
        }
        PlayerPrefs.SetInt("remindversion4_0", 0);
        return 0;
    }
    //强更新提醒内容
    public string[] getUpdateContent()
    {
        string[] content = new string[3];

        PopupBean popup = config.Update.Popup;

        content[0] = popup.Title.getValue().ToUpper();
        content[1] = popup.Content.getValue();
        content[2] = popup.Button.getValue();

        return content;
    }
    public string GetAppid()
    {
        return config.Update.NewAppID;
    }
    //新手引导是否激活
    public bool frogQuest()
    {
        int type = PlayerPrefs.GetInt("usertype4_0");
        if (type > config.Strategies.UFO_Enable)
        {
            return false;
        }
        int n = PlayerPrefs.GetInt(ShareClass.FINISHNUM);

        UFOItemBean Ufos = config.Strategies.UFO_Levels.EN;
        string[] UFOnumber = Ufos.SingleLevels.Split(',');
        int fnumber = int.Parse(UFOnumber[0]);
        if (fnumber > n)
        {
            return false;
        }
        return true;
    }
    //ufo激活
    public bool FrogActive()
    {
        int type = PlayerPrefs.GetInt("usertype4_0");
        if (type > config.Strategies.UFO_Enable)
        {
            return false;
        }
        if (ShareClass.guan < PlayerPrefs.GetInt(ShareClass.FINISHNUM))
        {
            return false;
        }
        UFOItemBean Ufos = config.Strategies.UFO_Levels.Other;
        if (ShareClass.languageNow == 0)
        {
            Ufos = config.Strategies.UFO_Levels.EN;
        }
        string[] UFOnumber = Ufos.SingleLevels.Split(',');
        int number = ShareClass.guan + 1;
        string levelText = number.ToString();
        for (int i = 0; i < UFOnumber.Length; ++i)
        {
            if (UFOnumber[i] == levelText)
            {
                return true;
            }
        }
        if (number < Ufos.Regular_StartLevel)
        {
            return false;
        }
        return ((number - Ufos.Regular_StartLevel) % Ufos.Regular_LevelIntervel == 0);
    }
    //ufo硬币数量
    public int UfoCoin()
    {
        return Usertype.UFO_Coins;
    }
    //ad wheel激活
    public bool MulActive()
    {
        int type = PlayerPrefs.GetInt("usertype4_0");
        if (type > config.Strategies.LetterHints_enable)
        {
            return false;
        }
        if (ShareClass.guan < 30)
        {
            return false;
        }
        if (ShareClass.guan == PlayerPrefs.GetInt("mulhintLV"))
        {
            return false;
        }
        return true;
    }
    //fb是否激活
    public bool fbactive()
    {
        int type = PlayerPrefs.GetInt("usertype4_0");
        if (type < config.Strategies.Facebook_enable)
        {
            return true;
        }
        return false;
    }
    //Askfriend是否激活
    public bool Askactive()
    {
        int type = PlayerPrefs.GetInt("usertype4_0");
        if (type < config.Strategies.AskFriends_enable)
        {
            return true;
        }
        return false;
    }
    //获取AskfriendContent
    public string getAskFrendcontent()
    {
        return config.Strategies.AskFriends_words.getValue() + "https://invite.example/app";
    }
    public string getAskFrendImcontent()
    {
        string content = config.Strategies.AskFriends_words.getValue();
        int iindex = content.IndexOf(" #");
        content = content.Substring(0, iindex);
        return content;
    }

    //服务器发送广告模式
    public bool isRemoveAds()
    {
        ShareClass.Radtype = 0;
        if (PlayerPrefs.GetInt("hsales") != 0)
        {
            return false;
        }
        RemoveADSBean SR = config.Strategies.RemoveADS;
        int AdDayshow = PlayerPrefs.GetInt("removePopTimes");
        if (AdDayshow > SR.PopupTimes)
        {
            return false;
        }
        RemoveAdsitemBean AdClass = SR.Nomal;
        string[] date = SR.TestDate.Split('-');
        if (SR.TestCountry.ToLower() != "x")
        {
            if (DateTime.Now.Date >= Convert.ToDateTime(date[0]))
            {
                if (DateTime.Now.Date <= Convert.ToDateTime(date[1]))
                {
                    AdClass = SR.Test;
                }
            }
        }
        int lastday = PlayerPrefs.GetInt(ShareClass.AdsLArr[ShareClass.languageNow]);
        if (ShareClass.guan > lastday)
        {
            string[] levels = AdClass.Level.Split(',');
            int count = levels.Length;
            for (int l = 0; l < count; ++l)
            {
                int value = int.Parse(levels[l]);
                if (ShareClass.guan == value - 1)
                {
                    PlayerPrefs.SetInt(ShareClass.AdsLArr[ShareClass.languageNow], ShareClass.guan);
                    ShareClass.adday_level = ShareClass.guan;
                    StasticsReporter.reportRemoveAds();
                    return true;
                }
            }
        }

        int lastaday = PlayerPrefs.GetInt("RemAdsDay");
        int day = chelue.dayanz();

        if (day == AdDayshow)
        {
            return false;
        }
        numberGame++;
        if (numberGame != AdClass.DayLevel)
        {
            return false;
        }
        string[] days = AdClass.Day.Split(',');
        int dayitem = days.Length;
        for (int d = 0; d < dayitem; ++d)
        {
            int dayvalue = int.Parse(days[d]);
            if (dayvalue == day)
            {
                PlayerPrefs.SetInt("RemAdsDay", day);
                ShareClass.adday_level = day;
                StasticsReporter.reportRemoveAds();
                return true;
            }
        }
        return false;
    }
    //全屏广告
    public bool isplayAd()
    {
        if (PlayerPrefs.GetInt("hsales") != 0)
        {
            return false;
        }

        if (ShareClass.guan == 0)
        {
            return false;
        }

        //短期策略
        if (getRtype() != -1)
        {
            return false;
        }

        int type = TestADType();

        if (type == 2)
        {
            FullScreenADSBean FSB = config.Strategies.FullScreenADS;

            if (FSB.TestCountry != "X")
            {
                string testCountry = FSB.TestCountry.ToLower();
                contry = PlayerPrefs.GetString("Contry");
                string[] date = FSB.TestTime.Split('-');
                if (testCountry.IndexOf(contry) != -1)
                {
                    if (DateTime.Now.Date >= Convert.ToDateTime(date[0]))
                    {
                        if (DateTime.Now.Date <= Convert.ToDateTime(date[1]))
                        {
                            return isAd(FSB.Test);
                        }
                    }
                }
            }
            if (ContryA)
            {
                return isAd(FSB.PayCountry);
            }
            else
            {
                return isAd(FSB.Other);
            }
        }
        else
        {
            return type == 1;
        }
    }
    public void initTestScreen()
    {
        if (contry == string.Empty)
        {
            return;
        }
        string showAdsCountry = config.Strategies.Test_FADStartLevel_Country.ToLower();

        if (showAdsCountry.Equals("1") || showAdsCountry.Contains(contry))
        {
            int type = UnityEngine.Random.Range(0, 10000) % 4;
            PlayerPrefs.SetInt("fulladsstarttype5_0", type);
            StasticsReporter.ReportAdsStartPlayer(type);
            return;
        }
        else
        {
            TestScreenAdsBean test = config.Strategies.Test_FullADS;
            string levelCountry = test.Country;
            if (levelCountry.Equals("1") || levelCountry.ToLower().Contains(contry))
            {
                int number = test.GA_number * 10;
                int type = UnityEngine.Random.Range(0, 10000) % test.TestType;
                number = number + type + 1;
                PlayerPrefs.SetString("fulladslevelrange5_0", test.TestLevelRange);
                PlayerPrefs.SetString("fulladslevelfrequency5_0", test.Test[type].LevelADsFrequency);
                PlayerPrefs.SetInt("fullleveltime5_0", test.Test[type].TimeInterval);
                PlayerPrefs.SetInt("fulladsnumber5_0", number);
                StasticsReporter.ReportLevelAdsPlayer(number);
            }
        }

        Test55ScreenAdsBean test55 = config.Strategies.Test_55_FullADS;
        string test55Country = test55.Country;
        if (test55Country.Equals("1") || test55Country.ToLower().Contains(contry))
        {
            int number = test55.GA_number * 10;
            int index = UnityEngine.Random.Range(0, 10000) % test55.Type.Count;
            if (index > test55.Type.Count - 1)
            {
                index = test55.Type.Count - 1;
            }


            PlayerPrefs.SetString("fulladslevelrange5_0", test55.TestLevelRange);
            PlayerPrefs.SetString("fulladslevelfrequency5_0", test55.Type[index].LevelADsFrequency);
            PlayerPrefs.SetInt("fullleveltime5_0", test55.Type[index].TimeInterval);
            PlayerPrefs.SetInt("fulladsnumber5_0", number);

            PlayerPrefs.SetInt("fullads5_5ga_number", test55.GA_number);
            PlayerPrefs.SetInt("fullads5_5typenumber", index + 1);
            StasticsReporter.ReportV55FullADSPlayer();
        }
    }

    private int TestADType()
    {
        int iType = 2;
        /*如果存在激励策略进入激励策略*/
        if (PlayerPrefs.HasKey("fulladsstarttype5_0"))
        {
            return adsForStart();
        }
        /*如果存在关卡策略进入关卡策略*/
        if (PlayerPrefs.HasKey("fulladsnumber5_0"))
        {
            return adsForLevel();
        }

        return iType;
    }

    private int adsForStart()
    {
        int iType = 0;
        int atype = PlayerPrefs.GetInt("fulladsstarttype5_0");

        if (ShareClass.guan > 34)
        {
            iType = 1;
        }
        else if (ShareClass.guan < 10)
        {
            iType = 0;
        }
        else if (atype == 0)
        {
            iType = (ShareClass.guan - 10) % 2 == 0 ? 1 : 0;
        }
        else if (atype == 1)
        {
            iType = (ShareClass.guan - 10) % 3 == 0 ? 1 : 0;
        }
        else if (ShareClass.guan < 20)
        {
            iType = 0;
        }
        else if (atype == 2)
        {
            iType = (ShareClass.guan - 20) % 2 == 0 ? 1 : 0;
        }
        else
        {
            iType = (ShareClass.guan - 20) % 3 == 0 ? 1 : 0;
        }
        return iType;
    }

    private int adsForLevel()
    {
        int iType = 0;
        if (leveltime == -1)
        {
            initAdsForlevel();
        }
        int interval = ScreenAdsinterval();

        if (ShareClass.guan > levelads[levelads.Count - 1])
        {
            iType = 1;
        }
        if (ShareClass.guan < levelads[0])
        {
            iType = 0;
        }
        else
        {
            for (int i = 0; i < levelads.Count; i++)
            {
                if (ShareClass.guan < levelads[i])
                {
                    if (levelFq.Count < i)
                    {
                        iType = 1;
                    }
                    else
                    {
                        int fq = levelFq[i - 1];
                        if (fq == 0)
                        {
                            iType = 0;
                        }
                        else if ((ShareClass.guan - levelads[i - 1]) % fq == 0 && interval > 0)
                        {
                            iType = 1;
                        }
                    }
                    break;
                }
            }
        }
        return iType;
    }
    public int ScreenAdsinterval()
    {
        if (!PlayerPrefs.HasKey("fullleveltime5_0"))
        {
            return 10;
        }
        if (leveltime == -1)
        {
            initAdsForlevel();
        }
        int interval = (int)Time.realtimeSinceStartup - adsTime - leveltime;
        testEvent.Gaevent(string.Format("{0}s:{1}", leveltime, interval));
        return interval;
    }
    private void initAdsForlevel()
    {
        leveltime = PlayerPrefs.GetInt("fullleveltime5_0");
        string str = PlayerPrefs.GetString("fulladslevelrange5_0");
        string[] sub_str = str.Split(',');
        levelads.Clear();
        for (int i = 0; i < sub_str.Length; i++)
        {
            levelads.Add(int.Parse(sub_str[i]) - 1);
        }
        str = PlayerPrefs.GetString("fulladslevelfrequency5_0");
        sub_str = str.Split(',');
        levelFq.Clear();
        for (int i = 0; i < sub_str.Length; i++)
        {
            levelFq.Add(int.Parse(sub_str[i]));
        }
    }
    private bool isAd(List<FullScreenItem> item)
    {
        for (int i = 0; i < item.Count; ++i)
        {
            int lel = item[i].LevelRange;
            if (ShareClass.guan < lel)
            {//如果大于 小于下一档说明已经满足，不满足就进入下一档

                if (item[i].Show_PerLevel == 0)
                {
                    return false;
                }
                if (ShareClass.guan % item[i].Show_PerLevel == 0)
                {
                    return true;
                }
                return false;
            }
        }
        return false;
    }
    //显示bw特殊时奖励
    public int[] bwcoin(int length)
    {
        int[] coinA = new int[2];
        BonusWordBean BB = config.Strategies.BonusWord;
        if (BB.TestBWCountry.ToLower() != "x")
        {
            string testBWCountry = BB.TestBWCountry.ToLower();
            string[] date = BB.TestBWTime.Split('-');
            if (testBWCountry.IndexOf(contry) != -1)
            {
                if (DateTime.Now.Date >= Convert.ToDateTime(date[0]))
                {
                    if (DateTime.Now.Date <= Convert.ToDateTime(date[1]))
                    {
                        coinA[0] = BB.TestBWCoins_Show;
                        coinA[1] = BB.TestBW2_7[length - 2];
                        return coinA;
                    }
                }
            }
        }

        if (ShareClass.languageNow == 0)
        {

            coinA[0] = BB.BWCoins_EN_Show;
            if (length < 3)
            {
                coinA[1] = 0;
            }
            else
            {
                coinA[1] = BB.EnglishBW3_7[length - 3];
            }

            return coinA;
        }
        coinA[0] = BB.BWCoins_OtherL_Show;
        if (length < 5)
        {
            coinA[1] = BB.OtherLBW2_3_4;
        }
        else
        {
            coinA[1] = BB.OtherLBW5_6_7;
        }
        return coinA;
    }
    //关于激励视频内容
    private void initVedio()
    {
        if (PlayerPrefs.HasKey("videonumber5_0"))
        {
            chelue.freetime = PlayerPrefs.GetInt("videotimeinterval5_0");
            chelue.freenumb = PlayerPrefs.GetInt("videotimes5_0");
            chelue.freecoin = PlayerPrefs.GetInt("videocoins5_0");

        }
        else
        {
            VideoBean Video = config.Strategies.Video;
            List<VideoitemBean> Vmodel;
            int number = chelue.dayanz();
            if (chelue.usertype)
            {
                chelue.freecoin = Video.Paycoin;
                if (PlayerPrefs.HasKey("jili5_5coins"))
                {
                    chelue.freecoin = PlayerPrefs.GetInt("jili5_5coins");
                }
                Vmodel = Video.Pay;
            }
            else
            {
                chelue.freecoin = Video.NoPaycoin;
                Vmodel = Video.NoPay;

            }
            int Velength = Vmodel.Count;
            for (int i = 0; i < Velength; ++i)
            {
                if (Vmodel[i].Days > number)
                {
                    chelue.freetime = Vmodel[i].Time_Interval;
                    chelue.freenumb = Vmodel[i].Times;
                    break;
                }
            }
        }
    }
    private void initTestVideo()
    {
        if (contry == string.Empty)
        {
            return;
        }

        string showvideoCountry = config.Strategies.Test_Video.Country.ToLower();

        if (showvideoCountry.Equals("1") || showvideoCountry.Contains(contry))
        {
            TestVideoBean TV = config.Strategies.Test_Video;

            int number = TV.GA_number * 10;
            int type = UnityEngine.Random.Range(0, 10000) % TV.TestType;
            PlayerPrefs.SetInt("videotimeinterval5_0", TV.Type[type].TimeInterval);
            PlayerPrefs.SetInt("videocoins5_0", TV.Type[type].Coins);
            PlayerPrefs.SetInt("videotimes5_0", TV.Type[type].Times);
            number = number + type + 1;
            PlayerPrefs.SetInt("videonumber5_0", number);
            StasticsReporter.ReportVideotestPlayer(number);
        }
    }

    public int ToSpecialCoin
    {
        get
        {
            if (PlayerPrefs.GetInt("hsales") == 0)
            {
                specialTime = 1500;
                return 200;
            }
            else
            {
                specialTime = 1200;
                return 500;
            }
        }
    }
    public static void IsbigR()
    {
        int rsale = PlayerPrefs.GetInt("hsales");
        if (rsale > 0)
        {
            int numb = PlayerPrefs.GetInt("buynums4_4") + 1;
            PlayerPrefs.SetInt("buynums4_4", numb);
            if (PlayerPrefs.HasKey("buytypebig"))
            {
                return;
            }
            if (numb > 2 || (rsale >= 4 && rsale < 9) || (rsale > 12 && rsale < 16))
            {
                PlayerPrefs.SetInt("buytypebig", 1);
                StasticsReporter.reportUsebigbuyType(0);
            }
        }
    }
    public int speAdd(int n)
    {
        List<PriceItemBean> Single;
        if (PlayerPrefs.HasKey("buytypebig"))
        {
            Single = config.Strategies.Special_Offer_LargePayUser.getValue(n);
        }
        else
        {
            Single = config.Strategies.SpecialOffer.getValue(n);
        }
        int roll = UnityEngine.Random.Range(0, 10);
        int count = Single.Count;
        int probSum = 0;
        for (int i = 0; i < count; ++i)
        {
            probSum += Single[i].Prob;
            if (roll < probSum)
            {
                return i;
            }
        }
        return 0;
    }
    public int getSpewCoin()
    {
        SpecialWordBean SWB = config.Strategies.SpecialWord;

        string testSpWCountry = SWB.TestCountry.ToLower();
        if (testSpWCountry != "x")
        {
            string[] date = SWB.TestTime.Split('-');
            if (testSpWCountry.IndexOf(contry) != -1)
            {
                if (DateTime.Now.Date >= Convert.ToDateTime(date[0]))
                {
                    if (DateTime.Now.Date <= Convert.ToDateTime(date[1]))
                    {
                        return getspewc(SWB.Test);
                    }
                }
            }
        }
        return getspewc(SWB.Set);
    }
    int getspewc(List<SpecialWorditemBean> arr)
    {
        int count = arr.Count;
        for (int i = 0; i < count; ++i)
        {
            if (ShareClass.guan < arr[i].Level)
            {
                return arr[i].Coins;
            }
        }
        return 2;
    }

    /// <summary>
    /// 获取评论的短期策略
    /// </summary>
    private void initReviewType()
    {
        ReviewBean Rstatic = config.Strategies.Review;
        string testCountry = Rstatic.TypeArr[0].Country.ToLower();
        if (testCountry.IndexOf(contry) != -1)
        {
            Rtype = 0;
        }
        else
        {
            if (ContryA)
            {
                Rtype = 1;
            }
            else
            {
                Rtype = 2;
            }
        }
    }
    /// <summary>
    /// 判断是不是满足弹出评论时机
    /// </summary>
    /// <returns></returns>
    public int getRtype()
    {
        //此策略是否执行成功
        if (PlayerPrefs.HasKey("rted"))
        {
            return -1;
        }
        int lv = ShareClass.guan + 1;

        ReviewItemBean Rstatic = config.Strategies.Review.TypeArr[Rtype];
        string[] Levels = Rstatic.Level.Split(',');

        int count = Levels.Length;
        for (int i = 0; i < count; ++i)
        {
            if (lv.ToString() == Levels[i])
            {
                if (ShareClass.guan <= PlayerPrefs.GetInt(ShareClass.RateLArr[ShareClass.languageNow]))
                {
                    return -1;
                }
                string[] type = Rstatic.Type.Split(',');
                return int.Parse(type[i]);
            }
        }
        return -1;
    }
    //获取评论类型
    public string getRcontent(int n)
    {
        if (ShareClass.languageNow == 0)
        {
            return config.Strategies.Review.Content[n];
        }
        return Language.LanguageService.Instance.GetStringByKey("Ratetext" + n, string.Empty);
    }
    //通知策略
    public static int giftday = 7;
    public void sentNotice()
    {
        if (config == null)
        {
            return;
        }
        int s = 72000 - DateTime.Now.Hour * 60 * 60 - DateTime.Now.Minute * 60 - DateTime.Now.Second;

        int hour = s / 3600;
        s %= 3600;
        int mins = s / 60;
        int secds = s %= 60;

        NotificationBean NI = config.Strategies.Notification;
        string[] barDays = NI.BarDays.Split(',');
        int count = barDays.Length;
        for (int b = 0; b < count; ++b)
        {
            int day = int.Parse(barDays[b]);
            System.TimeSpan tt = new System.TimeSpan(hour + day * 24, mins, secds);
            tuisong.notice(day, tt, getNoticeContent(day));
        }
        if (ShareClass.IfNotAndroid())
        {
            return;
        }
        string[] bannerDays = NI.BannerDays.Split(',');
        count = bannerDays.Length;
        for (int l = 0; l < count; ++l)
        {
            int day = int.Parse(bannerDays[l]);
            System.TimeSpan tt = new System.TimeSpan(hour + day * 24, mins, secds);

            string content = getNoticeContent(day);
            tuisong.send(day, sendtype, content, tt);
        }
    }
    //获取后几天通知内容和日期
    string getNoticeContent(int day)
    {
        List<NotificationItemBean> contents = config.Strategies.Notification.Content;
        int count = contents.Count;
        for (int i = 0; i < count; ++i)
        {
            if (intInarr(contents[i].Days, day))
            {
                string cont = contents[i].Sentence.getValue();
                sendtype = 1;
                if (i == 0)
                {
                    sendtype = 3;
                }
                if (i > 1)
                {
                    if (day < giftday)
                    {
                        giftday = day;
                    }
                }
                int it = i;
                if (it > 2)
                {
                    it = 2;
                }
                if (it == 1 && tuisong.tui_word == null)
                {
                    cont = contents[0].Sentence.getValue();
                    //3.14解决某些策略只有一条导致没有本地内容显示bug
                    if (cont.ToLower() != "x")
                    {
                        return cont;
                    }
                    it = 0;
                }

                if (cont.ToLower() == "x")
                {
                    cont = Language.LanguageService.Instance.GetStringByKey("tuisong" + it, string.Empty);
                }
                if (it == 1)
                {
                    cont = string.Format(cont, tuisong.tui_word);
                }
                return cont;
            }
        }
        return string.Empty;
    }
    //判断day是否在arr中
    bool intInarr(string arr, int day)
    {
        string[] tr = arr.Split(',');
        int count = tr.Length;
        for (int i = 0; i < count; ++i)
        {
            if (day == int.Parse(tr[i]))
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 玩家类型
    /// </summary>
    private void initUsertype()
    {
        if (chelue.usertype)
        {
            Usertype = config.Strategies.User_type.Pay_User;
        }
        else
        {
            Usertype = config.Strategies.User_type.NoPay_User;
        }
    }
    //初始发放钻石数量
    public int GetInitCoins()
    {
        return Usertype.Init_Coins;
    }

    //提示钻石数量
    public int GethintPrice()
    {
        int usertpyePrice = Usertype.Hint_Price;
        if (PlayerPrefs.HasKey("hintpirce5_0"))
        {
            usertpyePrice = PlayerPrefs.GetInt("hintpirce5_0");
        }
        if (lucktime.single != null && lucktime.single.gameObject.activeSelf == true)
        {
            return (int)(usertpyePrice * lucktime.single.hintc);
        }
        if (PlayerPrefs.HasKey("hint5_5price"))
        {
            usertpyePrice = PlayerPrefs.GetInt("hint5_5price");
        }
        return usertpyePrice;
    }
    //补充字母 
    public int GetLetterHintsCoins(int n)
    {
        if (n == 3)
        {
            return 150;
        }
        return Usertype.LetterHints_Coins4_7[n - 4];
    }
    //字母类型
    public int GetDefinition(int wordlenth)
    {
        return Usertype.Definition0_7[wordlenth];
    }

    /// <summary>
    /// 礼包钻石 
    /// </summary>
    /// <returns></returns>
    public int GetPackageReward()
    {
        int count = Usertype.Package_reward.Count;

        for (int i = 0; i < count; i++)
        {
            string[] parts = Usertype.Package_reward[i].Split(':');
            int pack = int.Parse(parts[0]);
            if (ShareClass.Pack <= pack)
            {
                string[] range = parts[1].Split('-');
                return UnityEngine.Random.Range(int.Parse(range[0]), int.Parse(range[1]));
            }
        }
        return UnityEngine.Random.Range(90, 100);
    }

    /// <summary>
    /// 转盘礼包
    /// </summary>
    /// <returns></returns>
    public int getSpinCoin()
    {
        //spin points
        int spinPoint = UnityEngine.Random.Range(0, 1000) % 10;
        int length = Usertype.Spin_Reward.Count;
        int Benchmark = 0;
        for (int i = 0; i < length; i++)
        {
            Benchmark += Usertype.Spin_Reward[i].Prob;
            if (Benchmark > spinPoint)
            {
                string coin = Usertype.Spin_Reward[i].Coins;
                string[] range = coin.Split('-');
                return UnityEngine.Random.Range(int.Parse(range[0]), int.Parse(range[1]));
            }
        }
        return UnityEngine.Random.Range(90, 120);
    }

    LuckyWheelBean luckwheel
    {
        get
        {
            return config.Strategies.LuckyWheel;
        }
    }

    //[Wheel]
    public bool LuckWheelActive()
    {
        return false;
    }

    //[WhnelinWheel Num]
    public int LuckSelect()
    {
        int count = PlayerPrefs.GetInt("luckywheeltotal");
        PlayerPrefs.SetInt("luckywheeltotal", count + 1);
        int jilv = count % luckwheel.RepeatRange;
        int len = luckwheel.Strategy.Count;
        for (int i = 0; i < len; ++i)
        {
            if (jilv < luckwheel.Strategy[i].RollTimes)
            {
                int index = luckwheel.Strategy[i].seletItem();
                return luckwheel.Probability[index].GetNum();
            }
        }

        return luckwheel.Probability[0].GetNum();
    }

    public int luckwheelCost
    {
        get
        {
            return luckwheel.Cost;
        }
    }
    SkiplevelBean skip
    {
        get
        {
            return config.Strategies.SkipLevel;
        }
    }
    public int skipCoin()
    {
        return skip.SkipLevelsCoins;
    }
    public bool SkipLevelActive(int n)
    {
        int type = PlayerPrefs.GetInt("usertype4_0");
        if (skip.SkipLevelsEnable > type && n > 4 && ShareClass.guan < ShareClass.Guannum - 1)
        {
            return true;
        }
        return false;
    }
    public List<int> skipnum(int L, int w)
    {
        List<int> times = skip.SkipLevelsTimes_Letter_Words_X;
        List<int> skipTimes = new List<int>();
        for (int i = 0; i < times.Count; ++i)
        {
            skipTimes.Add(times[i] * L * w);
        }
        return skipTimes;
    }

    public DateTime DiscountStoptime()
    {
        int dateint = config.Strategies.Test_India_HintDiscount_V4_6;
        if (dateint == 0)
        {
            dateint = 20100901;
        }

        int year = dateint / 10000;
        int mounth = (dateint % 10000) / 100;
        int day = dateint % 100;
        DateTime dt = Convert.ToDateTime(string.Format("{0}-{1:D2}-{2:D2} 23:59:59", year, mounth, day));
        return dt;
    }

    public static bool IsDailychallenge()
    {
        if (!ShareClass.isDailyGame52Vs43)//3.27 15:20适用于5.2vs4.3
        {
            ShareClass.DailyGame = false;
            return false;
        }

        if (fbFlag && !PlayerPrefs.HasKey(ShareClass.DAILYDATE))
        {
            return false;
        }


        int type = PlayerPrefs.GetInt("usertype4_0");
        if (type >= single.config.Strategies.DailyChallenge_enable)
        {
            return false;
        }

        if (ShareClass.languageNow != 0 || PlayerPrefs.GetInt(ShareClass.FINISHNUM) < 32)
        {
            ShareClass.DailyGame = false;
            return false;
        }

        if (!PlayerPrefs.HasKey(ShareClass.DAILYDATE))
        {
            PlayerPrefs.SetString(ShareClass.DAILYDATE, DateTime.Now.ToShortDateString());
            ShareClass.DailyGame = true;
            //Record
            if (!HuaKuangYd.IsOpen())
            {
                DailyOpen.Open();
            }
            return true;
        }
        else
        {
            string recordTime = PlayerPrefs.GetString(ShareClass.DAILYDATE);
            DateTime dt;
            dt = Convert.ToDateTime(recordTime);
            int res = DateTime.Compare(dt.Date, DateTime.Now.Date);
            if (res < 0)
            {
                PlayerPrefs.SetString(ShareClass.DAILYDATE, DateTime.Now.ToShortDateString());
                if (PlayerPrefs.HasKey(ShareClass.DAILYDATELEVEL) || PlayerPrefs.HasKey(ShareClass.DAILYFINISHW))
                {
                    int Level = PlayerPrefs.GetInt(ShareClass.DAILYLEVEL);
                    PlayerPrefs.SetInt(ShareClass.DAILYLEVEL, Level + 1);
                    //Report Daily Level reach
                    StasticsReporter.ReportDailyLevelReach(Level);
                }
                //Finish record
                PlayerPrefs.DeleteKey(ShareClass.DAILYDATELEVEL);
                PlayerPrefs.DeleteKey(ShareClass.DAILYFINISHW);
                PlayerPrefs.DeleteKey(ShareClass.DAILYBONUSW);
                DailySave.init();
                int data = DailySave.PreviousDay(dt.Date);
                StasticsReporter.ReportDailyChallengeComplete(data);
                PlayerPrefs.SetInt(ShareClass.DAILYBTNCLICK, 0);
            }

            ShareClass.DailyGame = true;
        }
        return false;
    }



    private void IsTestHintPirce()
    {
        if (contry == string.Empty)
        {
            return;
        }

        string HintPircecountry = config.Strategies.Test_HintPirce.Country.ToLower();

        if (HintPircecountry.Equals("1") || HintPircecountry.Contains(contry))
        {
            int numb = config.Strategies.Test_HintPirce.GA_number;
            PlayerPrefs.SetInt("hintpircenumber5_0", numb);
            int type = UnityEngine.Random.Range(0, 10000) % 3;
            int value = config.Strategies.Test_HintPirce.Price[type];
            PlayerPrefs.SetInt("hintpirce5_0", value);

            StasticsReporter.ReportHintPricePlayer(numb, value);
        }
    }
    public bool IsTestWordContry()
    {
        string testWordCountry = config.Strategies.zTest_Words_V5_1.ToLower();
        if (testWordCountry.Equals("1"))
        {
            return true;
        }
        string[] arr = testWordCountry.Split(',');

        string playerCountry = PlayerPrefs.GetString("Contry");

        for (int i = 0, len = arr.Length; i < len; i++)
        {
            if (playerCountry.Equals(arr[i]))
            {
                return true;
            }
        }
        return false;
    }
    private void CleanTestContry()
    {
        if (!IsTestWordContry())
        {
            if (PlayerPrefs.GetInt("wordtest5_1") > 0)
            {
                PlayerPrefs.DeleteKey(ShareClass.FinishWarr[0]);
                PlayerPrefs.DeleteKey(ShareClass.EwkeyArr[0]);
            }
            PlayerPrefs.DeleteKey("wordtest5_1");
        }
    }
    private void initLHAndLFPrice()
    {
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") < 5.2F)
        {
            return;
        }
        if (!PlayerPrefs.HasKey("letterhintsprice5_2") && !PlayerPrefs.HasKey("letterfrequency5_2"))
        {
            string testLHAndLF = config.Strategies.Test_Items.Country.ToLower();

            if (testLHAndLF.Equals("1") || testLHAndLF.Contains(contry))
            {
                if (!string.IsNullOrEmpty(contry))
                {
                    int type = UnityEngine.Random.Range(0, 10000) % config.Strategies.Test_Items.TestType;
                    int Number = config.Strategies.Test_Items.GA_Number;
                    List<TestItemsItemBean> TypeN = config.Strategies.Test_Items.Type;
                    PlayerPrefs.SetInt("letterhintsprice5_2", TypeN[type].LH);
                    PlayerPrefs.SetInt("letterfrequency5_2", TypeN[type].LF);
                    PlayerPrefs.SetInt("lfandlhgroup5_2", type + 1);
                    PlayerPrefs.SetInt("testitemsga_number5_2", Number);
                    StasticsReporter.ReportItemPricePlayers();

                    if (PlayerPrefs.GetInt("letterhintsprice5_2") == 0)
                    {
                        PlayerPrefs.SetInt("mulhintLV", -1);
                    }

                    if (PlayerPrefs.GetInt("letterfrequency5_2") == 0)
                    {
                        PlayerPrefs.SetInt("buykeyyd4_6", -1);
                    }
                }
            }
        }
    }
    private void initSpecialOfferTimeControlTest()
    {
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") < 5.2F)
        {
            return;
        }
        if (!PlayerPrefs.HasKey("specialoffertimecontroltype5_2"))
        {
            int Number = config.Strategies.SpecialOfferTime_Test.GA_Number;
            float type = config.Strategies.SpecialOfferTime_Test.TestType;
            List<int> Type = config.Strategies.SpecialOfferTime_Test.Type;

            string testLHAndLF = config.Strategies.SpecialOfferTime_Test.Country.ToLower();

            if (testLHAndLF.Equals("1") || testLHAndLF.Contains(contry))
            {
                if (!string.IsNullOrEmpty(contry))
                {
                    int type2 = UnityEngine.Random.Range(0, 10000) % config.Strategies.SpecialOfferTime_Test.TestType;
                    int Number2 = config.Strategies.SpecialOfferTime_Test.GA_Number;
                    List<int> Type2 = config.Strategies.SpecialOfferTime_Test.Type;
                    PlayerPrefs.SetInt("specialoffertimecontrolgroup5_2", type2 + 1);
                    PlayerPrefs.SetInt("specialoffertimega_number5_2", Number2);


                    int temp = Type2[type2] * 60;
                    PlayerPrefs.SetInt("specialoffertimecontroltype5_2", temp);

                    StasticsReporter.ReportSpecialOfferTimePlayers();

                    shangcParent.SpecialOfferTotalTime = temp;
                }
            }
        }
        else
        {
            shangcParent.SpecialOfferTotalTime = PlayerPrefs.GetInt("specialoffertimecontroltype5_2");
        }
    }
    private void initzTest_5_2VS4_3Test()
    {
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") < 5.2F)
        {
            return;
        }
        if (!PlayerPrefs.HasKey(ShareClass.COUNTRY5_2VS4_3GA))
        {
            string testCountry = config.Strategies.zTest_5_2VS4_3.ToLower();
            if (testCountry.Equals("1") || testCountry.Contains(contry))
            {
                if (!string.IsNullOrEmpty(contry))
                {
                    int group = UnityEngine.Random.Range(0, 10000) % 2;

                    int version = 52;
                    if (group == 0)
                    {
                        //5.2
                        version = 52;
                        ShareClass.isQuest = true;
                        ShareClass.isDailyGame52Vs43 = true;
                        ShareClass.isUseLfAndLH52Vs43 = true;

                    }
                    else
                    {
                        //4.3
                        version = 43;
                        ShareClass.isQuest = false;
                        ShareClass.isDailyGame52Vs43 = false;
                        ShareClass.isUseLfAndLH52Vs43 = false;
                    }
                    PlayerPrefs.SetInt(ShareClass.COUNTRY5_2VS4_3GA, version);
                    StasticsReporter.Report52VS43Players();
                }
            }
        }
        else
        {
            if (PlayerPrefs.GetInt(ShareClass.COUNTRY5_2VS4_3GA) == 43)
            {
                ShareClass.isQuest = false;
                ShareClass.isDailyGame52Vs43 = false;//3.27 16:03
                ShareClass.isUseLfAndLH52Vs43 = false;
            }
        }
    }
    private void initzTest_5_2MusicTest()
    {
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") < 5.2F)
        {
            return;
        }
        if (!PlayerPrefs.HasKey("bgmtype5_2"))
        {
            string testBgmMusic = config.Strategies.zTest_5_2Music.ToLower();
            if ((testBgmMusic.Equals("1") || testBgmMusic.Contains(contry)) && !string.IsNullOrEmpty(contry))
            {
                int musictype = UnityEngine.Random.Range(0, 10000) % 4;
                PlayerPrefs.SetInt("bgmtype5_2", musictype);
                int toghole = UnityEngine.Random.Range(0, 10000) % 2;
                PlayerPrefs.SetInt("Music", toghole);
                bool turnon = false;
                if (toghole == 1)
                {
                    turnon = true;
                }
                StasticsReporter.ReportV52Music_Players(musictype, turnon);

                //printing Time:[firstday][seDay]
                string timeDay = DateTime.Now.ToString();
                PlayerPrefs.SetString("bgmfirstday5_2", timeDay);

                string lastotherState = "Mute";
                if (ShareClass.GetSystemAudioVolume() > 0)
                {
                    lastotherState = "Music";
                }
                string lasttoghole = "Off";
                if (toghole == 1)
                {
                    lasttoghole = "On";
                }
                PlayerPrefs.SetString("bgmfirstdaystates5_2", lastotherState + lasttoghole);
                PlayerPrefs.SetInt("ismusictestuser5_2", 1);

            }
            else
            {
                PlayerPrefs.SetInt("ismusictestuser5_2", 0);
                PlayerPrefs.SetInt("bgmtype5_2", 0);
                int toghole = 1;
                if (PlayerPrefs.HasKey("Music"))
                {
                    toghole = PlayerPrefs.GetInt("Music");
                }
                PlayerPrefs.SetInt("Music", toghole);

                string timeDay = DateTime.Now.ToString();
                PlayerPrefs.SetString("bgmfirstday5_2", timeDay);
            }

        }
    }
    public void initEnableEnglishLevels()
    {
        int MaxEnglishLevels = config.Strategies.Level_English_enable;
        if (!PlayerPrefs.HasKey("MaxEnglishLevels_5_3"))
        {
            //首次获取策略就是仍到随机泥潭
            PlayerPrefs.SetInt("BeforeExtandMaxEnglishLevels_5_3", 1915);
            if (MaxEnglishLevels <= 0)
            {
                //未配置时默认1915
                PlayerPrefs.SetInt("MaxEnglishLevels_5_3", 1915);
            }
            else
            {
                //开放关卡
                PlayerPrefs.SetInt("MaxEnglishLevels_5_3", MaxEnglishLevels);
            }
        }
        else
        {
            int strategyLevels = PlayerPrefs.GetInt("MaxEnglishLevels_5_3");
            if (MaxEnglishLevels > strategyLevels)
            {
                PlayerPrefs.SetInt("BeforeExtandMaxEnglishLevels_5_3", strategyLevels);
                PlayerPrefs.SetInt("MaxEnglishLevels_5_3", MaxEnglishLevels);
                PlayerPrefs.DeleteKey("NewLevelsNoticed_5_3");
            }
        }
    }
    /// <summary>
    /// v5.4 印度规则
    /// </summary>
    private void init5_4indiaWordsTest()
    {
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") < 5.5F)
        {
            return;
        }
        string testCountry = config.Strategies.zTest_5_5Levels_ADS.ToLower();
        if (!PlayerPrefs.HasKey("india5_4hareoreasyword"))
        {
            if (testCountry.Equals("1") || testCountry.Contains(contry))
            {
                if (!string.IsNullOrEmpty(contry))
                {
                    int test = UnityEngine.Random.Range(0, 100) % 2;
                    PlayerPrefs.SetInt("india5_4hareoreasyword", test);
                    PlayerPrefs.SetInt("isindia5_4testuser", 1);
                    StasticsReporter.ReportV54IndiaPlayer();
                }
                else
                {
                    PlayerPrefs.SetInt("india5_4hareoreasyword", 0);
                }
            }
            else
            {
                PlayerPrefs.SetInt("india5_4hareoreasyword", 0);
            }
        }
    }
    /// <summary>
    /// v5.5 jiliADIcon
    /// </summary>
    private void init5_5jiliADIconTest()
    {
        if (PlayerPrefs.HasKey("is5_5jiliicontestuser"))
        {
            return;
        }
        string testCountry = config.Strategies.zTest_V5_5_ADicon.ToLower();
        if (testCountry.Equals("1") || testCountry.Contains(contry))
        {
            if (!string.IsNullOrEmpty(contry))
            {
                PlayerPrefs.SetInt("is5_5jiliicontestuser", 1);
                int test = UnityEngine.Random.Range(0, 100) % 2;
                PlayerPrefs.SetInt("is5_5jiliicontesttype", test);
                StasticsReporter.jiliIcon5_5Players();
            }
            else
            {
                PlayerPrefs.SetInt("is5_5jiliicontestuser", 0);
            }
        }
        else
        {
            PlayerPrefs.SetInt("is5_5jiliicontestuser", 0);
        }
    }
    private void HintV5_5Test()
    {
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") < 5.5f)
        {
            return;
        }

        if (contry == string.Empty)
        {
            return;
        }

        string HintPircecountry = config.Strategies.Test_55_HintPirce.Country.ToLower();
        if (!PlayerPrefs.HasKey("hint5_5price"))
        {
            if (HintPircecountry.Equals("1") || HintPircecountry.Contains(contry))
            {
                int numb = config.Strategies.Test_55_HintPirce.GA_number;
                PlayerPrefs.SetInt("hint5_5ga_number", numb);
                int type = UnityEngine.Random.Range(0, 10000) % config.Strategies.Test_55_HintPirce.Price.Count;
                if (type > config.Strategies.Test_55_HintPirce.Price.Count - 1)
                {
                    type = config.Strategies.Test_55_HintPirce.Price.Count - 1;
                }
                int value = config.Strategies.Test_55_HintPirce.Price[type];
                PlayerPrefs.SetInt("hint5_5price", value);

                StasticsReporter.ReportV55HintTestPlayer();
            }
        }
    }
    private void jiliV5_5Test()
    {
        if (PlayerPrefs.HasKey("lbanben") && PlayerPrefs.GetFloat("lbanben") < 5.5f)
        {
            return;
        }
        if (contry == string.Empty)
        {
            return;
        }

        string showvideoCountry = config.Strategies.Test_55_Video.Country.ToLower();
        if (!PlayerPrefs.HasKey("jili5_5coins"))
        {
            if (showvideoCountry.Equals("1") || showvideoCountry.Contains(contry))
            {
                int number = config.Strategies.Test_55_Video.GA_number;
                PlayerPrefs.SetInt("jili5_5ga_number", number);
                int type = UnityEngine.Random.Range(0, 10000) % config.Strategies.Test_55_Video.Type.Count;
                if (type > config.Strategies.Test_55_Video.Type.Count - 1)
                {
                    type = config.Strategies.Test_55_Video.Type.Count - 1;
                }
                int value = config.Strategies.Test_55_Video.Type[type];
                PlayerPrefs.SetInt("jili5_5coins", value);

                StasticsReporter.ReportV55JiliPlayers();
            }
        }
    }
    public void IsReachedV5_9MaxLevel()
    {

        if (PlayerPrefs.GetInt(ShareClass.FinishnumArr[0]) >= 2500 && (!PlayerPrefs.HasKey(ShareClass.ReachMaxTree[0])))
        {
            PlayerPrefs.SetInt(ShareClass.ReachMaxTree[0], 1);
        }
    }
    public void readNewMaxEnglieLevel()
    {
        int newMaxEnglishLevels =config.Strategies.Level_English_enable_NEW;//测试策略
        Debug.Log("5.9newEnglishLevels:" + newMaxEnglishLevels);
        if (!PlayerPrefs.HasKey("NewMaxEnglishLevels_5_9"))
        {
            PlayerPrefs.SetInt("NewMaxEnglishLevels_5_9", newMaxEnglishLevels);
        }
        else
        {
            //拿到已经缓存的关卡数
            int cacheLevel = PlayerPrefs.GetInt("NewMaxEnglishLevels_5_9");
            if (newMaxEnglishLevels > cacheLevel)
            {
                PlayerPrefs.SetInt("BeforeExtandMaxEnglishLevels_5_3", cacheLevel);
                PlayerPrefs.SetInt("NewMaxEnglishLevels_5_9", newMaxEnglishLevels);
                PlayerPrefs.DeleteKey("NewLevelsNoticed_5_3");
            }
        }
    }
    //今日特惠
    public static bool IsTestDailyContry()
    {
        string str = PlayerPrefs.GetString("Contry");
        List<string> Country = new List<string> { "au", "gb", "ph", "cn" };
        if (Country.Contains(str))
        {
            return true;
        }
        return false;
    }
    //是否选中难度选关
    public static bool IsTestHardLevelSlect()
    {
        if (PlayerPrefs.GetFloat("lbanben") - 4.6f < 0.0f)
        {
            return false;
        }
        return false;
    }

    public void TestMode5_0()
    {
        contry = PlayerPrefs.GetString("Contry");

        PlayerPrefs.DeleteKey("hintpircenumber5_0");
        PlayerPrefs.DeleteKey("hintpirce5_0");
        IsTestHintPirce();

        PlayerPrefs.DeleteKey("hint5_5ga_number");
        PlayerPrefs.DeleteKey("hint5_5price");
        HintV5_5Test();

        PlayerPrefs.DeleteKey("fulladsstarttype5_0");
        PlayerPrefs.DeleteKey("fulladsnumber5_0");
        PlayerPrefs.DeleteKey("fulladslevelrange5_0");
        PlayerPrefs.DeleteKey("fulladslevelfrequency5_0");
        PlayerPrefs.DeleteKey("fullleveltime5_0");
        PlayerPrefs.DeleteKey("fullads5_5ga_number");
        initTestScreen();

        PlayerPrefs.DeleteKey("jili5_5ga_number");
        PlayerPrefs.DeleteKey("jili5_5coins");
        jiliV5_5Test();

        PlayerPrefs.DeleteKey("videonumber5_0");
        PlayerPrefs.DeleteKey("videotimeinterval5_0");
        PlayerPrefs.DeleteKey("videocoins5_0");
        PlayerPrefs.DeleteKey("videotimes5_0");
        initTestVideo();
        initVedio();

        PlayerPrefs.DeleteKey("letterhintsprice5_2");
        PlayerPrefs.DeleteKey("letterfrequency5_2");
        initLHAndLFPrice();

        PlayerPrefs.DeleteKey("specialoffertimecontroltype5_2");//特惠倒数计时特殊
        initSpecialOfferTimeControlTest();

        PlayerPrefs.DeleteKey(ShareClass.COUNTRY5_2VS4_3GA);
        initzTest_5_2VS4_3Test();

        PlayerPrefs.DeleteKey("Music");
        PlayerPrefs.DeleteKey("bgmtype5_2");
        PlayerPrefs.DeleteKey("bgmfirstday5_2");
        PlayerPrefs.DeleteKey("bgmsecondday5_2");
        PlayerPrefs.DeleteKey("bgmfirstdaystates5_2");
        PlayerPrefs.DeleteKey("bgmseconddaystates5_2");
        PlayerPrefs.DeleteKey("isreportedbgmstates");
        initzTest_5_2MusicTest();

        PlayerPrefs.DeleteKey("india5_4hareoreasyword");
        if (PlayerPrefs.HasKey("isindia5_4testuser"))
        {
            PlayerPrefs.DeleteKey("isindia5_4testuser");
        }
        init5_4indiaWordsTest();
        ReadPuzzle.init();

        PlayerPrefs.DeleteKey("is5_5jiliicontestuser");
        PlayerPrefs.DeleteKey("is5_5jiliicontesttype");
        init5_5jiliADIconTest();
    }
}
