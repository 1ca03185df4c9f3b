using UnityEngine;
using System;
using Assets.SimpleAndroidNotifications;
#if UNITY_IOS
#endif


public class tuisong : MonoBehaviour
{
    public static string tui_word;
    string[] nbody = {  "Your daily bonus is ready! Come and get it !",
                        "How about the word \"{0}\"?",
                    "How's everything going? We prepared a huge gift for you! Come and get it!"};

    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)//切后台了
        {
            sentNotice();
        }
        else //回到前台
        {
            scxuFou();
        }
    }
    void Start()
    {
        Invoke("gengxcelue", 10f * 60);
    }

    void gengxcelue()  //10分钟登录一次
    {
        chelue.teCelue();
        Daily.isdadly();
        Invoke("gengxcelue", 10f * 60);
    }
    /// <summary>
    /// 礼物更新
    /// </summary>
    public static void genxingGiftday()
    {
        //创建时间
        System.DateTime nowTime;
        //更新最晚时间
        System.DateTime nextTimer;
        nowTime = System.DateTime.Now;
        nextTimer = nowTime.AddDays(NewCelue.giftday);
        if (PlayerPrefs.HasKey("giftday"))
        {
            //之前更新时间
            string olcDate = PlayerPrefs.GetString("giftday");
            DateTime time = System.Convert.ToDateTime(olcDate);
            if (time.Date < nextTimer.Date)
            {
                string newDateStr = nextTimer.ToShortDateString();
                PlayerPrefs.SetString("giftday", newDateStr);
            }
        }
        else//第一次
        {
            if(PlayerPrefs.GetFloat("lbanben") - 3.8f > 0.09f)
            {
                return;
            }
            string newDateStr = nextTimer.ToShortDateString();
            PlayerPrefs.SetString("giftday", newDateStr);
        }
    }
    void sentNotice() //3天没玩，给一个通知
    {
        if (PlayerPrefs.GetInt(ShareClass.FINISHNUM) > ShareClass.Guannum-5)
        {
            return;
        }
        NotificationManager.CancelAll();
        if (NewCelue.single!=null)
        {
            NewCelue.single.sentNotice();
        }
        genxingGiftday();
    }

    void scxuFou()
    {
        if (ShareClass.IfNotAndroid())
        {
            return;
        }
        AndroidJavaClass tuis = new AndroidJavaClass("com.zb.notificationview.FloatNotificationManager");
        tuis.CallStatic("removeNotificationView");
    }

    public static void send(int id, int type, string message ,TimeSpan delay)
    {
        int sence = ShareClass.Theme;
        string content = Language.LanguageService.Instance.GetStringByKey("PLAY");
	    if(sence>1)
	        sence = 1;
        

        long time = (long)delay.TotalMilliseconds;

        AndroidJavaClass tuis = new AndroidJavaClass("com.zb.notificationview.FloatNotificationManager");
        tuis.CallStatic("send", id, type, message, content,time,sence);

    }

    public static void notice(int id, TimeSpan dt, string value)
    {
        var title = "WordConnect";
        var message = value;
        var color = new Color(0, 0.6f, 1);
        NotificationManager.SendWithAppIcon(dt, title, message, color, NotificationIcon.Bell);
    }

    void OnDestroy()
    {
        sentNotice();
    }
}
