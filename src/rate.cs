using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Rating popup, offered at the levels the review strategy names (NewCelue.getRtype).
/// </summary>
public class rate : tanchuang
{
    // A rating popup is open.
    public static bool willrate;
    static int type;

    public Text content;

    /// <summary>
    /// Opens the popup when this level asks for a rating; true if it opened.
    /// </summary>
    public static bool isRate()
    {
        type = NewCelue.single.getRtype();
        if (type == -1)
        {
            return false;
        }
        // getRtype refuses this level and earlier ones from now on.
        PlayerPrefs.SetInt(ShareClass.RateLArr[ShareClass.languageNow], ShareClass.guan);
        willrate = true;
        CreatPrefabsForName("Rate");
        return true;
    }

    void Start()
    {
        content.text = NewCelue.single.getRcontent(type);
    }

    public void ratebtn()
    {
        ShareClass.rate();
        StasticsReporter.reportRate("Rate" + type);
        backAction(transform);
    }

    public void guanbi()
    {
        PlaySound.Psound.playsound(0);
        backAction(transform);
    }

    protected override void callback()
    {
        ShareClass.zhepanlset(false);
    }

    void OnDestroy()
    {
        willrate = false;
    }

    void OnEnable()
    {
        nowPopup = this;
    }

    public override void tyback()
    {
        base.tyback();
        guanbi();
    }
}
