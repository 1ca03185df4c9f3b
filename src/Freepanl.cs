/*
 * Chooses between a rating popup and the video offer, and handles the rating popup's buttons.
 * Players with fewer than 75 finished levels get VideoWatch.Open; otherwise the rating popup
 * appears only while the player has not rated, NewCelue.single.RateA is false and it has shown
 * fewer than five times.
 */
using UnityEngine;
using UnityEngine.UI;

public class Freepanl : tanchuang
{
    //是否评分
    public static void isRate()
    {
        if (PlayerPrefs.GetInt(ShareClass.FINISHNUM) < 75)
        {
            VideoWatch.Open();
            return;
        }
        //是否评分了，或不应该评分
        bool ratec = false;
        if (!PlayerPrefs.HasKey("rted") && !NewCelue.single.RateA)
        {
            // scted counts showings: the first sets it to 1, later ones raise it while it is below
            // 5, so the popup appears at most five times.
            if (PlayerPrefs.HasKey("scted"))
            {
                int n = PlayerPrefs.GetInt("scted");
                if (n < 5)
                {
                    n++;
                    PlayerPrefs.SetInt("scted", n);
                    ratec = true;

                }
            }
            else
            {
                PlayerPrefs.SetInt("scted", 1);
                ratec = true;
            }
        }
        if (ratec)
        {
            chuangj();
        }
        else
        {
            VideoWatch.Open();

        }

    }
    static void chuangj()
    {
        CreatPrefabsForName("FreePanl", 0);
    }
    //关闭
    public void backbtn()
    {
        PlaySound.Psound.playsound(0);
        back();
    }
    void back()
    {
        backAction(transform, 0);
    }
    protected override void callback()
    {
        ShareClass.zhepanlset(false);
    }
    public void ratebtn()
    {
        PlaySound.Psound.playsound(0);
        // rted stops isRate from showing the popup again; the 200 reward coins are also added to
        // the coins_given tally.
        PlayerPrefs.SetInt("rted", 1);
        ShareClass.rate();
        StasticsReporter.reportRate("Freepanl");

        //奖励200金币
        scjinbi.single.addcoin(200);
        int n = PlayerPrefs.GetInt("coins_given");
        PlayerPrefs.SetInt("coins_given", n + 200);
        backbtn();
    }
    void OnEnable()
    {
        nowPopup = this;
    }
    public override void tyback()
    {
        base.tyback();
        backbtn();
    }
}
