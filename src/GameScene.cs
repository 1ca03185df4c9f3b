using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of the level controllers (gameCtroP, DailyGame): judges a swipe when the finger lifts,
/// fills the tiles of a found word, finishes the level, and saves and restores a level in
/// progress. Awake runs the subclass's wakeinit, which disables the controller of the other mode.
/// </summary>
public abstract class GameScene : MonoBehaviour
{
    public static GameScene single;
    //update5.8 in the themes the keys pop in one after another
    public static bool useLetterScaleShowAni = true;

    public xsTextP xText;
    [SerializeField] protected valueKeyarry vkarry;
    [SerializeField] protected Epanl ep;
    [SerializeField] protected Text title;
    [SerializeField] protected Button buykeyobj;

    // The level's words, their tiles [word][letter] and the words found so far.
    protected string[] vstr;
    protected ValueParent[][] valuearr;
    protected List<string> vstrF = new List<string>();
    protected int vfnum;
    protected List<int> wordLength = new List<int>();
    protected List<KeyParent> keylist = new List<KeyParent>();
    protected float Vsize;
    // Index of the special (star) word, -1 for none.
    protected int spWnum = -1;
    public bool sucflag;
    protected string testkey;
    protected point hintPosition;

    // The result is shown once per level, however many ad callbacks ask for it.
    bool sucstart;

    public string[] LevelWord { get { return vstr; } }
    public ValueParent[][] Wordv { get { return valuearr; } }
    public List<string> WordFinish { get { return vstrF; } }
    public List<KeyParent> getkeylist { get { return keylist; } }

    void Awake()
    {
        wakeinit();
    }

    void Start()
    {
        if (ShareClass.Theme != ThemeType.normal)
        {
            MySprite.initScenSprite("key");
        }
        initGame();
    }

