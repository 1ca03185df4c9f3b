using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Facebook save popup: -1 logged in (sign out), 0 login prompt, 1 sync done, 2 login failed.
/// </summary>
public class FbSavepanl : tanchuang
{
    public Text title;
    public GameObject loginbtn, logoutbtn;

    static readonly string[] titles = { "SaveOut", "Data Save", "Saved", "Login Failed" };
    private static int mode;
    private bool tologin;

    public static void open(int n)
    {
        mode = n;
        CreatPrefabsForName("FbSavepanl", 0f, true);
    }

    void Start()
    {
        title.text = Language.LanguageService.Instance.GetStringByKey(titles[mode + 1]);
        logoutbtn.SetActive(mode == -1);
        loginbtn.SetActive(mode == 0);
    }

    /// <summary>
    /// Closes first, so the panel that shows the result can open.
    /// </summary>
    public void login()
    {
        PlaySound.Psound.playsound(0);
        tologin = true;
        backAction(transform, 0f);
    }

    public void logout()
    {
        Myfb.single.Logout();
        guan();
    }

    public void guan()
    {
        PlaySound.Psound.playsound(0);
        backAction(transform, 0f);
    }

    protected override void callback()
    {
        ShareClass.zhepanlset(false);
        if (tologin)
        {
            Myfb.single.Login();
        }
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
