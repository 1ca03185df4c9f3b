/*
 * Popup offering coins for watching a rewarded video. Open starts caching an ad if none is ready,
 * and creates the popup only when Adbtn.AboutJili() allows. FreeActor shows the freecoin offer
 * and, while a cooldown is stored in Adbtn.jilitime, disables the button and counts down each
 * second into Freet and a localized template. watchbtn starts the ad and reports it. OnEnable
 * shows an ad icon for users in an A/B test group or within a day of the stored date.
 */
using System;
using Language;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class VideoWatch : tanchuang
{
    public Text content;
    public Button jilibtn;
    public Text Freet;
    public GameObject lizi;

    public Image ADIcon;
    public Sprite[] Adicons=new Sprite[3];

    void Start()
    {
        StartCoroutine(FreeActor());
    }

    IEnumerator FreeActor()
    {





        string str = LanguageService.Instance.GetStringByKey("FreeContent3");
        content.text = string.Format(str, chelue.freecoin);
        // contentstr1 keeps the coin text to restore after the countdown. contentstr changes to
        // the "jilitishi" template only when a cooldown is active.
        string contentstr1 = content.text;
        string contentstr = contentstr1;
        if (Adbtn.jilitime != 0)
        {
            jilibtn.interactable = false;
            contentstr = LanguageService.Instance.GetStringByKey("jilitishi");
        }

        // The cooldown is read once. For example, 125 shows "02:05", then "02:04", and so on, over
        // 125 s of scaled time.
        int n = Adbtn.jilitime;
        int m = 0;
        int s = 0;

        while (n > 0)
        {
            m = n / 60;
            s = n % 60;

            Freet.text = string.Format("{0:00}:{1:00}", m, s);

            content.text = string.Format(contentstr, Freet.text);
            n--;
            yield return new WaitForSeconds(1);
        }
        // Reached at once when there is no cooldown, this restores the offer text, labels the
        // button "Get It" and enables it.
        content.text = contentstr1;
        Freet.text = LanguageService.Instance.GetStringByKey("Get It");
        jilibtn.interactable = true;
    }

    public static void Open()
    {

        if (!AD.ad.Hascash(false))
        {
            AD.ad.cache();
        }

        if (Adbtn.AboutJili())
        {
            CreatPrefabsForName("VideoWatch");
        }




    }

    public void watchbtn()
    {
        PlaySound.Psound.playsound(0);

        // The overlay is cleared before the ad starts.
        ShareClass.zhepanlset(false);
        //点击广告
        AD.ad.jili();

        // The video source that reportVideo reads, here and again when the reward comes; 1 is
        // "Store Video".
        ShareClass.videoposion = 1;

        StasticsReporter.reportVideo(0);
    }

    protected override void callback()
    {
        ShareClass.zhepanlset(false);
    }



    public void guan()
    {
        PlaySound.Psound.playsound(0);

        backAction(transform, 0);


        lizi.SetActive(false);
    }

    private void OnEnable()
    {
        nowPopup = this;

        bool isContest = false;

        // A stored test type of 0 hides the icon; any other type shows it.
        if (PlayerPrefs.GetInt("is5_5jiliicontestuser")==1)
        {
            int ioType = PlayerPrefs.GetInt("is5_5jiliicontesttype");
            if (ioType == 0)
            {
                isContest = false;
            }
            else
            {
                isContest = true;
            }
        }
        else
        {
            //where AB tests effect 5.5.0,such as jili\daily,we match them
            string returnData = PlayerPrefs.GetString("anzhuandate");

            // The stored date is parsed with the current culture. An install 10 hours ago gives
            // TotalDays ≈ 0.42, which is under 1, so the icon shows.
            DateTime firstTestDate = Convert.ToDateTime(returnData);

            DateTime currentDate = DateTime.Now;

            var difference = currentDate - firstTestDate;

            if (difference.TotalDays >= 1)
            {
                isContest = false;
            }
            else
            {
                isContest = true;
            }
        }

        if (isContest)
        {
            // Language 2 uses Adicons[1], language 4 uses Adicons[2], and every other language
            // uses Adicons[0].
            if (ShareClass.languageNow == 2)
            {
                ADIcon.sprite = Adicons[1];
            }
            else if (ShareClass.languageNow == 4)
            {
                ADIcon.sprite = Adicons[2];
            }
            else
            {
                ADIcon.sprite = Adicons[0];
            }
            ADIcon.gameObject.SetActive(true);
        }
        else
        {
            ADIcon.gameObject.SetActive(false);
        }
    }

    public override void tyback()
    {
        base.tyback();
        guan();
    }
}
