/*
 * Shop popup that shows a timed special offer and language-specific images, and passes purchases
 * to UnityInAppsIntegration. Start fills texts and images, hides the ad images when "hsales" is
 * set, then gets the remaining offer seconds from timeSecond and counts them down in a coroutine
 * that calls the overridable timerunend at zero. timeSecond keeps the offer schedule in
 * PlayerPrefs strings ("sctime", "speDate", "spetime"), so each result depends on what earlier
 * calls stored. Closing goes through backAction; callback then checks backtype to decide whether
 * to call Freepanl.isRate. While Special.single exists, FixedUpdate copies its timer text over
 * this one.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using DG.Tweening;
using Facebook.Unity;
using UnityEngine.Purchasing;
using System.Collections.Generic;
using System.Text;
using System.Security;

public class shangcParent : tanchuang
{
    public Image special;  //商城显示特惠按钮 时间内为true
    /// <summary>
    /// Offer length in seconds; when timeSecond returns exactly this value, a fresh offer window
    /// has just been recorded.
    /// </summary>
    public static int SpecialOfferTotalTime = 3600;//商城特价时间
    protected int time;  //倒计时
    public Text timeText;
    protected RectTransform rect;
    protected Image bestobj;
    public GameObject fiveWobj;
    public Image fivebest;
    public Image[] adobj;

    public Image[] mIm;
    //0通用  1-10不同语言
    public Image mostIm;

    public Text spOcoin;
    public Text spNcoin;
    public Text spMoney;
    public Text[] extrarr;

    public Image titleima;

    public GameObject[] objForbig;

    private int[] coin = new int[] { 250, 750, 1375, 3000, 6500, 18750, 75000 };
    private string[] extrstring = new string[] { "10% ", "20% ", "30% ", "50% ", "100%", "200% " };
    /// <summary>
    /// Set to 0 by goumaiguan and to 1 by back just before backAction, and read in callback.
    /// </summary>
    private int backtype = 0;//0 默认 1rate
    public bool hasSettimeend;

    void OnEnable()
    {
        nowPopup = this;
    }

    void Start()
    {
        init();
        ADisActive();
        time = timeSecond();
        StartCoroutine(timerun());
    }

    //初始化数据
    protected void init()
    {
        spMoney.text = "$ " + chelue.nowM;
        spNcoin.text = chelue.speCoinNum + "";
        // Integer part of nowM times 250 plus 250; e.g. 2 gives 750.
        spOcoin.text = ((int)chelue.nowM * 250 + 250) + "";
        // The "buytypebig" key picks which of the two mIm images and objForbig objects are used.
        // bestobj has to be chosen here, before initforlangue assigns its sprite.
        if (PlayerPrefs.HasKey("buytypebig"))
        {
            bestobj = mIm[1];
            objForbig[1].SetActive(true);
            objForbig[0].SetActive(false);
        }
        else
        {
            bestobj = mIm[0];
            objForbig[0].SetActive(true);
            objForbig[1].SetActive(false);
        }

        initforlangue();

        transform.localPosition = new Vector3(0f, 55f, 0f);
        // With no running Special timer text, hasSettimeend starts true, so FixedUpdate won't fire
        // timerunend on an empty text.
        if (Special.single == null || string.IsNullOrEmpty(Special.single.timeText.text))
        {
            hasSettimeend = true;
        }
    }
    //图片语言
    private void initforlangue()
    {
        string ex = Language.LanguageService.Instance.GetStringByKey("Extra", string.Empty);
        for (int i = 0; i < extrarr.Length; i++)
        {
            // Language 8 gets a "+" prefix and trailing padding instead of the localized "Extra"
            // suffix. extrstring is indexed by extrarr's index, so extrarr can hold at most six
            // entries.
            if (ShareClass.languageNow == 8)
            {
                extrarr[i].text = "+" + extrstring[i] + "　　";
            }
            else {
                extrarr[i].text = extrstring[i] + ex;
            }
        }

        // Sprite keys embed the current language number; e.g. language 3 gives "ADS-3-0".
        string key = string.Format("ADS-{0}-0", ShareClass.languageNow); //广告位语言
        Sprite s = MySprite.GetLanguesprite(key);

        for (int i = 0; i < adobj.Length; i++)
        {
            adobj[i].sprite = s;
        }

        key = string.Format("shop-most-{0}", ShareClass.languageNow);
        mostIm.sprite = MySprite.GetLanguesprite(key);

        key = string.Format("shop-best-{0}", ShareClass.languageNow);

        bestobj.sprite = MySprite.GetLanguesprite(key);
        fivebest.sprite = MySprite.GetLanguesprite(key);
    }

    protected void ADisActive()
    {
        if (PlayerPrefs.GetInt("hsales") != 0)
        {
            for (int i = 0; i < adobj.Length; i++)
            {
                adobj[i].gameObject.SetActive(false);
            }
        }

    }

    protected IEnumerator timerun()
    {
        int h = 0;
        int m = 0;
        int s = 0;
        
        while (time > 0)
        {
            // e.g. time 3725 gives h 1, m 2, s 5 and shows "01:02:05"; from 3600 down, only
            // minutes and seconds show, so 3600 reads "60:00".
            h = time / 3600;
            m = (time - (h * 3600)) / 60;
            s = (time % 60);

            if (time > 3600)
            {
                timeText.text = string.Format("{0:00}:{1:00}:{2:00}", h, m, s);
            }
            else {
                timeText.text = string.Format("{0:00}:{1:00}", time / 60, s);
            }
           
            time--;
            // The real-time wait keeps the countdown running when Time.timeScale changes.
            yield return new WaitForSecondsRealtime(1);
        }
        timerunend();
    }

    protected virtual void timerunend() {

    }


    public static void shangcbtn(bool flag)
    {
        // Radtype 3 drops to 2; any other value resets to 0.
        if (ShareClass.Radtype == 3)
        {
            ShareClass.Radtype = 2;
        }
        else {
            ShareClass.Radtype = 0;
        }


        if (flag) {
            // The multi-touch early return applies only when flag is true, and it also skips the
            // open count and the popup.
            if (Input.touchCount > 1)
                return;
            PlaySound.Psound.playsound(0);
        }
        
        int wtToc = PlayerPrefs.GetInt("Tosc");
        PlayerPrefs.SetInt("Tosc", ++wtToc);
        StasticsReporter.buytype = "Other";
        tanchuang.CreatPrefabsForName("Shangc", 0, true);
    }

    public void buyAction(int n)
    {
        UnityInAppsIntegration.THIS.BuyProductID(n);
        PlaySound.Psound.playsound(0);
        goumaiguan();
        PlayerPrefs.SetInt("wtobuy", 1);
    }

    public void spebuy() {
        // buyid is one higher than the index BuyProductID takes.
        UnityInAppsIntegration.THIS.BuyProductID(chelue.buyid-1);
        PlaySound.Psound.playsound(0);
        goumaiguan();
        PlayerPrefs.SetInt("wtobuy", 1);
    }

    public void goumaiguan()
    {
        backtype = 0;
        backAction(transform, 0f);
    }

    protected override void callback()
    {
        gameObject.SetActive(false);
        ShareClass.zhepanlset(false);

        if (backtype == 1)
        {
            Freepanl.isRate();
        }

    }

    public static int timeSecond()
    {
        int timen = 0;
       

        // With "sctime" stored: negative elapsed time returns 0; inside the window, the rest is
        // returned (e.g. 600 s elapsed gives 3000); past the window, the full length restarts if
        // the "speDate" date is today or earlier, else 0. Without "sctime": 0 when dayanz() is 0
        // and FINISHNUM is below 4, else the full length.
        if (PlayerPrefs.HasKey("sctime"))
        {
            string st = PlayerPrefs.GetString("sctime");
            DateTime sctime = Convert.ToDateTime(st);
            TimeSpan sc = DateTime.Now - sctime;

            if (sc.TotalSeconds < 0)
            {
                return 0;
            }
            else if (sc.TotalSeconds > SpecialOfferTotalTime) {

                //如果结束
                string speTime = PlayerPrefs.GetString("speDate");
                DateTime st2 = Convert.ToDateTime(speTime);
                if (st2.Date <= DateTime.Now.Date)
                {
                    timen = SpecialOfferTotalTime;
                }
                else {
                    timen = 0;
                }
            }
            else
            { 
                timen = SpecialOfferTotalTime - (int)sc.TotalSeconds;
            }
        }
        else {
            if (chelue.dayanz() == 0 && PlayerPrefs.GetInt(ShareClass.FINISHNUM) < 4)
            {
                return 0;
            }
            timen = SpecialOfferTotalTime;
        }

        // Returning the full length records a new window: "speDate" becomes tomorrow's date
        // (lastday is 1 on every branch) and "sctime" becomes now, so later calls count from this
        // moment.
        if (timen == SpecialOfferTotalTime)
        {
            int anzai =  chelue.dayanz();
            int lastday = 1;
            if (anzai >= 7)
            {
                if (PlayerPrefs.GetInt("hsales") != 0)
                {
                    lastday = 1;
                }
                else {
                    lastday = 1;
                }
            }

            //到期时间
            string stdate;
            DateTime nowtime = System.DateTime.Now;
            DateTime updatetime = nowtime.AddDays(lastday);
            stdate = updatetime.ToShortDateString();

            PlayerPrefs.SetString("speDate", stdate);  //特惠到期时间

            //特惠开启时间
            string st;
            DateTime nowsc = System.DateTime.Now;
            st = nowsc.ToString("yyyy-MM-dd HH:mm:ss");
            PlayerPrefs.SetString("sctime", st);
        }

        // In the zero case, a window started today keeps 0. Otherwise the seconds left until
        // "spetime" are used. Once that time has passed, and Totalcoin is below ToSpecialCoin and
        // today isn't the "spetime" date, a new specialTime-second period starts and its end is
        // stored in "spetime".
        if (timen == 0)
        {
            string start = PlayerPrefs.GetString("sctime");
            DateTime startd = Convert.ToDateTime(start);
            if (startd.Date == DateTime.Now.Date)
            {
                return timen = 0;
            }

            string speTime = PlayerPrefs.GetString("spetime");
            DateTime st2 = Convert.ToDateTime(speTime);
            TimeSpan se = st2 - DateTime.Now;
            if (se.TotalSeconds > 0)
            {
                timen = (int)se.TotalSeconds;                
            }
            else {
                DateTime endTime = st2.Date;

                if (PlayerPrefs.GetInt("Totalcoin") < NewCelue.single.ToSpecialCoin)
                {
                    if (DateTime.Now.Date != endTime)
                    {
                        timen = NewCelue.single.specialTime;
                        string nextTime = DateTime.Now.AddSeconds(timen).ToString("yyyy-MM-dd HH:mm:ss");
                        PlayerPrefs.SetString("spetime", nextTime);
                    }
                    else {
                        timen = 0;
                    }
                }
                else {
                    timen = 0;
                }
            }

            
        }

       return timen;
    }

    public void back()
    {
        PlaySound.Psound.playsound(0);
        // backtype 1 makes callback call Freepanl.isRate after the close.
        backtype = 1;
        backAction(transform, 0f);
    }

    public override void tyback()
    {
        // Runs the base handling first, then closes the same way as the back button.
        base.tyback();

        back();
    }

    void FixedUpdate() {
        if (Special.single != null) {
            // Runs every physics step while Special exists, overriding the coroutine's text; the
            // first time the mirrored text is empty, timerunend fires once, guarded by
            // hasSettimeend.
            timeText.text = Special.single.timeText.text;
            if (string.IsNullOrEmpty(timeText.text) && !hasSettimeend) {
                timerunend();
                hasSettimeend = true;
            }
        }
    }
}
