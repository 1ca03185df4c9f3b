/*
 * Remove-ads offer popup priced at 0.99 whose buy button requests product 0. isAds shows it and
 * returns true only when NewCelue.single.isRemoveAds() is true, otherwise returns false without
 * creating anything.
 */
using UnityEngine;
using UnityEngine.UI;

public class RemoveAds : tanchuang
{
    public Image Adim;
    public Sprite[] Adspr;
    public Text btnText;
    void Start()
    {

        // Languages 1, 2 and 4 get their own image from Adspr; other languages keep the prefab
        // image.
        if (ShareClass.languageNow == 1)
        {
            Adim.sprite = Adspr[0];
        }
        else if (ShareClass.languageNow == 2)
        {
            Adim.sprite = Adspr[1];
        }

        else if (ShareClass.languageNow == 4)
        {
            Adim.sprite = Adspr[2];
        }

        btnText.text = Language.LanguageService.Instance.GetStringByKey("NOW", string.Empty) + " $ 0.99";

    }
    //判断是否为去除广告界面
    //广告去掉了就不再弹出
    public static bool isAds()
    {
        if (!NewCelue.single.isRemoveAds())
        {
            return false;

        }
        CreatPrefabsForName("RemoveAds", 0);
        return true;

    }
    //调用原生内置支付s
    public void buy()
    {
        PlaySound.Psound.playsound(0);
        UnityInAppsIntegration.THIS.BuyProductID(0);
        // guan closes the popup right after the purchase request is made.
        guan();
    }
    protected override void callback()
    {
        //恢复礼品弹出
        ShareClass.zhepanlset(false);
    }
    //关闭
    public void guan()
    {
        PlaySound.Psound.playsound(0);
        backAction(transform, 0);
    }
    void OnEnable()
    {
        nowPopup = this;
    }
    public override void tyback()
    {
        base.tyback();
        guan();
    }
}
