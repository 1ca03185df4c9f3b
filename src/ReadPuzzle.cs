/*
 * Loads the level list and two word tables for the chosen language, then serves the current
 * level's data through static fields. initLanguage clears Dic and sDic and refills them, either
 * from English files picked by PlayerPrefs flags or from one combined file per other language.
 * readGuan then sets puzzleW, moreW and sW for one level index. Daily-challenge levels and bonus
 * words are loaded once, and only along the English path.
 */
using UnityEngine;
using System.Collections.Generic;

public class ReadPuzzle
{
    static Dictionary<string, string> Dic = new Dictionary<string, string>();
    static Dictionary<string, string> sDic = new Dictionary<string, string>();
    public static string[] levelword;
    public static string puzzleW;
    public static string moreW;
    public static string sW;
    static string[] Country = {"English\\en_wordlevels","German\\de_wordlevels","French\\fr_wordlevels","Italy\\it_wordlevels",
        "Spain\\es_wordlevels","Holland\\nl_wordlevels","Denmark\\dk_wordlevels","Portuguesa\\po_wordlevels",
        "Polish\\pol_wordlevels","Svenska\\se_wordlevels"};

    public static void init()
    {
        System.Diagnostics.Stopwatch st = new System.Diagnostics.Stopwatch();
        st.Start();
        initLanguage(-1);
        st.Stop();
        StasticsReporter.reportTimeOpen();
        st.Start();
        Daily.isdadly();
        st.Stop();
        st.Start();
        DictionaryValue.init();
        st.Stop();
    }

   static Dictionary<string,string> dailyDic = new Dictionary<string, string>();
    private static LevelBean[] dailyleve;
    static void DailyChallengeInit()
    {
        // Guard so the data is read once; a second Add of the same keys would throw.
        if(dailyDic.Count!=0)
        {
            return;
        }
        string levelsJson = Generalfunction.instance.readtxt("test_levels");
        // The text is wrapped as the value of an item field so that JsonUtility can map it onto
        // dailyJson.
        dailyJson jsons = JsonUtility.FromJson<dailyJson>("{\"item\":" + levelsJson + "}");
        dailyleve = jsons.item.LevelItems;

        string cell = Generalfunction.instance.readtxt("dailybonus");
        string[] lines = cell.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
        foreach(string i in lines)
        {
            string[] pair = i.Split(new char[] { '-' });
            // Each line is split at '-' and only the first two parts are kept; a repeated key
            // makes Add throw.
            dailyDic.Add(pair[0], pair[1]);
        }
        
    }

    public static LevelBean GetdailyLevel(int n)
    {
        // dailyleve is filled only by DailyChallengeInit, which runs from initEnglish, so this is
        // null until English data has loaded.
        return dailyleve[n];
    }

    public static void initLanguage(int n)
    {
        // -1 means use the stored language. It also sets ShareClass.languageNow and syncs
        // FINISHNUM with NOWL; an explicit n leaves both untouched.
        if (n == -1)
        {
            ShareClass.languageNow = PlayerPrefs.GetInt("language");
            n = ShareClass.languageNow;
            tongbujdu();
        }
        Dic.Clear();
        sDic.Clear();
        if (n == 0)
        {
            initEnglish();
        }
        else
        {
            initOther(n);
        }
    }

    /// <summary>
    /// Seeds NOWL from FINISHNUM when absent, then raises FINISHNUM to NOWL if it is lower. For
    /// example, FINISHNUM 30 with NOWL 42 becomes 42, so FINISHNUM never ends below NOWL.
    /// </summary>
    static void tongbujdu()
    {
        if(!PlayerPrefs.HasKey(ShareClass.NOWL))
        {
            int FINISHNUM = PlayerPrefs.GetInt(ShareClass.FINISHNUM);
            PlayerPrefs.SetInt(ShareClass.NOWL, FINISHNUM);
        }
        int NowL = PlayerPrefs.GetInt(ShareClass.NOWL);
        if(PlayerPrefs.GetInt(ShareClass.FINISHNUM)<NowL)
        {
            PlayerPrefs.SetInt(ShareClass.FINISHNUM, NowL);
        }        
    }