    void Update()
    {
        // The keys only collect the swipe; the word is judged when the finger lifts.
        if (KeyParent.press && Input.GetMouseButtonUp(0))
        {
            KeyParent.press = false;
            checkWord();
        }
        // Back closes the top popup, otherwise it opens the pause popup.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (tanchuang.ishaveNowPopup())
            {
                tanchuang.nowPopup.tyback();
            }
            else
            {
                SettingP.Opentn(ShareClass.isDayGame ? "DailyPause" : "Pause");
            }
        }
    }

    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            jiluJINdu();
        }
    }

    void OnApplicationQuit()
    {
        jiluJINdu();
    }

    protected abstract void wakeinit();

    /// <summary>
    /// Shared start of every level; the subclass then loads the words and lays out tiles and keys.
    /// </summary>
    protected virtual void initGame()
    {
        Generalfunction.instance.setPanV((vkarry.valuePanl as RectTransform).rect.size);
        KeyParent.keys.Clear();
        KeyParent.press = false;
        sucstart = false;
    }

    /// <summary>
    /// The swiped letters, in order: a new level word is filled in; a found word shakes its tiles;
    /// a bonus word goes to the bonus panel; anything else is wrong. The keys are reset first,
    /// because their reset refreshes xText, which each answer then empties.
    /// </summary>
    void checkWord()
    {
        if (KeyParent.keys.Count == 0)
        {
            return;
        }
        string word = string.Empty;
        for (int i = 0; i < KeyParent.keys.Count; i++)
        {
            word += KeyParent.keys[i].tvalue;
        }
        KeyParent.keys[0].clear();

        int n = Array.IndexOf(vstr, word);
        if (n >= 0 && !vstrF.Contains(word))
        {
            vstrF.Add(word);
            vfnum++;
            ShareClass.PlayCombo++;
            ShareClass.isComboing = ShareClass.PlayCombo > 1;
            StartCoroutine(setValue(n));
            List<Vector3> position = new List<Vector3>();
            for (int i = 0; i < valuearr[n].Length; i++)
            {
                position.Add(valuearr[n][i].transform.position);
            }
            xText.zhenque(position, Vsize);
            return;
        }
        if (n >= 0)
        {
            for (int i = 0; i < valuearr[n].Length; i++)
            {
                DotweenAction.shake(valuearr[n][i].transform);
            }
            xText.cuowu();
            return;
        }
        int type = ep.containtype(word);
        if (type == 1)
        {
            xText.Eword();
            tishi.single.setText(1);
            StasticsReporter.reportLevelBonus(word);
            return;
        }
        if (type == 2)
        {
            tishi.single.setText(2);
        }
        else
        {
            if (!wordLength.Contains(word.Length))
            {
                tishi.single.setText(0);
            }
            // Wrong tries count towards the skip offer of a normal level.
            if (!ShareClass.isDayGame)
            {
                PlayerPrefs.SetInt("skiplevelnum4_4", PlayerPrefs.GetInt("skiplevelnum4_4") + 1);
            }
        }
        xText.cuowu();
    }

    /// <summary>
    /// Fills word n, which is already in vstrF. Its cells count as revealed at once (type 3 keeps
    /// their look), so the frog, the key counts and the save see them; they turn solid as the
    /// flying letters land. The last word of the level ends it.
    /// </summary>
    protected IEnumerator setValue(int n)
    {
        ValueParent[] tiles = valuearr[n];
        string s = vstr[n];
        for (int i = 0; i < tiles.Length; i++)
        {
            if (tiles[i].Vtype != 2)
            {
                tiles[i].setValue(s[i].ToString(), 3);
            }
        }
        keySyNum();
        bool last = !sucflag && vstrF.Count == vstr.Length;
        if (last)
        {
            sucflag = true;
        }
        setbeforSetValue(n);

        yield return new WaitForSeconds(0.3f);
        PlaySound.Psound.playsound(2);
        for (int i = 0; i < tiles.Length; i++)
        {
            tiles[i].setValue(s[i].ToString(), 2);
            tiles[i].ZoomPlay();
            yield return new WaitForSeconds(0.05f);
        }

        // The special word pays a coin for each of its stars.
        if (n == spWnum)
        {
            spWnum = -1;
            scjinbi.single.addcoin(Math.Min(speNum(s), s.Length), tiles[0].transform, 0f, false);
            PlayerPrefs.SetInt(ShareClass.SPELEVEL, ShareClass.guan);
        }
        valueArrf();
        jiluJINdu();
        if (last)
        {
            BeforSuccess();
        }
    }

    /// <summary>
    /// A word none of whose cells is hidden any more (revealed by hints or by crossing words) is
    /// found as well.
    /// </summary>
    protected virtual void valueArrf()
    {
        for (int i = 0; i < vstr.Length; i++)
        {
            if (vstrF.Contains(vstr[i]))
            {
                continue;
            }
            bool open = true;
            for (int j = 0; j < valuearr[i].Length; j++)
            {
                if (valuearr[i][j].Vtype == ValueParent.type.table)
                {
                    open = false;
                    break;
                }
            }
            if (open)
            {
                vstrF.Add(vstr[i]);
                StartCoroutine(setValue(i));
            }
        }
    }

    // A word was found: the idle hint shake starts over.
    protected virtual void setbeforSetValue(int n)
    {
        HintshakeP.clear();
    }

    protected virtual void BeforSuccess()
    {
        success();
    }

    protected abstract void success(bool skip = false);

    // Called when the post-level ad is over (or none was shown); shows the result once.
    public void startSuccesstor()
    {
        if (sucstart)
        {
            return;
        }
        sucstart = true;
        StartCoroutine(successtor());
    }

    IEnumerator successtor()
    {
        // Lets the last tile animation finish.
        yield return new WaitForSeconds(0.5f);
        ADfinish();
    }

    // Safety net: once no interstitial is showing, the result comes even if its callback was missed.
    protected IEnumerator jianc()
    {
        yield return new WaitForSeconds(1f);
        while (AD.ad.loadflag)
        {
            yield return null;
        }
        startSuccesstor();
    }

    protected abstract void ADfinish();

    /// <summary>
    /// Recycles the keys and tiles of the finished level and opens the next one in place.
    /// </summary>
    public void sucClear()
    {
        for (int i = 0; i < keylist.Count; i++)
        {
            vkarry.clearK(keylist[i]);
        }
        keylist.Clear();
        for (int i = 0; i < valuearr.Length; i++)
        {
            for (int j = 0; j < valuearr[i].Length; j++)
            {
                vkarry.clearV(valuearr[i][j]);
            }
        }
        ep.clear();
        initGame();
    }

    /// <summary>
    /// Restores a save of jiluJINdu: "found1,found2;" then one entry per word, each followed by
    /// ','; a found word is empty (its tiles, no longer hidden, do not read it), others show
    /// hidden letters as '0'. Saves older than 5.3 hold the found words only.
    /// </summary>
    protected void finishw(string saved)
    {
        string[] part = saved.Split(';');
        if (part[0] != string.Empty)
        {
            foreach (string w in part[0].Split(','))
            {
                int n = Array.IndexOf(vstr, w);
                if (vstrF.Contains(w))
                {
                    continue;
                }
                vstrF.Add(w);
                vfnum++;
                for (int i = 0; i < valuearr[n].Length; i++)
                {
                    valuearr[n][i].setValue(w[i].ToString(), 2);
                }
            }
        }
        if (part.Length < 2)
        {
            return;
        }
        string[] words = part[1].Split(',');
        for (int i = 0; i < vstr.Length; i++)
        {
            for (int j = 0; j < valuearr[i].Length; j++)
            {
                if (valuearr[i][j].Vtype == ValueParent.type.table && words[i][j] != '0')
                {
                    valuearr[i][j].setValue(words[i][j].ToString(), 1);
                }
            }
        }
    }

    public abstract void jiluJINdu();

    // Letters count: can word be spelled from the level's keys?
    protected bool testcanf(string word)
    {
        List<char> left = new List<char>(testkey.ToCharArray());
        foreach (char c in word)
        {
            if (!left.Remove(c))
            {
                return false;
            }
        }
        return true;
    }

    // Stars (coins) of the special word.
    protected int speNum(string specialWord)
    {
        return NewCelue.single.getSpewCoin();
    }

    protected virtual void initkeySyNum()
    {
        keySyNum();
    }

    /// <summary>
    /// Each key's count: the cells of words not yet found that hold its letter, hinted ones
    /// included (a cell shared by two words counts once). Keys of the same letter show the same count.
    /// </summary>
    void keySyNum()
    {
        List<ValueParent> seen = new List<ValueParent>();
        Dictionary<string, int> need = new Dictionary<string, int>();
        for (int i = 0; i < valuearr.Length; i++)
        {
            for (int j = 0; j < valuearr[i].Length; j++)
            {
                ValueParent v = valuearr[i][j];
                if (v.Vtype >= 2 || seen.Contains(v))
                {
                    continue;
                }
                seen.Add(v);
                string l = vstr[i][j].ToString();
                int c;
                need.TryGetValue(l, out c);
                need[l] = c + 1;
            }
        }
        for (int i = 0; i < keylist.Count; i++)
        {
            int c;
            need.TryGetValue(keylist[i].tvalue, out c);
            keylist[i].NuminG = c;
        }
    }

    /// <summary>
    /// Letter frequency: pays the price set by the config ("letterfrequency5_2"); with too few
    /// coins the shop opens and the button stays usable.
    /// </summary>
    public virtual void buykeybtn()
    {
        int price = PlayerPrefs.GetInt(ShareClass.LETTERFREQUENCYPRICE5_2);
        if (PlayerPrefs.GetInt(ShareClass.TOTALCOIN) < price)
        {
            buykeyobj.interactable = true;
            shangcParent.shangcbtn(false);
            return;
        }
        scjinbi.single.addcoin(-price);
        buykeySuccess();
        afterbuyKey();
    }

    protected abstract void buykeySuccess();

    protected abstract void afterbuyKey();

    protected abstract void hintreport(int i, int j, int length);

    public abstract void nextbtn();

    // Only normal levels can be skipped (gameCtroP); the daily puzzle has no skip.
    public virtual void skiplevel()
    {
    }

    // ---- Helpers of the hint bar (Mulhint) and the shuffle button ----

    /// <summary>
    /// Single hint: shows the first hidden cell from hintPosition on; false if none is left.
    /// </summary>
    public bool hint()
    {
        for (int i = hintPosition.x; i < vstr.Length; i++)
        {
            for (int j = i == hintPosition.x ? hintPosition.y : 0; j < valuearr[i].Length; j++)
            {
                if (valuearr[i][j].Vtype != ValueParent.type.table)
                {
                    continue;
                }
                hintPosition = new point(i, j);
                showhint(valuearr[i][j], vstr[i][j].ToString());
                hintreport(j, i, vstr[i].Length);
                afterhint();
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Letter hint: shows every hidden cell of letter.
    /// </summary>
    public void letterhint(string letter)
    {
        for (int i = 0; i < vstr.Length; i++)
        {
            for (int j = 0; j < valuearr[i].Length; j++)
            {
                if (valuearr[i][j].Vtype == ValueParent.type.table && vstr[i][j].ToString() == letter)
                {
                    showhint(valuearr[i][j], letter);
                }
            }
        }
        afterhint();
    }

    /// <summary>
    /// Shuffle: the keys arc to new places on the circle.
    /// </summary>
    public void shuffle()
    {
        PlaySound.Psound.playsound(0);
        Generalfunction.instance.suiji();
        for (int i = 0; i < keylist.Count; i++)
        {
            keylist[i].rectposition = Generalfunction.instance.position[i];
        }
    }

    // The cell shows its letter at half alpha under the hint effect (hintScal, or themeHint with the
    // letter's sprite), which goes after 0.5 s.
    void showhint(ValueParent v, string letter)
    {
        themeHint.Value = letter;
        GameObject fx = Instantiate(Mulhint.single.hintpg, v.transform);
        fx.transform.localPosition = Vector3.zero;
        fx.SetActive(true);
        StartCoroutine(hintfxEnd(fx));
        v.setValue(letter, 1);
    }

    IEnumerator hintfxEnd(GameObject fx)
    {
        yield return new WaitForSeconds(0.5f);
        Destroy(fx);
    }

    // After a hint: the frog pays if its cell was shown, the key counts drop, words with no hidden
    // cell left are found, and the progress is saved.
    void afterhint()
    {
        FrogAndUFO.hint();
        keySyNum();
        valueArrf();
        jiluJINdu();
    }
}
