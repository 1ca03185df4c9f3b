/*
 * Shows a hint tutorial overlay. yd stores the type and creates the prefab. Start borrows the word
 * panel and the hint button (single hint for type 0, multi hint otherwise), records their parents
 * and moves them under this overlay with a pulsing hand and the free-hint object. guanbi puts them
 * back and hides the shared overlay.
 */
using Language;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class hintyd : tanchuang
{
    Transform Vparent;  //valuePanl父物体
    Transform Hparent;  //气泡父物体
    Transform ValuePanl;//文字
    Transform Hint;     //提示图标
    GameObject Ht;      //生成的文字
    GameObject hZheim;      //遮罩Im
    Sequence Saction;   //动作
    public Transform shou;
    public Transform freeobj;   //免费相关物体
    static int type;
    public GameObject[] contentobj;
    public Text Multext;
    void Start()
    {
        ValuePanl = valueKeyarry.single.valuePanl;
        Vparent = ValuePanl.parent;
        // Vparent and Hparent keep the original parents so guanbi can move the borrowed objects
        // back.
        ValuePanl.SetParent(transform);
        if (type == 0)
        {
            Hint = Mulhint.single.hintTran;
            // Type 0 marks the hintyd key. Type 1 instead shows the second content object, with
            // the selected key in its text.
            PlayerPrefs.SetInt("hintyd", 1);
        }
        else
        {
            ValuePanl.SetAsFirstSibling();
            Hint = Mulhint.single.mulhintTran;
            contentobj[0].SetActive(false);
            contentobj[1].SetActive(true);
            // When letterfrequency5_2 is saved as 0 and letterhintsprice5_2 as non-zero, the
            // content moves to y 300. The same setting hides the hint's zheim child below for
            // non-normal themes of type 1.
            if(PlayerPrefs.HasKey("letterfrequency5_2") && PlayerPrefs.GetInt("letterfrequency5_2") == 0 &&
                PlayerPrefs.HasKey("letterhintsprice5_2") && PlayerPrefs.GetInt("letterhintsprice5_2") != 0)
            {
                RectTransform rt = contentobj[1].GetComponent<RectTransform>();
                var posv =  rt.anchoredPosition;
                var headY =300.0f; ;
                rt.anchoredPosition = new Vector2(posv.x,headY);
            }
            Multext.text = string.Format(LanguageService.Instance.GetStringByKey("MulhintydContent",string.Empty),
                Mulhint.single.seletkey);
        }       
        Hparent = Hint.parent;
        Hint.SetParent(transform);
        Hint.SetAsLastSibling();
        // The hint needs a child named Text. It is hidden while the overlay is up and shown again
        // by guanbi.
        Ht = Hint.Find("Text").gameObject;
        Ht.SetActive(false);//提示文字
        //差异化第一次，不出现提示底部气泡
        if (PlayerPrefs.HasKey("letterfrequency5_2") && PlayerPrefs.GetInt("letterfrequency5_2") == 0 &&
                PlayerPrefs.HasKey("letterhintsprice5_2") && PlayerPrefs.GetInt("letterhintsprice5_2") != 0 &&
                ShareClass.Theme != ThemeType.normal && type == 1)
        {
            hZheim = Hint.Find("zheim").gameObject;
            hZheim.SetActive(false);
        }
        
        freeobj.SetParent(Hint);
        freeobj.localPosition = Vector2.zero;
        shoudong();
    }

    public static void yd(int _type)
    {
        type = _type;
        CreatPrefabsForName("hintyd", 0, false);
    }

    public void shoudong()
    {
        Saction = DOTween.Sequence();
        shou.localScale = new Vector3(1.05f, 1.05f, 1.05f);
        Saction.Append(shou.DOScale(0.95f, 0.5f));
        Saction.Append(shou.DOScale(1.05f, 0.5f));
        Saction.SetLoops(-1, LoopType.Restart);
    }

    public void guanbi()
    {
        ValuePanl.SetParent(Vparent);
        Ht.SetActive(true);
        Hint.SetParent(Hparent);
        if (hZheim != null) hZheim.SetActive(true);
        ShareClass.zhepanlset(false);
        freeobj.SetParent(transform);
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
