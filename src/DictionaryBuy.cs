using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Word-definition panel of English levels (prefab "DictionaryPanl"). It offers the definition of
/// a tapped word for NewCelue.GetDefinition(length) coins or a reward video; the word's unfound
/// letters stay hidden. The word comes from Open and is kept for FreeBuy and OpenDicPanel.
/// </summary>
public class DictionaryBuy : tanchuang
{
    static string word;
    static List<int> hidden;
    // The panel opens on the definition instead of the offer.
    static bool show;

    public Text wordText;
    public Text meanText;
    public Text coinText;
    public GameObject buyobj;

    /// <summary>
    /// hiddenIdx holds the positions of the letters not found yet; without it (the "Dicyd" guide)
    /// the definition is shown at once.
    /// </summary>
    public static void Open(string w, List<int> hiddenIdx = null)
    {
        word = w;
        hidden = hiddenIdx;
        show = hiddenIdx == null;
        if (hiddenIdx != null)
        {
            StasticsReporter.reportDic(hiddenIdx.Count == 0 ? 0 : 1);
        }
        else
        {
            PlayerPrefs.SetInt("havedicyd", 1);
        }
        CreatPrefabsForName("DictionaryPanl");
    }

    /// <summary>
    /// The reward video was watched: the kept word's definition is granted.
    /// </summary>
    public static void FreeBuy()
    {
        show = true;
    }

    /// <summary>
    /// Opens the panel on the kept word's definition.
    /// </summary>
    public static void OpenDicPanel()
    {
        CreatPrefabsForName("DictionaryPanl");
    }

    void Start()
    {
        char[] c = word.ToCharArray();
        if (hidden != null)
        {
            foreach (int i in hidden)
            {
                c[i] = '?';
            }
        }
        wordText.text = new string(c);
        coinText.text = NewCelue.single.GetDefinition(word.Length).ToString();
        setshow();
    }

    void setshow()
    {
        buyobj.SetActive(!show);
        meanText.gameObject.SetActive(show);
        string mean;
        DictionaryValue.dic.TryGetValue(word.ToUpper(), out mean);
        meanText.text = mean;
    }

    public void buy()
    {
        PlaySound.Psound.playsound(0);
        int coin = NewCelue.single.GetDefinition(word.Length);
        if (PlayerPrefs.GetInt(ShareClass.TOTALCOIN) < coin)
        {
            shangcParent.shangcbtn(false);
            return;
        }
        scjinbi.single.addcoin(-coin);
        // Type 0: every letter of the word was already found.
        int type = hidden.Count == 0 ? 0 : 1;
        // "en_wordbuy" counts every definition bought before this one.
        int n = PlayerPrefs.GetInt("en_wordbuy");
        StasticsReporter.reportDic(2 + type);
        StasticsReporter.reportDicWord(word, type, n);
        PlayerPrefs.SetInt("en_wordbuy", n + 1);
        show = true;
        setshow();
    }

    public void video()
    {
        PlaySound.Psound.playsound(0);
        ShareClass.zhepanlset(false);
        VideoWatchGetJieShi.Open(word, hidden);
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
