/*
 * Lays out word buttons inside a panel and offers helpers for sorting words, loading encrypted
 * text, checking completion and shuffling points on a circle. setPanV must run first, because
 * every layout method reads the static panx and pany it stores. initValue sizes and places word
 * rows through GetSizeAndClumn, rowUnit, ClumuUnit and Vpailie. CrossValue places a crossword grid
 * built from level data. InitPosition fills the shared position list and suiji reshuffles it.
 */
using System.Collections.Generic;
using UnityEngine;

public class Generalfunction
{
    static Generalfunction _instance;

    public static Generalfunction instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new Generalfunction();
            }
            return _instance;
        }
    }
    /// <summary>
    /// Usable panel size is the setPanV size minus 110. initValue adds a 60 margin and CrossValue
    /// adds 55, and y runs downward as negative values.
    /// </summary>
    static float panx;
    static float pany;
    public void setPanV(Vector2 size)
    {
        if (ShareClass.Theme == ThemeType.normal)
        {
            ShareClass.scen = "Game";
        }
        else
        {
            ShareClass.scen = "Game2";
        }
        panx = size.x - 110;
        pany = size.y - 110;
    }
    //单词排序 按照字母的多少来排序
    public void cipaixu(ref string[] vstr)
    {
        // Bubble sort in place: shorter strings come first and equal lengths are ordered by
        // string.Compare, so {"cat","be","a","ab"} becomes {"a","ab","be","cat"}.
        int n = vstr.Length - 1;
        string t = null;
        for (int i = 0; i < n; i++)
        {
            for (int j = 0; j < n - i; j++)
            {
                bool swap = false;

                if (vstr[j].Length > vstr[j + 1].Length)
                {
                    swap = true;
                }
                else if (vstr[j].Length == vstr[j + 1].Length &&
                         string.Compare(vstr[j], vstr[j + 1]) > 0)
                {
                    swap = true;
                }

                if (swap)
                {
                    t = vstr[j];
                    vstr[j] = vstr[j + 1];
                    vstr[j + 1] = t;
                }
            }
        }
    }
    //初始化文字的属性
    public float initValue(ValueParent[][] vstr)
    {
        float Vsize = 0; //按钮边长
        //得到按钮大小和纵队
        int Clumn = GetSizeAndClumn(vstr, out Vsize);
        AskFrends.Single.Column = Clumn;
        int mlength = vstr.Length; //单词数量
        int rowlength;

        float unitColumn = ClumuUnit(vstr, Clumn); //横向单位
        // Rows are the ceiling of words divided by columns. rowunit gives each row one unit plus
        // 0.2 for each of the rows + 1 gaps, so 7 words in 2 columns give 4 rows and rowunit =
        // pany / 5.
        rowlength = (mlength / Clumn + ((mlength % Clumn <= 0) ? 0 : 1)); //纵向行数
        float rowunit = pany / (rowlength + (rowlength + 1) / 5.0f);
        float x = (panx - unitColumn * Vsize) / 2 + 60 + 0.5f * Vsize;
        float y = 60 + 0.7f * rowunit;
        if (Clumn == 1)
        {
            for (int i = 0; i < rowlength; i++)
            {
                float cy = -rowunit * i * 1.2f - y;
                // With exactly two words, the rows sit at one third and two thirds of the panel
                // height instead.
                if(mlength==2)
                    cy = -pany / 3.0f * (i + 1) -60; //按钮纵向位置
                int undir = vstr[i].Length;
                // Each row is centred on its own width, which is n buttons plus n - 1 gaps of 0.1;
                // for example, 5 elements span 5.4 Vsize.
                float cx = (panx - (undir + (undir - 1) / 10.0f) * Vsize) / 2 + 60 + 0.5f * Vsize;
                Vpailie(vstr[i], cx, cy, Vsize); //结算每一行图标属性
            }
        }
        else
        {
            float tx = x;
            int next = 0;
            for (int i = 0; i < Clumn; i++)
            {
                for (int j = 0; j < rowlength; j++)
                {
                    float cy = -rowunit * j * 1.2f - y;    //按钮纵向位置
                    Vpailie(vstr[next], tx, cy, Vsize);        //结算每一行图标属性
                    next++;
                    if (next == mlength) break;
                }
                // The next column starts after the last word placed in this one, at 1.1 Vsize per
                // element plus 0.3 Vsize. This matches the word ClumuUnit measures for each
                // column.
                tx += vstr[next - 1].Length * 1.1f * Vsize + 0.3f * Vsize;
            }
        }
        return Vsize; //最终按钮值
    }
    //检测按钮大小和列数
    int GetSizeAndClumn(ValueParent[][] vstr, out float Vsize)
    {
        // Tries 1 to 6 columns, never more than the word count, and keeps the count that gives the
        // largest button. That size is the smaller of the height fit pany / rowUnit and the width
        // fit panx / ClumuUnit. Ties keep fewer columns, only one column is tried under 5 words,
        // and an empty array returns 0 columns and size 0.
        int clumn = 0;
        int mlength = vstr.Length;
        Vsize = 0;
        for (int i = 1; i < 7; i++)
        {
            if (i > mlength) break;
            float rs = pany / rowUnit(mlength, i);
            float cs = panx / ClumuUnit(vstr, i);
            float s = rs < cs ? rs : cs;
            if (s > Vsize)
            {
                Vsize = s;
                clumn = i;
            }
            if (mlength < 5) break;
        }
        Vsize = Vsize > pany/3.5f ? pany/3.5f : Vsize;
        return clumn;
    }
    //获取每个单位的大小和行数（列数）
    float rowUnit(int wordcount, int Clumn)
    {
        // Height in button units is the ceiling of the rows plus 0.2 for each of the rows + 1
        // gaps; for example, 7 words in 2 columns give 4 + 1 = 5.
        float vsize = 0;
        int rows = wordcount / Clumn;
        rows = wordcount % Clumn != 0 ? rows + 1 : rows;
        vsize = rows + (rows + 1) / 5.0f;
        return vsize;
    }
    float ClumuUnit(ValueParent[][] vstr, int clumn)
    {
        // Width in button units adds, for each column, the element count of its last word (index i
        // * n - 1, clamped to the final word) plus 0.1 per inner gap, then 0.4 between columns.
        // For lengths 3,3,4,4,5 in 2 columns: n = 3, words 2 and 4 are used, giving 9 + 0.7 + 0.4
        // = 10.1.
        float unit = 0;
        float space = 0.4f * (clumn - 1);
        float prespace = 0;
        int mlength = vstr.Length;
        int n = mlength / clumn;
        int m = mlength % clumn;
        if (m > 0) n += 1;
        int row = 0;
        int index;
        int length;
        for (int i = 1; i <= clumn; i++)
        {
            index = i * n - 1;
            if (index > mlength - 1) index = mlength - 1;
            length = vstr[index].Length;
            row += length;
            prespace += (length - 1) * 0.1f;
        }
        unit = space + prespace + row;
        return unit;
    }
    /// <summary>
    /// Builds a crossword grid for level guan and returns the button size. Cells sit 1.1 units
    /// apart and the grid fits panx by pany with the last gap dropped. The size is capped at 145
    /// and the grid is centred.
    /// </summary>
    public float CrossValue(out ValueParent[][] value,out string[] vstr,int guan)
    {
        float size = 0;
        
        LevelBean crtbean = ReadPuzzle.GetdailyLevel(guan);
        int V_mlength = crtbean.PuzzleItems.Length; 
        value = new ValueParent[V_mlength][];
        vstr = new string[V_mlength];
        float v_size1 = panx / (crtbean.columnLength * 1.1f - 0.1f);
        float v_size2 = pany / (crtbean.rowLength * 1.1f - 0.1f);
        size = v_size1 > v_size2 ? v_size2 : v_size1;
        size = 145 > size ? size : 145;
        float x = (panx - (crtbean.columnLength * 1.1f - 0.1f) * size) / 2 + 55 + 0.5f * size;
        float y = -((pany - (crtbean.rowLength * 1.1f - 0.1f) * size) / 2 + 55 + 0.5f * size);
        // Keyed by cell index row * columnLength + column, so crossing words share one ValueParent
        // at their common cell.
        Dictionary<int, ValueParent> oldlocate = new Dictionary<int, ValueParent>();//检测是否重叠
        PuzzleItemsBean tpi;
        int tra; //文字位置
        bool tdircet;   //文字方向
        int p_locate; //判断是否有重复位置
        for (int j = 0; j < V_mlength; j++)
        {
            tpi = crtbean.PuzzleItems[j];
            value[j] = new ValueParent[tpi.puzzle.Length];
            vstr[j] = tpi.puzzle;
            // Direction 1 runs downward, one row (columnLength cells) per element, and other
            // values step one cell right. For example, columnLength 5, row 2, column 1, downward
            // gives cells 11, 16 and 21.
            tra = tpi.direction == 1 ? crtbean.columnLength : 1;
            p_locate = tpi.row * crtbean.columnLength + tpi.column;
            int h = 0;
            for (int i = 0;i < tpi.puzzle.Length; i++)
            {
                h = p_locate + i * tra;
                if (oldlocate.ContainsKey(h))
                {
                    value[j][i] = oldlocate[h];
                }
                else
                {
                    ValueParent vbtn = valueKeyarry.single.Getvbtn();
                    value[j][i] = vbtn;
                    oldlocate[h] = vbtn;
                }

            }
            float xx = x + tpi.column * size * 1.1f;
            float yy = y - tpi.row * size * 1.1f;
            Vpailie(value[j], xx, yy, size, tpi.direction == 1 ? true : false);
        }
        return size;
    }

    /// <summary>
    /// 文字排列（true 纵向）
    /// </summary>
    /// <param name="valuearr"></param>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="size"></param>
    /// <param name="v"></param>
    void Vpailie(ValueParent[] valuearr, float x,float y,float size,bool v = false)
    {
        float tx = x;
        float ty = y;
        for (int i = 0; i < valuearr.Length; i++)
        {
            if (v)
            {
                y = ty - i * size * 1.1f;
            }
            else
            {
                x = tx + i * size * 1.1f;
            }
            valuearr[i].setSize(size);
            valuearr[i].setPosition(new Vector2(x,y));
        }
    }

    public bool isfinishPlay()
    {
        if (PlayerPrefs.GetInt(ShareClass.FINISHNUM) >= ShareClass.Guannum && PlayerPrefs.GetInt(ShareClass.NOWL) >= ShareClass.Guannum)
        {
            return true;
        }
        return false;
    }
    public string readtxt(string str)
    {
        // The asset must exist: Resources.Load returns null otherwise, and reading text then
        // throws.
        TextAsset textAsset = Resources.Load(str) as TextAsset;
        str = textAsset.text;
        Resources.UnloadAsset(textAsset);
        textAsset = null;
        str =TextJiami.Decrypt( str);

        return str;
    }
    //存储位置vec2，achorpos
    public List<Vector2> position=new List<Vector2>();
    int vnum = 0;
    int vl = 0;
    //初始化位置
    public void InitPosition(int num,int l)
    {
        if(vnum==num && vl == l)
        {
            suiji();
            return;
        }
        vnum = num;
        if (position.Count != 0)
        {
            position.Clear();
        }
        float st = 0;
        // Points lie 2π / num apart on a circle of radius l, with x from sine and y from cosine.
        // Even counts start at -π/2, so num 4 with l 100 gives (-100, 0), (0, 100), (100, 0), (0,
        // -100).
        float add = Mathf.PI * 2 / num;
        if (num % 2 == 0)
        {
            st = -Mathf.PI / 2;
        }
        Vector2 vec = Vector2.zero;
        float x, y;
        float angle;
        for(int i = 0;i < num; i++)
        {
            angle = st + add * i;
            x = Mathf.Sin(angle) * l;
            y = Mathf.Cos(angle) * l;
            vec.x = x;
            vec.y = y;
            position.Add(vec);
        }
        suiji();
    }
    //获取位置
    public void suiji()
    {
        // Each pass moves a random one of the first n points to the end (Random.Range excludes n),
        // so the order is random after vnum passes. position must hold at least vnum points.
        int n = vnum;
        Vector2 temp;
        int j;
        for(; n > 0; --n)
        {
            j = UnityEngine.Random.Range(0, n);
            temp = position[j];
            position.RemoveAt(j);
            position.Add(temp);
        }
    }
}