    public static void initOther(int n)
    {
        string str = Generalfunction.instance.readtxt(Country[n]);
        levelword = str.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < levelword.Length; i++)
        {
            // Each line needs at least four '-' fields: the first two are kept as the level, the
            // third goes to sDic and the fourth to Dic, both keyed by the first field.
            string[] cell = levelword[i].Split(new char[] { '-' });
            levelword[i] = cell[0] + "-" + cell[1];
            if (cell[2] != string.Empty)
            {
                if (sDic.ContainsKey(cell[0]))
                    continue;
                sDic.Add(cell[0], cell[2]);
            }
            if (cell[3] != string.Empty)
            {
                if (Dic.ContainsKey(cell[0]))
                    continue;
                Dic.Add(cell[0], cell[3]);
            }
        }
    }

    public static void initEnglish()
    {
        DailyChallengeInit();
        string str;
        if (PlayerPrefs.GetInt("wordtest5_1") == 0)
        {
            string levelFile = PlayerPrefs.GetInt("hardlevelslect4.6") == 1 ? "English\\levelhard" : "English\\level words";
            // The file used depends only on india5_4hareoreasyword: 1 gives India_Levels, and
            // anything else gives level words.
            levelFile = PlayerPrefs.GetInt("india5_4hareoreasyword") == 1 ? "English\\India_Levels" : "English\\level words";
            str = Generalfunction.instance.readtxt(levelFile);
            levelword = str.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
        }
        else
        {
            EnglishOtherSlect();
            return;
        }
        if(PlayerPrefs.HasKey("india5_4hareoreasyword")&&PlayerPrefs.GetInt("india5_4hareoreasyword")==1)
        {
            str = Generalfunction.instance.readtxt("English\\India_B");
        }else
        {
            str = Generalfunction.instance.readtxt("English\\extra words");
        }
        string[] lines = str.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
        foreach (string i in lines)
        {
            string[] cell = i.Split(new char[] { '-' });
            // Add throws on a repeated key, so each word file must list a word only once.
            Dic.Add(cell[0], cell[1]);
        }
        //特殊单词
        if (PlayerPrefs.HasKey("india5_4hareoreasyword") && PlayerPrefs.GetInt("india5_4hareoreasyword") == 1)
        {
            str = Generalfunction.instance.readtxt("English\\India_S");
        }else
        {
            str = Generalfunction.instance.readtxt("English\\Special words");
        }
        lines = str.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
        foreach (string i in lines)
        {
            string[] cell = i.Split(new char[] { '-' });
            sDic.Add(cell[0], cell[1]);
        }
    }

    /// <summary>
    /// Replaces only levelword; Dic and sDic keep whatever the last language load put in them.
    /// </summary>
    public static void InitTestHard()
    {
        string levelFile = PlayerPrefs.GetInt("hardlevelslect4.6") == 1 ? "English\\levelhard" : "English\\level words";
        string str= Generalfunction.instance.readtxt(levelFile);
        levelword = str.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
    }

    static void EnglishOtherSlect()
    {
        int testIndex = PlayerPrefs.GetInt("wordtest5_1");
        // wordtest5_1 indexes Wordtestarr. The files used are the named file for levels, its _B
        // file into Dic and its _S file into sDic.
        string levelFile = string.Format("English\\{0}", StasticsReporter.Wordtestarr[testIndex]);
        string str = Generalfunction.instance.readtxt(levelFile);
        levelword = str.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
        str = Generalfunction.instance.readtxt(string.Format("English\\{0}_B", StasticsReporter.Wordtestarr[testIndex]));
        string[] lines = str.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
        foreach (string i in lines)
        {
            string[] cell = i.Split(new char[] { '-' });
            Dic.Add(cell[0], cell[1]);
        }
        //特殊单词
        str = Generalfunction.instance.readtxt(string.Format("English\\{0}_S", StasticsReporter.Wordtestarr[testIndex]));
        lines = str.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
        foreach (string i in lines)
        {
            string[] cell = i.Split(new char[] { '-' });
            sDic.Add(cell[0], cell[1]);
        }
    }


    public static void readGuan(int guan)
    {
        // These are reset first, so a level without entries leaves null rather than the previous
        // level's words.
        moreW = null;
        sW = null;
        string[] cell = levelword[guan].Split(new char[] { '-' });
        puzzleW = levelword[guan];
        if (Dic.ContainsKey(cell[0]))
        {
            moreW = Dic[cell[0]];
        }
        if (sDic.ContainsKey(cell[0]))
        {
            sW = sDic[cell[0]];
        }
    }

    public static void readDailybonus(string str)
    {
        // Unlike readGuan, a missing key leaves moreW unchanged.
        if (dailyDic.ContainsKey(str))
        {
            moreW = dailyDic[str];
        }
    }
}
