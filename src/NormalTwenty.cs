/*
 * Offer popup priced at 1.99 whose buy button requests product 18. Open needs a zero hsales value
 * and at least 11 days from chelue.dayanz, then shows the popup when the specoallevel5_1 counter
 * kept by LevelSpecial is 3 or 20. It never changes the counter, so repeated calls at those values
 * show it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class NormalTwenty : tanchuang
{

    public GameObject lizi;
    public Image valueim;
    public Sprite vspr;
    public Image adim;
    public Text btnText;
    void Start()
    {

        // Language 0 keeps the prefab images; others swap the value image and load ADS-n-1 for
        // language n.
        if (ShareClass.languageNow != 0)
        {
            valueim.sprite = vspr;

            string imgname = string.Format("ADS-{0}-1", ShareClass.languageNow);
            adim.sprite = MySprite.GetLanguesprite(imgname);
        }
        btnText.text = Language.LanguageService.Instance.GetStringByKey("NOW", string.Empty) + " $ 1.99";
    }
    public static bool Open()
    {
        int installDays = chelue.dayanz();
        if (PlayerPrefs.GetInt("hsales") != 0 || installDays < 11)
        {
            return false;
        }

        int n = PlayerPrefs.GetInt("specoallevel5_1");
        if (n == 3 || n == 20)
        {
            CreatPrefabsForName("NormalTwenty", 0);
            return true;
        }
        return false;
    }
    public void buy()
    {
        PlaySound.Psound.playsound(0);
        UnityInAppsIntegration.THIS.BuyProductID(18);
        backAction(transform, 0);
        lizi.SetActive(false);
        // wtobuy records that the buy button was pressed.
        PlayerPrefs.SetInt("wtobuy", 1);
    }

    protected override void callback()
    {
        gameObject.SetActive(false);
        ShareClass.zhepanlset(false);
    }

    void OnEnable()
    {
        nowPopup = this;
    }
    //关闭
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
}
