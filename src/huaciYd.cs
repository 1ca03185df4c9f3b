/*
 * Swipe tutorial popup that finds the key buttons for the first two letters of the level's first
 * word, lifts them onto the popup, draws a line between them and loops a hand moving from the
 * first to the second. Start must run init before the key and line setup, because both read start
 * and finish. syd marks the tutorial as open until guan puts the keys and value objects back under
 * their panels, clears the flags and hides the popup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class huaciYd : tanchuang {
    public RectTransform xian, shou;
    /// <summary>
    /// 线的长度
    /// </summary>
    public int length;
    //开始
    private KeyParent start;
    //结束
    private KeyParent finish;
    //两个父对象存储用
    private Transform valuePanl, keypanl;
    //消息
    public Text t;
    DG.Tweening.Sequence sAction;
    ValueParent[] value;

    public static bool syd = false;
    void Start() {
        setposition();
        init();
        valuePanl = valueKeyarry.single.valuePanl;
        keypanl = valueKeyarry.single.keyPanl;
        PlayerPrefs.SetInt("huaciyd", 1);
        syd = true;

        start.huacflag = true;
        finish.huacflag = true;
        setKeyposition();
        xianwz();
    }
    /// <summary>
    /// 把自己挂在两个父对象上
    /// </summary>
    void setKeyposition() {
        // anchoredPosition is saved before SetParent and restored after, so each key keeps the
        // same anchored offset under the popup.
        RectTransform rt = start.transform as RectTransform;
        Vector3 v = rt.anchoredPosition;
        start.transform.SetParent(this.transform);
        rt.anchoredPosition = v;

        rt = finish.transform as RectTransform;
        v = rt.anchoredPosition;
        finish.transform.SetParent(this.transform);
        rt.anchoredPosition = v;

        // Moving both to first sibling draws them behind the popup's own children, such as the
        // line and the hand; finish ends up first.
        start.transform.SetAsFirstSibling();
        finish.transform.SetAsFirstSibling();
    }
    /// <summary>
    /// 设置自己的初始位置
    /// </summary>
    void setposition() {
        RectTransform rt=this.transform as RectTransform;
        float height = GameMatch.canvasSize.y;
        // Offset below centre is half the canvas height minus 485/1920 of it minus 20; a 1920-tall
        // canvas gives 960-485-20=455, so y=-455.
        height = height * 0.5f - (height * 485f / 1920) - 20;
        rt.anchoredPosition = new Vector2(0, -height);
    }
    void init()
    {
        string word = GameScene.single.LevelWord[0];
        char[] s = word.ToCharArray();
        List<KeyParent> list = GameScene.single.getkeylist;
        // List.Find returns null when no key shows the letter; the word needs at least two
        // characters.
        start = list.Find(delegate (KeyParent s1)
        {
            return s1.tvalue == s[0].ToString();
        });
        finish = list.Find(delegate (KeyParent s1)
        {
            return s1.tvalue == s[1].ToString();
        });
        string format = Language.LanguageService.Instance.GetStringByKey("HelpYd", string.Empty);

        // The localized format receives the first letter, the second letter and the whole word as
        // {0}, {1} and {2}.
        t.text = string.Format(format, s[0], s[1], word);

        value = GameScene.single.Wordv[0];
    }
    public static void Open()
    {
        CreatPrefabsForName("huaciYd", 0f, false);
    }

    void xianwz()//创建线
    {
        RectTransform r1 = start.transform as RectTransform;
        RectTransform r2 = finish.transform as RectTransform;
        Vector3 v2 = r2.anchoredPosition;
        Vector3 v1 = r1.anchoredPosition;
        xian.anchoredPosition = v1;

        Vector2 v = v2 - v1;
        // Angle in degrees and length of the vector from start to finish, e.g. (100,100) gives 45°
        // and about 141. The line is anchored at start, stretched to that length and rotated.
        float angle = Mathf.Atan2(v.y, v.x) * 180 / 3.1415926f;
        float distance = Mathf.Sqrt(v.y * v.y + v.x * v.x);
        xian.sizeDelta = new Vector2(distance, length);
        xian.transform.rotation = Quaternion.Euler(0, 0, angle);
        shou.localPosition = r1.localPosition; 
        // Non-normal themes shift the hand 45 units right at both ends of its path.
        if (ShareClass.Theme != ThemeType.normal)
        {
           shou.localPosition= new Vector3(shou.localPosition.x+45, shou.localPosition.y, shou.localPosition.z);
        }
        Image shouim = shou.GetComponent<Image>();
        sAction = DOTween.Sequence();

        Vector3 fP = r2.localPosition;
        if (ShareClass.Theme != ThemeType.normal)
        {
            fP = new Vector3(fP.x + 45, fP.y , fP.z);
        }
        sAction.Append(shou.DOLocalMove(fP, 1.5f));  // “角标”移动到目标位置耗时1.5秒

        sAction.Append(shouim.DOFade(0, 0.5f));   // 角标在0.5秒内淡出

        // SetLoops(-1) repeats the move-then-fade sequence until guan kills it.
        sAction.SetLoops(-1).OnComplete(() => {
            shouim.color = Color.white;  // 重新恢复角标颜色


        });
    }
    public void guan()
    {
        syd = false;
        // Keys go back to keypanl before their references are dropped; guan is also reached
        // through tyback.
        start.transform.SetParent(keypanl);
        finish.transform.SetParent(keypanl);

        start.huacflag = false;
        finish.huacflag = false;

        start = null;
        finish = null;
        sAction.Kill(); // 角标动画关闭

        // Only the first two value objects of the first word are returned to valuePanl.
        for (int i = 0; i < 2; i++)
        {
            value[i].transform.SetParent(valuePanl);
        }

        value = null;

        ShareClass.zhepanlset(false);
        this.gameObject.SetActive(false);
    }
    private void OnEnable()
    {
        nowPopup = this;
    }
    public override void tyback()
    {
        base.tyback();
        guan();
    }
}
