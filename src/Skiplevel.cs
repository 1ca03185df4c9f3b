using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Skip-level offer. init sets it up per level: while skipping is on, the popup opens each time
/// the level's counter "skiplevelnum4_4" reaches one of NewCelue.skipnum's thresholds. Buying
/// costs NewCelue.skipCoin coins and moves on to the next level.
/// </summary>
public class Skiplevel : tanchuang
{
    // Bumped by init, so the watch of an earlier level stops.
    static int run;

    public Text coinText;

    public static void init(int letterCount, int wordCount)
    {
        run++;
        if (!NewCelue.single.SkipLevelActive(letterCount))
        {
            return;
        }
        GameScene.single.StartCoroutine(watch(run, NewCelue.single.skipnum(letterCount, wordCount)));
    }

    static IEnumerator watch(int id, List<int> nums)
    {
        // Thresholds already passed (a level resumed) are not offered again.
        int i = 0;
        while (i < nums.Count && nums[i] <= PlayerPrefs.GetInt("skiplevelnum4_4"))
        {
            i++;
        }
        while (id == run && i < nums.Count)
        {
            yield return null;
            if (PlayerPrefs.GetInt("skiplevelnum4_4") >= nums[i] && !ishaveNowPopup())
            {
                i++;
                CreatPrefabsForName("Skiplevel");
            }
        }
    }

    void Start()
    {
        coinText.text = NewCelue.single.skipCoin().ToString();
    }

    public void skipbtn()
    {
        PlaySound.Psound.playsound(0);
        int coin = NewCelue.single.skipCoin();
        if (PlayerPrefs.GetInt(ShareClass.TOTALCOIN) < coin)
        {
            shangcParent.shangcbtn(false);
            return;
        }
        scjinbi.single.addcoin(-coin);
        StasticsReporter.reportSkiplevel((ShareClass.guan + 1).ToString());
        ShareClass.zhepanlset(false);
        GameScene.single.skiplevel();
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
