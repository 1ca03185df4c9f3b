/*
 * Shows a coin-gift popup: Open keeps the amount in a static field and creates the prefab. Start
 * shows the amount and the localized title, then credits the coins at once. Closing finishes the
 * coin animation with AddFast, and callback hides the overlay.
 */
using DG.Tweening;
using Language;
using UnityEngine;
using UnityEngine.UI;

public class GiftCoinPanel : tanchuang
{
    public Text title;
    public Text CoinsNum;
    public Transform CoinPos;           //生成金币位置
    public GameObject lizi;
    static int _giftcoin = 0;
    public static void Open(int GiftCoin)
    {
        _giftcoin = GiftCoin;
        CreatPrefabsForName("GiftCoinPanel", 0, true);
    }
    void Start()
    {
        CoinsNum.text = "+ " + _giftcoin.ToString();
        title.text=LanguageService.Instance.GetStringByKey("GIFT", "GIFT");
        getjilicoin();
    }

    public void getjilicoin()
    {
        // Runs only while hsales is unset or 0. It then sets hsales to 1, hides the banner and
        // calls ShareClass.btMove.
        if (PlayerPrefs.GetInt("hsales", 0) == 0)
        {
            PlayerPrefs.SetInt("hsales", 1);
            AD.ad.SetBannerViewState(false);
            ShareClass.btMove();
        }
        scjinbi.single.addcoin(_giftcoin,CoinPos,0.3f);//增加金币
    }

    public void backbtn()
    {
        PlaySound.Psound.playsound(0);
        back();
        lizi.SetActive(false);
    }

    void back()
    {
        scjinbi.single.AddFast();
        backAction(transform);
    }

    protected override void callback()
    {
        ShareClass.zhepanlset(false);
    }
    private void OnEnable()
    {
        tanchuang.nowPopup = this;
    }

    public override void tyback()       //重写基类返回按钮
    {
        base.tyback();
        backbtn();
    }
}
