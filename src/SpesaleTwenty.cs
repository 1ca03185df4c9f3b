/*
 * Special-offer popup for offer 19, which Spesale.open creates when chelue.buyid is 19. For any
 * language other than 0, Start swaps in the vspr value image and localized title and ad sprites;
 * language 0 keeps the prefab's own images. buy always sends product index 18. Its timer
 * container, close path and empty-text auto-close follow Spesale.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Language;
using UnityEngine;
using UnityEngine.UI;

public class SpesaleTwenty : tanchuang
{
    public Text timeText;
    public GameObject lizi;

    public Image valueim;

    public Sprite vspr;

    public Image adim;
    public bool oldf;
    public Image title;

    // Use this for initialization
    void Start()
    {
        // The title choice by oldf and the "ADS-<language>-1" key match Spesale.init, but here
        // they apply only when the language is not 0.
        if (ShareClass.languageNow != 0)
        {
            valueim.sprite = vspr;



            string str = null;

            if (oldf)
            {
                str = string.Format("tejiatitle-{0}", ShareClass.languageNow);
                title.sprite = MySprite.GetLanguesprite(str);
            }
            else
            {
                str = string.Format("special-title-{0}", ShareClass.languageNow);
                title.sprite = MySprite.GetLanguesprite(str);
            }
            str = string.Format("ADS-{0}-1", ShareClass.languageNow);
            adim.sprite = MySprite.GetLanguesprite(str);
        }

    }

    public void buy()
    {
        PlaySound.Psound.playsound(0);

        // A fixed 18 matches what Spesale.buy sends when buyid is 19.
        UnityInAppsIntegration.THIS.BuyProductID(18);
        backAction(transform, 0);
        // The effect is hidden straight away, and wtobuy is set before any purchase result.
        lizi.SetActive(false);
        PlayerPrefs.SetInt("wtobuy", 1);
    }
    protected override void callback()
    {
        gameObject.SetActive(false);
        ShareClass.zhepanlset(false);
    }

    private void OnEnable()
    {
        nowPopup = this;

        if (shangcParent.SpecialOfferTotalTime == 0)
        {
            // With no total offer time, the timer's parent container is hidden.
            timeText.transform.parent.gameObject.SetActive(false);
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

    public void guan()
    {
        PlaySound.Psound.playsound(0);
        backAction(transform, 0);
        lizi.SetActive(false);
    }

    public override void tyback()
    {
        base.tyback();
        guan();
    }

    private void FixedUpdate()
    {
        // Special.single.timeText is the source of truth. Once it is empty, the popup scales to 0
        // in 0.3 s, deactivates and clears the overlay.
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
