using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Hint bar of a level: the hint button (one letter) and the letter-hint button (every hidden cell
/// of one letter, seletkey). init prepares them per level and opens their guide (hintyd) when due.
/// "mulhintLV" keeps the last level a letter hint was used on: one per level, and its key also
/// marks the letter-hint guide as done.
/// </summary>
public class Mulhint : MonoBehaviour
{
    public static Mulhint single;

    public Transform hintTran;      // hint button; its child "Text" shows the price
    public Transform mulhintTran;   // letter-hint button; its child "Text" shows the price
    public GameObject hintpg;       // hint effect of the old theme (hintScal)
    public string seletkey;         // letter the letter hint reveals
    public bool Isyd;               // a hint guide opened for this level

    void Awake()
    {
        single = this;
    }

    /// <summary>
    /// Per level. No guide opens when frogGuideShown is set.
    /// </summary>
    public void init(bool frogGuideShown)
    {
        Isyd = false;
        fhKuang();
        replaceText(0);
        if (frogGuideShown)
        {
            return;
        }
        if (ShareClass.guan >= 20 && !PlayerPrefs.HasKey(ShareClass.HINTYD))
        {
            Isyd = true;
            hintyd.yd(0);
        }
        else if (mulhintTran.gameObject.activeSelf && !PlayerPrefs.HasKey(ShareClass.MULHINTLV))
        {
            Isyd = true;
            kuang(1);
            hintyd.yd(1);
        }
    }

    /// <summary>
    /// After the board changed: the tile frames go, the letter with the most hidden cells is
    /// chosen, and the letter-hint button shows while it can be used.
    /// </summary>
    public void fhKuang()
    {
        kuang(0);
        seletkey = pick();
        bool on = seletkey != string.Empty && NewCelue.single.MulActive() &&
            PlayerPrefs.GetInt(ShareClass.LETTERHINTSPRICE5_2, 1) != 0;
        mulhintTran.gameObject.SetActive(on);
        replaceText(1);
    }

    /// <summary>
    /// Price labels: 0 the hint, otherwise the letter hint (priced by the level's key count).
    /// </summary>
    public void replaceText(int n)
    {
        if (n == 0)
        {
            hintTran.Find("Text").GetComponent<Text>().text = NewCelue.single.GethintPrice().ToString();
        }
        else if (KeyParent.keynum >= 3)
        {
            mulhintTran.Find("Text").GetComponent<Text>().text = NewCelue.single.GetLetterHintsCoins(KeyParent.keynum).ToString();
        }
    }

    /// <summary>
    /// Hint button: one hidden letter for GethintPrice coins. Inside its guide the hint is free and
    /// closes the guide; with too few coins the shop opens.
    /// </summary>
    public void hintbtn()
    {
        PlaySound.Psound.playsound(0);
        bool free = tanchuang.tcName == "hintyd";
        int price = NewCelue.single.GethintPrice();
        if (!free && PlayerPrefs.GetInt(ShareClass.TOTALCOIN) < price)
        {
            shangcParent.shangcbtn(false);
            return;
        }
        if (!GameScene.single.hint())
        {
            return;
        }
        pay(free, price);
        StasticsReporter.ReportHintUse4_7(0);
    }

    /// <summary>
    /// Letter-hint button: every hidden cell of seletkey for GetLetterHintsCoins(key count) coins,
    /// once per level; free inside its guide.
    /// </summary>
    public void mulhintbtn()
    {
        PlaySound.Psound.playsound(0);
        bool free = tanchuang.tcName == "hintyd";
        int price = NewCelue.single.GetLetterHintsCoins(KeyParent.keynum);
        if (!free && PlayerPrefs.GetInt(ShareClass.TOTALCOIN) < price)
        {
            shangcParent.shangcbtn(false);
            return;
        }
        pay(free, price);
        PlayerPrefs.SetInt(ShareClass.MULHINTLV, ShareClass.guan);
        StasticsReporter.reportLetterHintsPurchase(KeyParent.keynum, seletkey[0]);
        StasticsReporter.ReportHintUse4_7(1);
        GameScene.single.letterhint(seletkey);
        fhKuang();
    }

    void pay(bool free, int price)
    {
        if (free)
        {
            tanchuang.nowPopup.tyback();
        }
        else
        {
            scjinbi.single.addcoin(-price);
        }
    }

    // The letter with the most hidden cells; a cell shared by two words counts once.
    string pick()
    {
        string[] words = GameScene.single.LevelWord;
        ValueParent[][] tiles = GameScene.single.Wordv;
        List<ValueParent> seen = new List<ValueParent>();
        Dictionary<char, int> counts = new Dictionary<char, int>();
        string best = string.Empty;
        int max = 0;
        for (int i = 0; i < tiles.Length; i++)
        {
            for (int j = 0; j < tiles[i].Length; j++)
            {
                if (tiles[i][j].Vtype != ValueParent.type.table || seen.Contains(tiles[i][j]))
                {
                    continue;
                }
                seen.Add(tiles[i][j]);
                char c = words[i][j];
                int n;
                counts.TryGetValue(c, out n);
                counts[c] = ++n;
                if (n > max)
                {
                    max = n;
                    best = c.ToString();
                }
            }
        }
        return best;
    }

    // Frames on the hidden cells of seletkey (1), or off on every cell (0).
    void kuang(int n)
    {
        string[] words = GameScene.single.LevelWord;
        ValueParent[][] tiles = GameScene.single.Wordv;
        for (int i = 0; i < tiles.Length; i++)
        {
            for (int j = 0; j < tiles[i].Length; j++)
            {
                bool on = n == 1 && tiles[i][j].Vtype == ValueParent.type.table && words[i][j].ToString() == seletkey;
                tiles[i][j].kuanforyd(on ? 1 : 0);
            }
        }
    }
}
