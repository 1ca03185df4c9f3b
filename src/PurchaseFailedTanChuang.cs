/*
 * Purchase-failed popup with the same texts as NetworkDisconnect, set in Start from
 * LanguageService keys. Open creates it from the PurchaseFailTanChuang prefab name, and OK,
 * continuePurchase and the back action only close it.
 */
using UnityEngine;
using UnityEngine.UI;

public class PurchaseFailedTanChuang : tanchuang
{
    public Text content;
    public Text BtnText;
    public Text title;

    // Use this for initialization
    void Start()
    {
        content.text = Language.LanguageService.Instance.GetStringByKey("Store is Unavailable. Please Try Again!", string.Empty);
        BtnText.text = Language.LanguageService.Instance.GetStringByKey("OK", string.Empty);
        title.text = Language.LanguageService.Instance.GetStringByKey("Purchase Failed", string.Empty);
    }
    public static void Open()
    {
        CreatPrefabsForName("PurchaseFailTanChuang", 0);
    }
    protected override void callback()
    {
        //恢复礼品弹出
        ShareClass.zhepanlset(false);
    }
    public void guan()
    {

        PlaySound.Psound.playsound(0);
        backAction(transform, 0);
    }
    void OnEnable()
    {
        nowPopup = this;
    }
    /// <summary>
    /// 进行点击销毁
    /// </summary>
    public override void tyback()
    {
        base.tyback();
        guan();
    }
    public void continuePurchase()
    {
        guan();
    }
}
