/*
 * Announces new levels once and lets the player start them. Open shows the popup only when the
 * finished-level count equals BeforeExtandMaxEnglishLevels_5_3, the theme is not normal and the
 * language is 0. In both outcomes it sets NewLevelsNoticed_5_3, so later calls return false.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewLevelsTanChuang : tanchuang
{
    public Text content;
    public Text BtnText;
    public Text title;
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {

    }
    public static bool Open()
    {
        if (PlayerPrefs.HasKey("NewLevelsNoticed_5_3"))
        {
            return false;
        }
        if (PlayerPrefs.GetInt(ShareClass.FINISHNUM) == PlayerPrefs.GetInt("BeforeExtandMaxEnglishLevels_5_3") 
            && ShareClass.Theme != ThemeType.normal && ShareClass.languageNow  == 0)
        {
            CreatPrefabsForName("NewLevelsTanChuang", 0);
            PlayerPrefs.SetInt("NewLevelsNoticed_5_3", 1);

            return true;
        }
        PlayerPrefs.SetInt("NewLevelsNoticed_5_3", 1);
        
        return false;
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

    public void PlayNewLevels()
    {
        // Starts the new levels through the Theme_start on the StartControl object; this popup is
        // not closed here.
        GameObject.Find("StartControl").GetComponent<Theme_start>().playNewLevel();
    }
    
}
