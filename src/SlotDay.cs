/*
 * Runs a daily-bonus slot popup. spin asks NewCelue for a coin amount and splits it into hundreds,
 * tens and units. It starts one reel coroutine per digit, grants the coins, locks the buttons and
 * schedules the close for 5.5 seconds later. Each reel slides a pair of cells down by one cell
 * height per step and refills them with random digits until the last step lands on the real digit.
 * The callback hides the popup, clears dailyjibi.jinbi and asks Spesale to open on its automatic
 * path.
 */
using System.Collections;
using System.Collections.Generic;
using Language;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class SlotDay : tanchuang
{
    public RectTransform[] btn;
    public Text[] text;

    public Button spinbtn;
    public GameObject guanbtn;
    public void spin()
    {
        PlaySound.Psound.playsound(0);

        // The digits are split by integer division: an amount of 357 gives hundreds 3; up is then
        // 57, which gives tens 5 and units 7.
        int addCoin = NewCelue.single.getSpinCoin();

        StartCoroutine(zhunandong(0, addCoin / 100));

        int up = addCoin % 100;
        StartCoroutine(zhunandong(1, up / 10));
        StartCoroutine(zhunandong(2, up % 10));
        scjinbi.single.addcoin(addCoin, transform, 4f, false);

        spinbtn.interactable = false;
        // The longest reel, reel 2, stops after 3.75 s (see the trace in zhunandong), so the 5.5 s
        // close always comes after every reel has stopped.
        Invoke("guanbi", 5.5f);
        dailyjibi.dong();

        // Hiding the close button also makes tyback ignore the back key for the rest of the spin.
        guanbtn.SetActive(false);
        StasticsReporter.reportDailyBonusSigninVsNot(true);
        StasticsReporter.reportDailyContinuousLogin();

    }

    void guanbi()
    {
        backAction(transform, 0);


    }

    protected override void callback()
    {
        ShareClass.zhepanlset(false);
        gameObject.SetActive(false);
        dailyjibi.jinbi.Clear();

        Spesale.open(false);
    }

    public void guan()
    {
        PlaySound.Psound.playsound(0);



        guanbi();
        StasticsReporter.reportDailyBonusSigninVsNot(false);
    }

    IEnumerator zhunandong(int n, int digit)
    {


        int i = 0;
        // x is the reel's column: -240, 0 and 240 for reels 0, 1 and 2.
        int x = 240 * (n - 1);


        // The first incoming digit is any digit except 0.
        int z = randif(0);
        text[n + 3].text = z.ToString();

        // The reels take 20, 25 and 30 steps, so they stop from left to right.
        int steps = 20 + 5 * n;






        float t = 0.1f;

        while (true)
        {

            // Each step tweens the outgoing cell from y 0 down to -240 and the incoming cell from
            // 240 down to 0, both over t seconds.
            btn[n].DOLocalMoveY(-240, t).SetEase(Ease.Linear);
            btn[n + 3].DOLocalMoveY(0, t).SetEase(Ease.Linear);
            yield return new WaitForSeconds(t);

            ++i;

            // The loop breaks before the reset below, so the incoming cell stays in view showing
            // the final digit.
            if (i == steps)
            {
                break;
            }

            // The outgoing cell snaps back into view and takes the incoming cell's digit. The
            // incoming cell returns above with a new digit, so the strip looks continuous.
            btn[n].anchoredPosition = new Vector2(x, 0);
            btn[n + 3].anchoredPosition = new Vector2(x, 240);

            text[n].text = z.ToString();
            // Only the last five steps slow down. For reel 0, waits 1–15 take 0.1 s and waits
            // 16–20 take 0.15 to 0.35 s, giving 1.5 + 1.25 = 2.75 s in total.
            if (i > steps - 6)
            {
                t += 0.05f;
            }
            // The incoming cell gets the real digit on the final step, so the reel stops showing
            // digit.
            if (i == steps - 1)
            {
                z = digit;
            }
            else
                z = randif(z);
            text[n + 3].text = z.ToString();
        }


    }

    int randif(int n)
    {
        // The loop rerolls until the digit differs from n. A value of n outside 0–9 is returned on
        // the first roll.
        while (true)
        {
            int a = Random.Range(0, 10);
            if (a != n)
            {
                return a;
            }
        }
    }

    private void OnEnable()
    {
        nowPopup = this;
    }

    public override void tyback()
    {
        if (guanbtn.activeSelf)
        {
            // The base handling runs first, and then the same close path as the close button,
            // including its report.
            base.tyback();
            guan();
        }
    }
}
