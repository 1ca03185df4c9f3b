/*
 * Popup offering a word's meanings in exchange for a rewarded video. Open stores the word and
 * index list in static fields, which Start and watchbtn read later, so Open must run before the
 * popup is created. In the editor it opens right away and watchbtn grants the purchase directly.
 * On a device it opens only when an ad is cached, and watchbtn copies the word and list into
 * ShareClass before starting the ad. OnEnable decides the ad icon as VideoWatch does.
 */
using Language;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VideoWatchGetJieShi : tanchuang
{
    public Text content;

    /// <summary>
    /// The fields are static so that values set in the static Open reach the instance. A later Open
    /// overwrites them for any popup still showing.
    /// </summary>
    static string word;

    static List<int> Alist;

    public Image ADIcon;
    public Sprite[] Adicons = new Sprite[3];

    void Start()
    {
        // This text is a fixed English string rather than a LanguageService lookup.
        content.text = string.Format("Look up the meanings of \"{0}\" for free by watching videos!", word);
    }

    public static void Open(string s, List<int> l)
    {
        if (Application.isEditor)
        {
            word = s;
            Alist = l;
            CreatPrefabsForName("VideoWatchGetJieShi");

            return;
        }

        // Without a cached ad, this call only starts caching, so nothing opens until Open is
        // called again.
        if (!AD.ad.Hascash(false))
        {
            AD.ad.cache();
        }
        else
        {
            word = s;
            Alist = l;
            CreatPrefabsForName("VideoWatchGetJieShi");
        }
    }

    public void watchbtn()
    {
        if (Application.isEditor)
        {
            PlaySound.Psound.playsound(0);

            ShareClass.zhepanlset(false);

            // The editor path skips the ad entirely: it grants the item through
            // DictionaryBuy.FreeBuy and shows the follow-up popup.
            DictionaryBuy.FreeBuy();

            AfterVideoWatchGetJieShi.Open();
            return;
        }

        PlaySound.Psound.playsound(0);

        ShareClass.zhepanlset(false);

        // The reward flag, word and list are stored before AD.ad.jili is called.
        ShareClass.jiliRewardIsJieshi = true;
        ShareClass.needJieShiWord = word;
        ShareClass.needJieShiWordAlist = Alist;

        //点击广告
        AD.ad.jili();

        // This uses the same video source value, 1, as VideoWatch.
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
    }

    private void OnEnable()
    {
        nowPopup = this;

        bool isContest = false;

        if (PlayerPrefs.GetInt("is5_5jiliicontestuser") == 1)
        {
            // A test type of 0 hides the icon; any other type shows it.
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

            // The stored date is parsed with the current culture. Less than one day since that
            // date shows the icon.
            System.DateTime firstTestDate = System.Convert.ToDateTime(returnData);

            System.DateTime currentDate = System.DateTime.Now;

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
            // Language 2 maps to Adicons[1] and language 4 to Adicons[2]; all others use
            // Adicons[0].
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
        // The back key takes the same close path as the close button.
        guan();
    }
}
