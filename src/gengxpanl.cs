/*
 * Shows the update notice and starts a startup chain of popups. gxts picks noticeType from the
 * saved version and the NewCelue remind count. If a notice is due it opens this panel; otherwise
 * it tries the daily gift panel and then Daily. Start fills the texts from the language table for
 * type 1 or from NewCelue for type 2, and callback continues the chain when the panel closes.
 */
using DG.Tweening;
using Language;
using UnityEngine;
using UnityEngine.UI;

public class gengxpanl : tanchuang
{
    public Text title;
    public Text content;
    public Text button;
    public GameObject guanbtn;
    static int noticeType = 0;            //0没更新、1是版本更新，2是拉新更新
    void Start()
    {
        if (noticeType == 1) { 
            title.text = LanguageService.Instance.GetStringByKey("What's NEW", string.Empty);
            content.text = LanguageService.Instance.GetStringByKey("WoatContent", string.Empty);
            button.text = LanguageService.Instance.GetStringByKey("Got it", string.Empty);
        } else {   
            int remind = NewCelue.single.getRemindTimes();
            string[] contenttitle = NewCelue.single.getUpdateContent();
            title.text = contenttitle[0];
            content.text = contenttitle[1];
            button.text = contenttitle[2];
            // A remind count of 100 hides the close button. After that, guan, tyback and
            // getorUpdate can no longer close the panel.
            if (remind == 100)
            {
                guanbtn.SetActive(false);
            }
        }
        
    }
    public static bool gxts()
    {
        // An old save (stored version below 4.0, or none) shows the "what's new" text only when
        // one of the NewCelue features is active. Otherwise noticeType -1 skips all notices.
        if (4.0f - PlayerPrefs.GetFloat("banben") > 0.01f)
        {
            if (NewCelue.single.fbactive() || NewCelue.single.Askactive())
            {
                noticeType = 1;
            }
            else
            {
                noticeType = -1;
            }
        }
        // Saving the current version here means the old-save test reads the new value on the next
        // call.
        PlayerPrefs.SetFloat("banben", GameData.banbenNow); //提示框只提一次 
        if (noticeType == 0)
        {
            int remind = NewCelue.single.getRemindTimes();
            int next = PlayerPrefs.GetInt("remindversion4_0");
            // A type 2 notice is due when NewCelue asks for reminders and the stored
            // remindversion4_0 is lower than that count.
            if (remind > 0 && next < remind)
            {
                noticeType = 2;
            }
        }
        if (noticeType > 0)
        {
            CreatPrefabsForName("gengxPanl", 0, true);
            return true;
        }
        else
        {
            if (giftPanl.giftday())
            {
                return true;
            }
            if (Daily.dailytype > 1)
            {
                Daily.Open();
                return true;
            }
            
        }
        return false;
    }
    public void getorUpdate()
    {
        PlaySound.Psound.playsound(0);
        if (noticeType == 2)
        {
            ShareClass.rate();
        }
        if (guanbtn.activeSelf)
        {
            callback();
        }
       
    }
    public void guan()
    {
        PlaySound.Psound.playsound(0);
        if (guanbtn.activeSelf)
        {
            backAction(transform);
        }
    }
    protected override void callback()
    {
        ShareClass.zhepanlset(false);
        gameObject.SetActive(false);
        if (!giftPanl.giftday() && Daily.dailytype > 1)
        {
            Daily.Open();
        }
        // Setting noticeType to -1 stops this notice from reappearing in this session.
        noticeType = -1;
    }
    private void OnEnable()
    {
        tanchuang.nowPopup = this;
    }
    public override void tyback()       //重写基类返回按钮
    {
        base.tyback();
        guan();
    }
}
