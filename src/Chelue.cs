/*
 * Picks the daily special offer and its prices from the install age and the last purchased
 * product. teCelue is the entry point: on the first call of a new install day it runs the daily
 * reset and reports, chooses a new special id and stores it. On later calls that day it reloads
 * the stored id. Either way it then sets nowM, oldM, Extr and speCoinNum from three parallel
 * tables indexed by buyid minus 9. The purchase index it reads from "hsales" is written by the
 * in-app purchase handler as product index plus one.
 */
using UnityEngine;
using Server.Data;

public class chelue {

    public static bool countryA = false;
    public static bool usertype = false;

    public static int freenumb = 12;
    public static int freetime = 60;
    public static int freecoin = 20;

    /// <summary>
    /// Holds current prices, read at index buyid - 9, so ids 9 to 19 map to entries 0 to 10;
    /// oldMarr and Extrarr use the same index.
    /// </summary>
    static float[] nowMarr = { 0.99f,1.99f,2.99f,4.99f,9.99f,19.99f,49.99f,1.99f,1.99f,0.99f,1.99f};

    static float[] oldMarr = { 1.99f,3.99f,5.99f,10.99f,22.99f,49.99f,139.99f,4.39f,4.99f,2.99f,39.99f};

    static string[] Extrarr = { "100", "100", "100", "120", "130", "150", "180", "120", "150", "200","1900" };


    public static int buyid = 0;
    //当前的金钱
    public static float nowM = 0f, oldM = 0f;

    public static string Extr = null;
    public static int speCoinNum=0;



    //每天的刷新
    static void dayeach()
    {
        //连续天数更新
        if(dayanz() - PlayerPrefs.GetInt("drdata") > 1)
        {
            // The stored day is compared with today's install-day count, so skipping more than one
            // day clears the consecutive-day key.
            PlayerPrefs.DeleteKey("serialday4_7");
        }
        //做数据统计  天数更新
        PlayerPrefs.SetInt("drdata", dayanz());
        //更新简单难度的通关数量
        StasticsReporter.reportLevelNumDay();
        //更新目前用户有的蚊香数量
        StasticsReporter.reportCoinHaveFordr();
        //更新用户消耗和获得蚊香数量
        StasticsReporter.reportCoinGivenAndPurchase();
        //更新道具使用情况
        StasticsReporter.reportDicisUse();
        //复原幸运转运今日次数
        StasticsReporter.reportLuckyWheelDailyOrLevel(0);
		// The reports run only when teCelue detects a new install day, so each one fires at most
		// once per day number.
		StasticsReporter.ReportVideoDaily();
    }
    //判断是否是安装三天以内,true是三天以内
    public static bool isfourday()
    {
        int anz;
        anz = dayanz();
        // The count is whole days since install, so days 0 to 3 return true and day 4 returns
        // false.
        if (anz < 4)
        {
            return true;
        }

        return false;
    }

    //判断天数，，，
    public static int dayanz()
    {
        string edate;
        System.DateTime installDate;
        System.DateTime nowda = System.DateTime.Now;
        edate = PlayerPrefs.GetString("anzhuandate");
        // Parses the install date saved under "anzhuandate"; TimeSpan.Days then drops the partial
        // day, so 3 days 23 hours counts as 3.
        installDate = System.Convert.ToDateTime(edate);
        System.TimeSpan Tbefore = nowda - installDate;
        int anz = Tbefore.Days;
        return anz;
    }



    //外部访问调用
    /// <summary>
    /// 运用每N天广告策略
    /// </summary>
    public static void teCelue()
    {

        // With no stored day yet, this is the first run: the daily reset, a new special pick and a
        // zeroed open counter all happen here.
        if (!PlayerPrefs.HasKey("drdata"))
        {
            dayeach();
            TadayTeid();
            PlayerPrefs.SetInt("appOpen5_1",0);
        }
        else
        {
            int daye = PlayerPrefs.GetInt("drdata");
            int days = dayanz();
            // The day number changes once per install day, so this branch repeats the first-run
            // work once per day.
            if (daye != days)
            {
                dayeach();
                TadayTeid();
                PlayerPrefs.SetInt("appOpen5_1",0);
            }
            else
            {
                //从存储拿数据
                
                buyid = PlayerPrefs.GetInt("TodayspecialId");
                // Counts further opens on the same day after the first one.
                int appo= PlayerPrefs.GetInt("appOpen5_1");
                PlayerPrefs.SetInt("appOpen5_1", appo+1);
            }
        }

        // Ids below 9 would give a negative table index, so they are raised to 10 (index 1).
        if (buyid < 9)
        {
            buyid = 10;
        }
        // Example: buyid 16 gives index 7, so nowM 1.99, oldM 4.39 and Extr "120".
        nowM = nowMarr[buyid - 9];
        oldM = oldMarr[buyid - 9];
        Extr = Extrarr[buyid - 9];
        // Id 16 has a fixed coin amount instead of the price-based formula.
        if (buyid == 16)
        {
            speCoinNum = 1100;
        }else
        {

        // The cast applies to oldM before multiplying, so oldM 3.99 gives 3 * 250 + 250 = 1000
        // coins.
        speCoinNum = (int)oldM * 250 + 250;
        }
        
    }

    //特价商品几
    static void TadayTeid()
    {
        bool userA = false;
        string ci = PlayerPrefs.GetString("Contry");
        int pursale = PlayerPrefs.GetInt("hsales");
        // Seeds Unity's random generator from the current second, so the seed is one of 60 values.
        int nowm = System.DateTime.Now.Second*1111;
        Random.InitState(nowm);
        int badr = Random.Range(0, 10);
        // A zero value means no purchase has been recorded, so the choice depends only on install
        // age and country.
        if (pursale == 0)
        {
            int wq = dayanz();
            // Example: day 3 with country "in" gives 16, day 4 gives 17, and day 1 always ends as
            // 18 because of the override below.
            if (wq < 12)
            {
                if (wq > 1 && wq < 5 && (ci == "nz" || ci == "za" || ci == "in"))
                {
                    if (wq == 4)
                    {
                        buyid = 17;
                    }
                    else
                    {
                        buyid = 16;
                    }
                }
                else
                {
                    buyid = 10;
                }
                if (wq == 1)
                {
                    buyid = 18;
                }

            }
            else if (wq < 20 || userA)
            {
                // Install days 12 to 19 get id 9, and day 20 onward gets 19.
                buyid = 9;
            }
            else
            {
                buyid = 19;
            }

        }
        else//看已经购买商品几个
        {
            // Groups of purchase indexes share a base id, and NewCelue.single.speAdd adds an
            // offset to that base.
            if (pursale == 15 || (pursale > 5 && pursale < 9))
            {

                buyid = 14+NewCelue.single.speAdd(7);
            }
            else if (pursale == 5 || pursale == 14)
            {
                buyid = 14+ NewCelue.single.speAdd(6);
            }
            else if (pursale == 4 || pursale == 13)
            {
                buyid = 13+ NewCelue.single.speAdd(5);
            }
            else if (pursale == 3 || pursale == 12)
            {
                buyid = 12+ NewCelue.single.speAdd(4);
            }
            else if (pursale == 2 || pursale == 11)
            {
                buyid = 11+ NewCelue.single.speAdd(3);
            }
            else if (pursale == 10||pursale==17||pursale==16)
            {
                buyid = 11+ NewCelue.single.speAdd(2);
            }else
            {
                buyid = 11+ NewCelue.single.speAdd(1);
            }
        }
        // Stored so later calls on the same day reuse this id without choosing again.
        PlayerPrefs.SetInt("TodayspecialId", buyid);
    }

}
