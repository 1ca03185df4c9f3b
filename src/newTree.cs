/*
 * Popup offered once when the tree limit is reached. Open returns whether it created the popup,
 * and OnEnable writes REACHMAXTREE so later calls to Open return false. Collect plays a timed leaf
 * animation and then closes through back.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class newTree : tanchuang {
    public GameObject shuyePanel;
    public Transform suyeIcon;
    public Transform yezi, targetPos;
    public Button collectBtn;
    public ParticleSystem yeziPs;

    public static bool Open()
    {
        // Shown only when languageNow is 0, the key is absent and ShareClass.guan is at least
        // 2500.
        if (ShareClass.languageNow != 0)
        {
            return false;
        }
        if(PlayerPrefs.HasKey(ShareClass.REACHMAXTREE))
        {
            return false;
        }
        if (ShareClass.guan < 2500)
        {
            return false;
        }
        CreatPrefabsForName("newTree", 0f, true);
        return true;
    }
	void Start () {
        if (ShareClass.Theme != ThemeType.normal)
        {
            (this.transform).GetComponent<RectTransform>().sizeDelta = GameMatch.canvasSize;
        }
	}
    public void backbtn()
    {
        PlaySound.Psound.playsound(0);
        back();
    }
    void back()
    {
        if(ShareClass.Theme!=ThemeType.normal)
        {
            yezi.gameObject.SetActive(false);
            shuyePanel.SetActive(false);
        }
        backAction(this.transform, 0);
        
    }
    public void Collect()
    {
        PlaySound.Psound.playsound(0);
        // Disabling the button stops a second collect while the timed calls are pending.
        collectBtn.interactable = false;
        shuyePanel.SetActive(true);
        yezi.GetComponent<ArcMove>().end = targetPos.position;
        targetPos.transform.DOScale(Vector3.zero, 0.5f);
        yezi.gameObject.SetActive(true);
        // Invoke looks methods up by name, so renaming playLizi or back breaks these calls without
        // a compile error. Particles start at 0.6s, just after the 0.5s shrink of the target, and
        // the popup closes at 1.5s.
        Invoke("playLizi", 0.6f);
        Invoke("back",1.5f);

    }
    protected override void callback()
    {
        // Hides the shared mask after the close animation.
        ShareClass.zhepanlset(false);
       
    }
    public void playLizi()
    {
        yeziPs.Play();
    }
    private void OnEnable()
    {
        nowPopup = this;
        PlayerPrefs.SetInt(ShareClass.REACHMAXTREE, 1);
    }
    public override void tyback()
    {
        base.tyback();
        backbtn();
    }
}
