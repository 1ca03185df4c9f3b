/*
 * Shows a daily coin-gift popup. giftday decides whether a gift is due, sets the static startcoin
 * for a first gift and creates the prefab. Start fills the text and starts a looping pulse, plus a
 * box wobble for non-normal themes. Tapping the gift through giftbtn or ThemeGiftBtn credits 200
 * coins, or NewCelue's initial coins for a first gift, then closes through guan after a delay.
 */
using System;
using DG.Tweening;
using Language;
using UnityEngine;
using UnityEngine.UI;

public class giftPanl : tanchuang
{
    public Button getBtn;   //领取按钮
    public Button giftiamge;     //礼物位置
    public Text gifttext;  //礼物得到
    public Text content;  //提示文字
    
    private bool isClick = false;  //是否点击
    Vector3 bigScale = new Vector3(1.1f, 1.1f, 1);

    Vector2 normalScale = new Vector3(1, 1, 1);
    DG.Tweening.Sequence ying;
    //判断是否是首次赠送
    static bool startcoin = false;

    DG.Tweening.Sequence liwu;
    DG.Tweening.Sequence liwuX;
    [Header("生产Image")]
    public Image giftboxIm;
    public Sprite[] imspr;
    public Button giftbox;
    public Text jibiText;
    public Transform coinImgTrans;

    public GameObject saoguang;
    void Start()
    {
        //赠送的文字进行替换。
        var content1 = "";
        if (startcoin)
        {
            content1 = LanguageService.Instance.GetStringByKey("Giftcontent1", string.Empty);     
        }
        else
        {
            content1= LanguageService.Instance.GetStringByKey("Giftcontent", string.Empty);
        }       
        content.text = content1;
       
        ShareClass.zhepanlset(true);
        gameObject.SetActive(true);
        tanchuang.appearAction(transform);
        ying = DOTween.Sequence();
        ying.Append(giftiamge.transform.DOScale(bigScale, 0.5f));
        ying.Append(giftiamge.transform.DOScale(normalScale, 0.5f));
        ying.SetLoops(-1);
        if(ShareClass.Theme != ThemeType.normal)
            liwuaction();
    }
    /// <summary>
    /// 每天的礼物（休闲和差异化）
    /// </summary>
    /// <returns></returns>
    public static bool giftday()
    {
        // Reset on each call so that only the branch below can mark a first gift.
        startcoin = false;
        int giftpanl = 0;     //0不出现,1休闲和差异
        if (PlayerPrefs.HasKey("giftday"))
        {
            string gift = PlayerPrefs.GetString("giftday");
            // The date is parsed with the current culture, the same way ToShortDateString wrote
            // it. A stored date of today or earlier makes a gift due.
            DateTime dat = System.Convert.ToDateTime(gift);
            if (dat.Date <= System.DateTime.Now.Date)
            {                
                giftpanl = 1;
            }
        }
        else
        {
            // With no saved date, a gift is given only when lbanben exceeds 3.8 by more than 0.09:
            // 3.9 passes, but 3.85 and a missing key (0) do not. Today's date is then stored and
            // the gift counts as a first gift.
            if (PlayerPrefs.GetFloat("lbanben") - 3.8f > 0.09f)
            {
                PlayerPrefs.SetString("giftday", System.DateTime.Now.ToShortDateString());
                giftpanl = 2;               //2－不是1而调取daily、无存储数据
                startcoin = true;
            }
        }
        if (giftpanl > 0)
        {
            tuisong.genxingGiftday();
            if (giftpanl == 1)
            {
                // Only the saved-date case resets Daily.dailytype; a first gift leaves it
                // unchanged.
                Daily.dailytype = 0;
            }
            CreatPrefabsForName("GiftPanl", 0, true);
        }
        return giftpanl > 0;
    }

    public void giftbtn()
    {
        PlaySound.Psound.playsound(0);
        isClick = true;
        ying.Kill(false);
        giftiamge.interactable = false; //解决双击问题
        int coins = 200;
        if (startcoin)
        {
            coins = NewCelue.single.GetInitCoins();
        }
        scjinbi.single.addcoin(coins, giftiamge.transform);//增加金币
        string gett = LanguageService.Instance.GetStringByKey("giftcoin", string.Empty);
        gifttext.text = string.Format(gett,coins);
        gifttext.gameObject.SetActive(true);
        // guan runs after 1.5 seconds, and isClick tells it the coins were already added.
        Invoke("guan", 1.5f);
    }

    public void ThemeGiftBtn()
    {
        PlaySound.Psound.playsound(0);
        isClick = true;
        liwu.Pause();
        liwuX.Pause();
        if (saoguang != null)
        {
           this.saoguang.SetActive(false);
        }
        // Switches to the second sprite, so imspr needs at least two entries. Pausing both box
        // tweens resets the scale through their OnPause callbacks.
        giftboxIm.sprite = imspr[1];
        giftbox.interactable = false;
        getBtn.interactable = false;
        int startvalue = 200;
        if(startcoin)
        {
            startvalue = NewCelue.single.GetInitCoins();
        }
        jibiText.text = string.Format("x {0}",startvalue);
        CanvasGroup jibitextcanvas = jibiText.gameObject.GetComponent<CanvasGroup>();
        
        scjinbi.single.addcoin(startvalue, coinImgTrans.transform);//增加金币

        // Fades the coin text in over one second while lifting it with y = 80 + 40 * alpha, so it
        // sits at 100 when half faded and 120 when fully shown.
        DOTween.To(() => jibitextcanvas.alpha, x => jibitextcanvas.alpha = x, 1, 1).OnUpdate(() => {
            jibiText.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(-20, 80 + 40 * jibitextcanvas.alpha);
        });
     
        Invoke("guan", 2f);
    }

    void guan()
    {
        // Closing without a tap, for example through tyback, still credits the same coins, with no
        // source transform.
        if (!isClick)
        {
            int coins = 200;
            if (startcoin)
            {
                coins = NewCelue.single.GetInitCoins();
            }
            scjinbi.single.addcoin(coins);
        }

        scjinbi.single.AddFast();
        ying.Kill(false);
        backAction(transform);
    }
    protected override void callback()
    {
        ShareClass.zhepanlset(false);
        gameObject.SetActive(false);

    }
    private void OnEnable()
    {
        tanchuang.nowPopup = this;
    }
    public override void tyback()       //重写基类返回按钮
    {
        base.tyback();
        guan();
    }

    private void liwuaction()
    {
        // The Y and X scales loop in yoyo between the rest scale and 1.05 / 0.95 over 0.5 seconds,
        // squashing the box. Pausing either tween snaps it back to restScale.
        var restScale = new Vector3(1f, 0.99f, 0f);
        liwu = DOTween.Sequence();
        liwuX = DOTween.Sequence();
        giftboxIm.transform.localScale = restScale;

        liwu.Append(giftboxIm.transform.DOScaleY(1.05f, 0.5f).SetEase(Ease.Linear));
        liwuX.Append(giftboxIm.transform.DOScaleX( 0.95f, 0.5f).SetEase(Ease.Linear));

        liwu.OnPause(new TweenCallback(() => {
            giftboxIm.transform.localScale = restScale;
        }));
        liwuX.OnPause(new TweenCallback(() => {
            giftboxIm.transform.localScale = restScale;
        }));
        liwu.SetLoops(-1, LoopType.Yoyo);
        liwuX.SetLoops(-1, LoopType.Yoyo);
    }
}
