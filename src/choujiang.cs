using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lucky wheel popup over the result popup. A spin costs NewCelue.luckwheelCost coins or a reward
/// video; the prize comes from NewCelue.LuckSelect.
/// </summary>
public class choujiang : tanchuang
{
    // The open wheel; AD hands it the reward video's result.
    public static choujiang cj;

    public Transform wheeltran;
    public Button spinbtn;
    public Text costText;
    public Text coinText;

    void Awake()
    {
        cj = this;
    }

    void Start()
    {
        costText.text = NewCelue.single.luckwheelCost.ToString();
    }

    public void spin()
    {
        PlaySound.Psound.playsound(0);
        int cost = NewCelue.single.luckwheelCost;
        if (PlayerPrefs.GetInt(ShareClass.TOTALCOIN) < cost)
        {
            shangcParent.shangcbtn(false);
            return;
        }
        scjinbi.single.addcoin(-cost);
        roll();
    }

    public void video()
    {
        PlaySound.Psound.playsound(0);
        AD.ad.jili();
        StasticsReporter.reportVideo(0);
    }

    /// <summary>
    /// The reward video was watched: a free spin.
    /// </summary>
    public void adafter()
    {
        roll();
    }

    void roll()
    {
        spinbtn.interactable = false;
        int coin = NewCelue.single.LuckSelect();
        StasticsReporter.ReportTestLuckUset();
        coinText.text = "+" + coin;
        // Five turns and a random stop over 3 s; the coins fly in as it stops.
        wheeltran.DORotate(new Vector3(0, 0, 1800 + Random.Range(0, 360)), 3, RotateMode.FastBeyond360).SetEase(Ease.InOutQuad).OnComplete(() =>
        {
            spinbtn.interactable = true;
        });
        scjinbi.single.addcoin(coin, wheeltran, 3, false);
    }

    /// <summary>
    /// Closes the wheel, after a running spin has stopped; AD also calls it when the reward video
    /// is dismissed.
    /// </summary>
    public void guan()
    {
        PlaySound.Psound.playsound(0);
        backAction(transform, spinbtn.interactable ? 0 : 3);
    }

    // Only the wheel closes; the result popup below it stays.
    protected override void callback()
    {
        gameObject.SetActive(false);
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
