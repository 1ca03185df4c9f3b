/*
 * Computes a leaf count from the FINISHNUM value in PlayerPrefs and maps it to a growth stage that
 * picks tree and leaf sprites. leafCount, Grownum and the sprite dictionary are static and shared
 * by every instance and static getter. Refresh recomputes the count and stage through getTreeNum
 * and Grow; it runs in Awake while Grownum is 0 and on each ShareClass.changeEvent. Sprites are
 * loaded once into ssoDic, which must be filled before any sprite getter runs. levelnum holds each
 * stage's starting leaf count, and lznum, lnum and nextlznum read stage spans from it.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class suye : MonoBehaviour
{
    public static suye single;
    public Text suyenum;
    public Image suyeicon;
    /// <summary>
    /// Stays -1 until Refresh runs.
    /// </summary>
    protected static int leafCount = -1;

    private static int Grownum = 0;
    public static int lznum
    {
        get
        {
            // Stages 29 and 30 use a fixed span of 3500; stage 30 has no upper threshold.
            if (Grownum >= 29) return 3500;
            // Current stage span; e.g. Grownum 6 gives levelnum[6] - levelnum[5] = 139 - 80 = 59,
            // and Grownum 21 reads one slot earlier: 22385 - 21985 = 400.
            if (Grownum >= 20) return levelnum[Grownum - 1] - levelnum[Grownum - 1 - 1];
            return levelnum[Grownum] - levelnum[Grownum - 1];
        }
    }
    public static int lnum
    {
        get
        {
            if (Grownum == 29) return 3500;
            if (Grownum >= 20) return (leafCount - levelnum[Grownum - 1 - 1]);
            // Leaves earned inside the current stage; e.g. 100 leaves at stage 6 gives 100 - 80 =
            // 20.
            return (leafCount - levelnum[Grownum - 1]);
        }
    }
    public static int GetGrownum { get {
            // Reports 20 at stage 19 when the REACHMAXTREE key exists, without changing Grownum.
            if (Grownum == 19 && PlayerPrefs.HasKey(ShareClass.REACHMAXTREE))
            {
                return 20;
            }
                return Grownum; } }
    public static int nextlznum {
        get {
            // levelnum has 29 entries, so stage 28 and above return 0.
            if(Grownum >= levelnum.Length -1) return 0;
            // From stage 20 on, levelnum is read one slot earlier, as in lznum.
            if (Grownum >= 20) return levelnum[Grownum] - levelnum[Grownum - 1];
            return (levelnum[Grownum+1] - levelnum[Grownum]);
        }
    }
    void Awake()
    {
        single = this;

        // The first Awake fills the static dictionary, unloads the asset and keeps only the
        // dictionary.
        if (sso == null)
        {
            sso = Resources.Load<SpriteScriptableObject>("Sprite/shu");
            sso.Init();
            ssoDic = sso.nameSpriteDir;
            Resources.UnloadAsset(sso);
            sso = null;
        }
        if (Grownum == 0) Refresh();
        // OnDestroy removes this handler, so a destroyed instance is no longer refreshed.
        ShareClass.changeEvent += ShareClass_changeEvent;
    }

    void OnDestroy() {
        ShareClass.changeEvent -= ShareClass_changeEvent;
    }

    private void ShareClass_changeEvent()
    {
        Refresh();
    
    }

    public void Refresh()
    {
        leafCount = getTreeNum();
        Grownum = Grow();
        if (single != null)
        {
            suyenum.text = leafCount + "";
        }
        if (suyeicon != null)
        {
            string path = "shuye3";
            // Stages above 19 use "shuyenew" at 100x100 and others "shuye3" at 95x88; OnEnable
            // repeats the same choice.
            if (GetGrownum > 19) {
                path = "shuyenew";
                suyeicon.GetComponent<RectTransform>().sizeDelta = new Vector2(100, 100);
            }
            else {
                suyeicon.GetComponent<RectTransform>().sizeDelta = new Vector2(95, 88);
            }
            
            suyeicon.sprite = ssoDic[path];
        }
    }

    public static int getTreeNum()
    {
        int n = 0;
        int mH = PlayerPrefs.GetInt(ShareClass.FINISHNUM);

        //计算树叶 2 3 4 6 8 10
        if (mH < 11)
        {
            n = 2 * mH;
        }
        else if (mH < 36)
        {
            n = 20 + ((mH - 10) * (3));
        }
        else if (mH < 196)
        {
            n = 95 + ((mH - 35) * (4));
        }
        else if (mH < 436)
        {
            n = 735 + ((mH - 195) * (6));
        }
        else if (mH < 956)
        {
            n = 2175 + ((mH - 435) * (8));
        }
        else
        {
            n = 6335 + ((mH - 955) * (10));
        }
        return n;    
    }

    void OnEnable()
    {
        if (ShareClass.Theme == ThemeType.normal && Grownum > 19)
        {
           
        }



        if (suyeicon != null)
        {
            string path = "shuye3";
            if (GetGrownum > 19)
            {
                path = "shuyenew";
                suyeicon.GetComponent<RectTransform>().sizeDelta = new Vector2(100, 100);
            }
            else
            {
                suyeicon.GetComponent<RectTransform>().sizeDelta = new Vector2(95, 88);
            }
            suyeicon.sprite = ssoDic[path];
        }
        // Shows the last computed count, which is -1 if Refresh has not run.
        suyenum.text = leafCount + "";
    }

    public static Sprite Growsprite()
    {
        string pgo = null;
        if (Grownum > 9)
        {
            pgo = "shu";
        }
        else
        {
            pgo = "shu0";
        }        
        // Unlike GetGrownum, this stores 20 in Grownum when REACHMAXTREE exists.
        if (Grownum == 19)
        {
            if (PlayerPrefs.HasKey(ShareClass.REACHMAXTREE))
            {
                Grownum = 20;
            }
        }


        // Key is prefix plus stage; e.g. stage 7 gives "shu07" and stage 12 gives "shu12".
        pgo = pgo + Grownum;

        return ssoDic[pgo];
    }


    /// <summary>
    /// 第一次获取19级图片
    /// </summary>
    /// <returns></returns>
    public static Sprite GetFirstMaxTreeSprite() {
        string pgo = "shu19";       
        return ssoDic[pgo];
    }

    private static int Grow()
    {
        int n = 1;
        // Thresholds sit one below the levelnum entries; e.g. 80 leaves passes > 79 and gives
        // stage 6. Stage 20 is never produced, so 21785 to 21984 leaves stay at 19.
        if (leafCount > 37284) n = 30;
        else if (leafCount > 33784) n = 29;
        else if (leafCount > 30784) n = 28;
        else if (leafCount > 28284) n = 27;
        else if (leafCount > 26284) n = 26;
        else if (leafCount > 24784) n = 25;
        else if (leafCount > 23784) n = 24;
        else if (leafCount > 22984) n = 23;
        else if (leafCount > 22384) n = 22;
        else if (leafCount > 21984) n = 21;
        else if (leafCount > 21784) n = 19;       //20号图片改为19号
        else if (leafCount > 16784) n = 18;
        else if (leafCount > 12784) n = 17;
        else if (leafCount > 9284) n = 16;
        else if (leafCount > 6294) n = 15;
        else if (leafCount > 4294) n = 14;
        else if (leafCount > 2694) n = 13;
        else if (leafCount > 1604) n = 12;
        else if (leafCount > 1004) n = 11;
        else if (leafCount > 594) n = 10;
        else if (leafCount > 354) n = 9;
        else if (leafCount > 234) n = 8;
        else if (leafCount > 138) n = 7;
        else if (leafCount > 79) n = 6;
        else if (leafCount > 40) n = 5;
        else if (leafCount > 17) n = 4;
        else if (leafCount > 7) n = 3;
        else if (leafCount > 1) n = 2;

        return n;
    }
    public static bool Growchange()
    {
        int n = Grow();
        // Once Grownum has been raised to 20, a computed 19 counts as no change; otherwise the new
        // stage is stored and true is returned only when it differs.
        if (n == 19 && Grownum == 20)
            return false;
        if (n != Grownum)
        {
            Grownum = n;
            return true;
        }
        else
        {
            return false;
        }
    }

    private static int[] levelnum = new int[]
    {
    0,
    2,
    8,
    18,
    41,
    80,
    139,
    235,
    355,
    595,
    1005,
    1605,
    2695,
    4295,
    6295,
    9285,
    12785,
    16785,
    21785,
    21985,
    22385,
    22985,
    23785,
    24785,
    26285,
    28285,
    30785,
    33785,
    37285
    };

    private static SpriteScriptableObject sso = null;
    private static Dictionary<string,Sprite> ssoDic = null;
}
