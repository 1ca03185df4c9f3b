/*
 * Groups word levels into packs, with one layout for English and another for every other language.
 * packValue gives a pack's first level index and size, packNow maps a level index back to
 * ShareClass.Pack, and packFinish tells whether an index is a pack's last level; these three must
 * agree whenever boundaries change. read loads the chapter CSV, then computes each pack's longest
 * word, which needs ReadPuzzle.levelword loaded first.
 */
using UnityEngine;
using System.Collections.Generic;

public class ReadChapter:MonoBehaviour
{
    
    public static List<string> pagename = new List<string>();
    public static List<string> packname = new List<string>();

    public static TextAsset sr = new TextAsset();

    public static string[] Langue = {"English\\English_chapter","German\\de_chapters","French\\fr_chapters","Italy\\it_chapters"
        ,"Spain\\es_chapters","Holland\\nl_chapters","Denmark\\dk_chapters","Portuguesa\\po_chapters","Polish\\pol_chapters",
        "Svenska\\se_chapters"};

    public static void read()
    {
        packname.Clear();
        pagename.Clear();
        // The asset is loaded only when sr is null; otherwise the asset already held is reused.
        if (sr == null)
        {
            sr = Resources.Load(Langue[ShareClass.languageNow]) as TextAsset;
        }
        string csv = sr.text;
        string[] lines = csv.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
        // The first line's comma-separated cells become page names; every later line's cells are
        // appended to one flat packname list, with no line boundaries kept.
        string[] cell = lines[0].Split(new char[] { ',' });
        pagename.AddRange(cell);
        for (int i = 1; i < lines.Length; i++)
        {
            cell = lines[i].Split(new char[] { ',' });
            packname.AddRange(cell);
        }

        GuanWordMaxL();
    }

    /// <summary>
    /// Returns {first level index, level count}. English: packs 0 and 1 hold 5 each, pack 2 holds
    /// 10 from index 10, pack 3 holds 15 from 20, packs 4 to 49 hold 20 each from 35 (ending at
    /// 954), then 40 each from 955. Other languages: 5, then 10 each from 5, 20 each from 165, and
    /// 30 each from 365.
    /// </summary>
    public static int[] packValue(int n)
    {
        int[] cell = new int[2] ;
        if (ShareClass.languageNow == 0)
        {
            if (n < 2)
            {
                cell[0] = 5 * n;
                cell[1] = 5;
            }
            else if (n == 2)
            {
                cell[0] = 10;
                cell[1] = 10;
            }
            else if (n == 3)
            {
                cell[0] = 20;
                cell[1] = 15;
            }
            else if (n < 50)
            {
                cell[0] =35+(n - 4) * 20;
                cell[1] = 20;
            }
            else if (n < 75)
            {
                cell[0] = 955 + (n - 50) * 40;
                cell[1] = 40;
            }
            else
            {
                cell[0] = 1955 + (n - 75) * 40;
                cell[1] = 40;
            }
        }
        else
        {
            if (n == 0)
            {
                cell[0] = 0;
                cell[1] = 5;
            }
            else if (n < 17)
            {
                cell[0] = 5 + (n-1) * 10;
                cell[1] = 10;
            }   
            else if(n<27)
            {
                cell[0] = 165 + (n - 17)*20;
                cell[1] = 20;
            }
            else
            {
                cell[0] = 365 + (n - 27) * 30;
                cell[1] = 30;
            }
        }
        return cell;
    }

    /// <summary>
    /// Returns {levels done in pack n, pack size} based on FINISHNUM. English pack 4 (start 35,
    /// size 20) with 42 finished gives {7, 20}; with exactly 35 finished, the zero is shown as a
    /// full {20, 20}.
    /// </summary>
    public static int[] packProgress(int n)
    {
        int[] progress = new int[2];
        int wordNum = PlayerPrefs.GetInt(ShareClass.FINISHNUM);
        int[] packRange = packValue(n);
        progress[1] = packRange[1];
        progress[0] = wordNum - packRange[0];
        if(progress[0]==0)
        {
            progress[0] = progress[1];
        }
        return progress;
    }   

    /// <summary>
    /// Fills Maxletter so that entry i holds the longest text before the first '-' among pack i's
    /// levels; levelword needs at least as many lines as the last pack's end.
    /// </summary>
    private static void GuanWordMaxL()
    {
        int packnum = ShareClass.Packnum;
        ShareClass.Maxletter.Clear();
        for(int i=0;i<packnum;i++)
        {
            int[] vals = packValue(i);
            int maxLength = 0;
            for (int k = vals[0]; k < vals[0] + vals[1]; k++)
            {
                string[] cellx = ReadPuzzle.levelword[k].Split(new char[] { '-' });
                if (cellx[0].Length > maxLength)
                {
                    maxLength = cellx[0].Length;
                }
            }
            ShareClass.Maxletter.Add(maxLength);
        }
    }

    /// <summary>
    /// Inverse of packValue; -1 means use FINISHNUM. English level 100 gives 4 + 65 / 20 = 7, and
    /// packValue(7) covers 95 to 114. For another language, level 170 gives (170 - 165) / 20 + 17 =
    /// 17.
    /// </summary>
    public static void packNow(int guan=-1)
    {
        if (guan == -1)
        {
            guan = PlayerPrefs.GetInt(ShareClass.FINISHNUM);
        }
        int pack=0;
        if(ShareClass.languageNow==0)
        {
            if (guan < 10)
            {
                pack = guan / 5;
            }
            else if (guan < 20)
            {
                pack = 2;
            }
            else if (guan < 35)
            {
                pack = 3;
            }
            else if (guan < 955)
            {
                pack = 4 + (guan - 35)/ 20;
            }
            else
            {
                pack = 50 + (guan - 955) / 40; 
            }
        }
        else
        {
            if (guan < 5)
            {
                pack = 0;
            }
            else if (guan < 165)
            {
                pack = (guan-5) / 10+1;
            }
            else if (guan < 365)
            {
                pack = ((guan-165) / 20) + 17;
            }
            else
            {
                pack = ((guan-365) / 30) + 27;
            }
        }

        ShareClass.Pack = pack;
    }

    /// <summary>
    /// True when n is the last index of a pack as laid out by packValue, e.g. 4, 9, 19, 34, 54 and
    /// 994 for English, or 4, 14, 184 and 394 otherwise.
    /// </summary>
    public static bool packFinish(int n)
    {
        bool isLast = false;
        if(ShareClass.languageNow==0)
        {
            if (n < 955)
            {
                switch (n)
                {
                    case 4:
                    case 9:
                    case 19:
                        isLast = true;
                        break;
                    default:
                        // C#'s % keeps the sign, so 14 would give -20 % 20 == 0 and must be
                        // excluded; 34 closes pack 3, and every 20th index after it closes the
                        // next pack.
                        if ((n - 34) % 20 == 0&&n!=14)
                        { 
                            isLast = true;
                        }
                        break;
                }
            }
            else 
            { 
                if ((n-954) % 40 == 0)
                {
                    isLast = true;
                }
            }
        }
        else
        {
            if(n<165)
            {
                if ((n-4) % 10 == 0)
                {
                    isLast = true;
                }
            }
            else if (n<365)
            {
                if ((n-4) % 20 == 0)
                {
                    isLast = true;
                }
            }
            else
            {
                if((n-364)%30==0)
                {
                    isLast = true;
                }
            }
        }
        return isLast;
    }
}
