/*
 * Pools the letter key buttons and word value buttons for the level. Getkbtn and Getvbtn reuse the
 * first pooled object or instantiate a prefab under its panel, while clearK and clearV reset an
 * object, deactivate it and return it to the pool. single is set in Awake so other components can
 * reach the pools from their Start.
 */
using System.Collections.Generic;
using UnityEngine;

public class valueKeyarry : MonoBehaviour {
    /// <summary>
    /// 值对象的父对象   单词
    /// </summary>
    public Transform valuePanl;
    /// <summary>
    /// 字母对象的父对象 键盘
    /// </summary>
    public Transform keyPanl;
    /// <summary>
    /// 字母对象的预制
    /// </summary>
    public Transform Keybtn;
    /// <summary>
    /// 值对象的预制
    /// </summary>
    public Transform Valuebtn;
    /// <summary>
    /// 字母对象的列表
    /// </summary>
    List<KeyParent> keylist = new List<KeyParent>();
    /// <summary>
    /// 值对象的列表
    /// </summary>
    List<ValueParent> Valuelist = new List<ValueParent>();
    /// <summary>
    /// 静态字段
    /// </summary>
    public static valueKeyarry single;
    void Awake () {
        single = this;
	}
    
    /// <summary>
    /// 获取一个字母的值对象
    /// </summary>
    /// <returns>字母的值对象</returns>
    public ValueParent Getvbtn()//获得值对象
    {
        ValueParent v;
        // New value objects are parented to valuePanl; pooled ones keep whatever parent they had
        // when cleared.
        if (Valuelist.Count == 0)
        {
            Transform t = GameObject.Instantiate<Transform>(Valuebtn);
            t.SetParent(valuePanl); 
            t.localScale = Vector2.one;
            // Non-normal themes start at scale 0 so the pop-in effect can grow them.
            if (ShareClass.Theme != ThemeType.normal)
            {
                t.localScale = Vector2.zero;
            } // 当引入“闪着放大”特效效果的时候，对象的本来大小是 1。为了执行效果有一个放大再缩小的效果，就先把他缩小成 0 
            t.localPosition= Vector3.zero;
            v = t.GetComponent<ValueParent>();
        }
        else
        {
            v = Valuelist[0];
            v.gameObject.SetActive(true);

            if (ShareClass.Theme != ThemeType.normal)
            {
                v.transform.localScale = Vector2.zero;
            } // 当引入“闪着放大”特效效果的时候，对象的本来大小是 1。为了执行效果有一个放大再缩小的效果，就先把他缩小成 0 
            Valuelist.RemoveAt(0);
        }
        return v;
    }
    /// <summary>
    /// 获取一个空余的字母对象
    /// </summary>
    /// <returns></returns>
    public KeyParent Getkbtn()
    {
        KeyParent k;
       
        if (keylist.Count == 0)
        {
            Transform t = GameObject.Instantiate<Transform>(Keybtn);
            t.SetParent(keyPanl);
            // Scale starts at 0 only when the letter show animation is on and the theme is not
            // normal; otherwise it is 1.
            if (GameScene.useLetterScaleShowAni && ShareClass.Theme != ThemeType.normal)
            {
                t.localScale = Vector2.zero;
            }
            else
            {
                t.localScale = Vector2.one;
            }
            t.localPosition = Vector3.zero;
            k = t.GetComponent<KeyParent>();
        }
        else
        {
            // A reused key is returned still inactive, as clearK left it, so the caller must
            // activate it.
            k = keylist[0];
            k.keySetForbuy(false);
            keylist.RemoveAt(0);
        }
        return k;
    }
    /// <summary>
    /// 清空和回收一个字母对象
    /// </summary>
    /// <param name="k">字母对象</param>
    public void clearK(KeyParent k)
    {
        k.hasvalue = false;
        k.gameObject.SetActive(false);
        // Rotation is reset so a reused key starts upright.
        k.transform.localEulerAngles = Vector3.zero;
        keylist.Add(k);
    }
    /// <summary>
    /// 清空和回收一个值对象
    /// </summary>
    /// <param name="v">值对象</param>
    public void clearV(ValueParent v)
    {
        // The Contains check keeps the same value object from entering the pool twice and being
        // handed to two callers.
        if (Valuelist.Contains(v))
        {
            return;
        }
        v.gameObject.SetActive(false);
        v.xingpanl.SetActive(false);
        // Empty text and 0 clear the object's shown value before reuse.
        v.setValue(string.Empty,0);
        Valuelist.Add(v);
    }
}
