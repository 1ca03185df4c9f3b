/*
 * Runs a button whose looping DOTween sequence waits `delay`, pulses the diamond image to 1.2
 * scale and back, then moves `guan` from Startposition to endposition. The button is tinted while
 * pressed or disabled. Awake builds the sequence through dongh and subscribes zhenpset to
 * ShareClass.zhepanlEvent, so showing the `zhepanl` overlay hides `lizi` and pauses the sequence.
 * OnEnable picks one of two AdIconimg sprites from PlayerPrefs. Setting `enable` pauses or
 * restarts the sequence, and OnDestroy kills it and unsubscribes.
 */
using System;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class Diamondbtn : buttonevent {
    public Image AdIconimg;
    public Image Diamondbtnim;
    public Image panl;
    public GameObject lizi;

    public Sprite[] IconspArray = new Sprite[2];
    public Color[] c = { Color.white, new Color32(200,200,200,255),new Color32(150,150,150,255) };
    public Vector3 Startposition;
    public Vector3 endposition;
    public Transform guan;
    public float delay;
    public float finishtime;
    private Sequence myse;
    public void OnEnable()
    {
        bool isAd = false;
        // When the test-user key is 1, the type key decides: 0 gives sprite 0 and anything else
        // gives sprite 1. Otherwise the stored install date decides, and sprite 1 is used for less
        // than a day after it, e.g. 23 hours gives sprite 1 and 25 hours gives sprite 0.
        if (PlayerPrefs.GetInt("is5_5jiliicontestuser") == 1)
        {
            int adWayForIos = PlayerPrefs.GetInt("is5_5jiliicontesttype");
            if (adWayForIos == 0)
            {
                isAd = false;
            }
            else
            {
                isAd = true;
            }
        }
        else
        {
            string AdTime = PlayerPrefs.GetString("anzhuandate");   //获取安装时间

            DateTime AdDate = Convert.ToDateTime(AdTime);   //安装时间转化为datetime类型

            DateTime NowTime = DateTime.Now;    //获取现在时间

            if ((NowTime - AdDate).TotalDays >= 1)
            {
                isAd = false;   //过审版本
            }
            else isAd = true;   //不过审版本
        }
        if (isAd)
            AdIconimg.sprite = IconspArray[1];
        else AdIconimg.sprite = IconspArray[0];
    }


    public bool enable
    {
        get { return _enable; }
        set
        {
            // The order differs because setType returns early while enable is false. On enabling,
            // _enable is set first so setType(0) runs. On disabling, setType(2) runs first so the
            // grey c[1] tint is applied.
            if (value) { _enable = value; setType(0); }
            else { setType(2); _enable = value; }
            // The particles stay hidden while the overlay is active, whatever value is set.
            if (ShareClass.zhepanl.activeSelf) lizi.SetActive(false);
            else lizi.SetActive(value);
            // The sequence exists only once dongh has run, hence the null check.
            if (myse != null)
            {
                if (!value) myse.Pause();
                else myse.Restart(true);
            }
        }
    }
    private bool _enable = true;
    public float scaletime = 0.1f;
    void Awake()
    {
        ShareClass.zhepanlEvent += zhenpset;
        // dongh must run before zhenpset is called, because zhenpset pauses or restarts myse
        // without a null check.
        dongh();
        GameObject canvas = GameObject.Find("Canvas");
        ShareClass.zhepanl = canvas.transform.Find("zhepanl").gameObject;
        zhenpset(ShareClass.zhepanl.activeSelf);
    }
    private void zhenpset(bool overlayShown)
    {
        if (enable)
        {
            lizi.SetActive(!overlayShown);
            if (overlayShown) myse.Pause(); else myse.Restart(true);
        }
    }
    public void Down()
    {
        setType(1);
    }
    public void Up()
    {
        setType(0);
    }
    private void setType(int n)
    {
        // n of 0 restarts the sequence and tints white. n of 1 or 2 pauses it and uses c[n-1],
        // e.g. setType(2) from the enable setter uses c[1], the 200-grey.
        if (!enable) return;
        if (n == 0)
        {
            myse.Restart(true);
            panl.color = Color.white;
            Diamondbtnim.color = Color.white;
        }
        else
        {
            myse.Pause();
            panl.color = c[n - 1];
            Diamondbtnim.color = c[n - 1];
        }
    }

    private void dongh()
    {
        // A repeated call only restarts the existing sequence instead of building another.
        if (myse != null) { myse.Restart(true); return; }
        myse = DOTween.Sequence();
        guan.localPosition = Startposition;
        Transform dia = Diamondbtnim.transform;
        dia.localScale = Vector3.one;
        myse.AppendInterval(delay);
        myse.Append(dia.DOScale(1.2f, scaletime));
        myse.Append(dia.transform.DOScale(1, scaletime));
        // Snapping guan back on completion lets each loop start from Startposition.
        myse.Append(guan.DOLocalMove(endposition, finishtime).OnComplete(() =>
        {
            guan.localPosition = Startposition;
        }));
        // SetLoops(-1) repeats forever. OnPause resets the scale and position so a paused button
        // does not freeze mid-animation.
        myse.SetLoops(-1).OnPause(() =>
        {
            dia.localScale = Vector3.one;
            guan.localPosition = Startposition;
        });
        // This honours an enable set to false before Awake ran.
        if (!enable) myse.Pause();
    }
    void OnDisable()
    {
        myse.Pause();
    }
    private void OnDestroy()
    {
        myse.Kill();
        ShareClass.zhepanlEvent -= zhenpset;
    }
}
