/*
 * Runs a prize wheel popup. chuangj clones this object under the shared overlay, hands it a
 * Spesale reference and calls open, which darkens the overlay, picks the winning slot, starts the
 * appear animation and rim-light coroutine, and sets localized sprites. Spain turns the wheel to
 * that slot, awards its coins and schedules the close. callback restores the overlay alpha to 0.4
 * and calls Spesale.open(false). Subclasses override initim, zhuanpactive and Spainaction.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


//在主题2，3，4  覆盖此类
public class LuckDay : tanchuang
{
    //scritableObject  的引用
    public Spesale spe;
    //转盘转动
    public Transform wheeltran;
    public Button spainbtn;
    //外部的箭头转动
    public Transform deng;
    public GameObject guanbtn;
    public Transform[] jinbis;
    /// <summary>
    /// Winning slot 0 to 5, chosen in open before the spin so the wheel angle and the coin award
    /// agree.
    /// </summary>
    int slot;
    Image zhepanl;
    public Image titleim;
    //转动速度 
    protected int sudu = 1;
    public void chuangj(Spesale sp)
    {
        ShareClass.zhepanlset(true);
        // Instantiate with true keeps world space while parenting, so position and scale are reset
        // right after.
        Transform tran = Instantiate(transform, ShareClass.zhepanl.transform, true);
        tran.localPosition = Vector2.zero;
        tran.localScale = Vector2.one;
        LuckDay lucky = tran.GetComponent<LuckDay>();
        lucky.spe = sp;
        lucky.open();

    }
    void open()
    {
        zhepanl = ShareClass.zhepanl.GetComponent<Image>();
        zhepanl.color = new Color(0, 0, 0, 0.8f);//冲0.4变到0.8
        // 0 to 999 modulo 10 gives 0 to 9 evenly, so slot odds are 10% for 0, 2 and 3, 20% for 1
        // and 5, and 30% for 4. Example: 457 gives 7, slot 4.
        int randomint = Random.Range(0, 1000);
        randomint %= 10;//%10
        if (randomint == 0)
        {
            slot = 0;//150
        }
        else if (randomint < 3)
        {
            slot = 1;//30
        }
        else if (randomint == 3)
        {
            slot = 2;//90
        }
        else if (randomint == 4)
        {
            slot = 3;//120
        }
        else if (randomint < 8)
        {
            slot = 4;//50
        }
        else
        {
            slot = 5;//75
        }
        zhuanpactive();
        initim();
    }
    protected virtual void initim()
    {
        SpriteScriptableObject sp0 = Resources.Load<SpriteScriptableObject>("Sprite/" + ShareClass.languageNow);
        sp0.Init();

        titleim.sprite = sp0.nameSpriteDir[string.Format("daily-{0}-0", ShareClass.languageNow)];
        Image btnim = spainbtn.transform.Find("spinim").GetComponent<Image>();
        btnim.sprite = sp0.nameSpriteDir[string.Format("spin-{0}-2", ShareClass.languageNow)];
    }
    public void Spain()
    {

        //按钮不可点击
        spainbtn.interactable = false;

        PlaySound.Psound.playsound(0);
        int[] jifens = { 150, 30, 90, 120, 50, 75 };
        // Each slot spans 60 degrees, and 1800 adds five full turns. The jitter of -25 to 24 stays
        // inside a slot. Example: slot=2 with jitter 10 gives 1930.
        int randomrou = Random.Range(-25, 25); //-25,25 最大范围
        wheeltran.DORotate(new Vector3(0, 0, randomrou + 60 * slot + 1800), 3, RotateMode.FastBeyond360).SetEase(Ease.InOutQuad);

        // The slot's coin value is added alongside the 3-second spin, and backAction gets 4.6
        // instead of the 0 plain closes pass.
        scjinbi.single.addcoin(jifens[slot], jinbis[slot], 3, false);
        backAction(transform, 3 + 1.6f);
        Spainaction();
        //充值界面不需要记录每日奖励的原因
        StasticsReporter.reportDailyBonusSigninVsNot(true);
        StasticsReporter.reportDailyContinuousLogin();

    }
    protected virtual void zhuanpactive()
    {

        appearAction(transform, 0);
        //外转盘的透明颜色变化步骤
        StartCoroutine("dengzhuan");
    }
    protected virtual void Spainaction()
    {
        StopCoroutine("dengzhuan");

    }
    IEnumerator dengzhuan()
    {
        yield return new WaitForSeconds(0.3f);
        int angle = 0;
        while (true)
        {
            // The rim steps through 60, 120, 180, 240, 300 and 0 degrees, one step every 0.5/sudu
            // seconds, so sudu 1 gives half a second.
            angle = (angle + 60) % 360;
            deng.localEulerAngles = new Vector3(0, 0, angle);
            yield return new WaitForSeconds(0.5f / sudu);
        }

    }
    public void guanbi()
    {
        PlaySound.Psound.playsound(0);
        backAction(transform, 0);
        //充值界面不需要记录每日奖励的原因
        StasticsReporter.reportDailyBonusSigninVsNot(false);
    }
    //添加回调，让对话框能重新开启
    protected override void callback()
    {
        base.callback();
        ShareClass.zhepanlset(false);
        // Restores the overlay alpha that open raised to 0.8.
        zhepanl.color = new Color(0, 0, 0, 0.4f);
        Spesale.open(false);
    }
    public override void tyback()
    {
        // The back action is ignored while the close button is hidden.
        if (guanbtn.activeSelf)
        {
            base.tyback();
            guanbi();
        }
    }
    void OnEnable()
    {
        nowPopup = this;
    }
}
