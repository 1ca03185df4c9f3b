/*
 * Shows a special-offer purchase popup. Start fills the prices, coin count and bonus text from
 * chelue, and picks localized title and ad sprites by oldf and ShareClass.languageNow. The static
 * open decides whether to create it and which prefab to use. buy hands a product index to the
 * store integration, closes the popup and records wtobuy. While the popup is active, FixedUpdate
 * mirrors Special.single.timeText and shrinks the popup away once that text is empty.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Language;
using UnityEngine;
using UnityEngine.UI;

public class Spesale : tanchuang
{
    public Text timeText;
    public Text nowM;
    public Text oldM;
    public Text coin;
    public Image adobj;
    public Image title;
    public Text youhui;

    public bool oldf;

    public Text tishi;

    public GameObject lizi;
    // Use this for initialization
    void Start()
    {
        nowM.text = "$ " + chelue.nowM;
        oldM.text = "$ " + chelue.oldM;
        coin.text = chelue.speCoinNum.ToString();

        youhui.text = "+" + chelue.Extr;

        init();
    }

    void init()
    {
        string str = null;

        if (oldf)
        {
            // The sprite key is built from the language index; for example, language 3 with oldf
            // false gives "special-title-3".
            str = string.Format("tejiatitle-{0}", ShareClass.languageNow);
            title.sprite = MySprite.GetLanguesprite(str);
        }
        else
        {
            str = string.Format("special-title-{0}", ShareClass.languageNow);
            title.sprite = MySprite.GetLanguesprite(str);
        }
        str = string.Format("ADS-{0}-1", ShareClass.languageNow);
        adobj.sprite = MySprite.GetLanguesprite(str);
    }

    public void buy()
    {
        PlaySound.Psound.playsound(0);

        // One less than buyid is passed. When buyid is 19, open builds SpesaleTwenty instead, and
        // its buy passes 18 directly, so both paths send the same value.
        UnityInAppsIntegration.THIS.BuyProductID(chelue.buyid-1);

        backAction(transform, 0);
        // The effect object is hidden at once rather than when backAction's close finishes.
        lizi.SetActive(false);

        // The flag is set when buy is tapped, before any purchase result is known.
        PlayerPrefs.SetInt("wtobuy", 1);
    }
    protected override void callback()
    {
        gameObject.SetActive(false);
        ShareClass.zhepanlset(false);
    }

    public void guan()
    {
        PlaySound.Psound.playsound(0);
        backAction(transform, 0);
        lizi.SetActive(false);
    }

    public static void open(bool flag)
    {

        // With more than one finger on the screen, nothing opens.
        if (Input.touchCount > 1)
        {
            return;
        }

        // With flag true, the click sound plays and no time check is made. With flag false (as
        // from SlotDay's callback), the popup is skipped when less than 1 second of the offer
        // remains.
        if (flag)
        {
            PlaySound.Psound.playsound(0);

        }
        else
        {
            if (shangcParent.timeSecond() < 1)
            {
                return;
            }
        }

        if (chelue.buyid == 19)
        {
            CreatPrefabsForName("SpesaleTwenty");
        }
        else
        {
            CreatPrefabsForName("Spesale");
        }

        StasticsReporter.buytype = "Others";
        StasticsReporter.reportGamebtn("SpecialOffer");
    }

    private void OnEnable()
    {
        nowPopup = this;

        // A total time of 0 hides the whole timer container, not just the text.
        if (shangcParent.SpecialOfferTotalTime == 0)
        {
            timeText.transform.parent.gameObject.SetActive(false);
        }

        // The hsales flag takes priority over TodayspecialId. Only that branch also hides the ad
        // image.
        if (PlayerPrefs.GetInt("hsales") != 0)
        {
            adobj.gameObject.SetActive(false);
            tishi.text = LanguageService.Instance.GetStringByKey("special1");
        }
        else if (PlayerPrefs.GetInt("TodayspecialId") == 18)
        {
            tishi.text = LanguageService.Instance.GetStringByKey("special2");
        }
        else
        {
            tishi.text = LanguageService.Instance.GetStringByKey("special0");
        }
    }

    IEnumerator timerun()
    {
        int time = shangcParent.timeSecond();
        while (time > 0)
        {
            int h = time / 3600;
            int m = (time - h * 3600) / 60;
            int s = time % 60;

            if (time > 3600)
            {
                timeText.text = string.Format("{0:00}:{1:00}:{2:00}", h, m, s);
            }
            else

            {
                timeText.text = string.Format("{0:00}:{1:00}", time / 60, s);
            }

            time--;

            yield return new WaitForSecondsRealtime(1);
        }

        transform.DOScale(0, 0.3f).OnComplete(() =>
        {
            gameObject.SetActive(false);
            ShareClass.zhepanlset(false);
        });
    }

    public override void tyback()
    {
        base.tyback();
        guan();
    }

    private void FixedUpdate()
    {
        // The text is copied from Special.single on every physics step. An empty value means the
        // offer is over: the popup scales to 0 over 0.3 s, then deactivates and clears the
        // overlay.
        timeText.text = Special.single.timeText.text;

        if (string.IsNullOrEmpty(timeText.text))
        {
            transform.DOScale(0, 0.3f).OnComplete(() =>
            {
                gameObject.SetActive(false);
                ShareClass.zhepanlset(false);
            });
        }
    }
}
