/*
 * One-time guide that lifts every object tagged Gamebutton into panl over a darker overlay and
 * puts them back on close. IsYd opens it only when the saved version is below 4.8 and the marker
 * key is absent; a missing version key reads 0. Start then sets the marker, so the guide shows
 * once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Language;
/// <summary>
/// //老版本特殊引导（4.8）
/// </summary>
public class btnchangeYd : tanchuang
{
    public Transform panl;  
    private CanvasGroup grop;   //按钮组
    List<Transform> Parentarr = new List<Transform>();   //按钮的父物体数组
    List<Transform> btnarr = new List<Transform>();      //按钮数组
    //预制体加载条件
    public new static bool IsYd()
    {
        if (PlayerPrefs.GetFloat("lbanben") < 4.8f && !PlayerPrefs.HasKey("gamebtnchangein4_8"))
        {
            CreatPrefabsForName("btnchangeYd", 0, false);
            return true ;
        }
        return false;
    }
    void Start()
    {
        grop = panl.GetComponent<CanvasGroup>();
        PlayerPrefs.SetInt("gamebtnchangein4_8", 1);
        ShareClass.zhepanl.GetComponent<Image>().color = new UnityEngine.Color(0, 0, 0, 0.6f);
        StartCoroutine(init()); //协程加载，避免与父物体的Init方法冲突。
    }
    IEnumerator init()
    {
        // Waits one frame before collecting buttons. Each button's old parent is stored at the
        // same index as the button, which guanbi relies on.
        yield return 0;
        GameObject[] btnDire = GameObject.FindGameObjectsWithTag("Gamebutton");//当前场景按钮盘子的UI数组
        foreach(GameObject btnObj in btnDire)
        {
            Transform tran = btnObj.transform;
            btnarr.Add(tran);
            Parentarr.Add(tran.parent);
            tran.SetParent(panl);
        }
    }

    public void guanbi()
    {
        PlaySound.Psound.playsound(0);
        int btnCount = Parentarr.Count; //按钮数量
        grop.interactable = true;
        for (int i = 0; i < btnCount; i++)
        {
            btnarr[i].SetParent(Parentarr[i]);
        }
        ShareClass.zhepanlset(false);
        // Restores the overlay colour that Start darkened to 0.6 alpha.
        ShareClass.zhepanl.GetComponent<Image>().color = new UnityEngine.Color(0, 0, 0, 0.4117647f);
    }
    private void OnEnable()
    {
        tanchuang.nowPopup = this;
    }
    public override void tyback()       //重写基类返回按钮
    {
        base.tyback();
        guanbi();
    }
}
