/*
 * Lays out one month of day cells in a seven-column grid. Cells from earlier calls are reused, and
 * new ones are instantiated only when the month needs more. init reads the month from
 * DailySave.GetCurrent, finds the weekday of day 1, places and colors the cells through creat, and
 * sizes Content to the row count. It then applies per-day xing values through dayzt, which must
 * run after creat because it indexes dayarr by day number.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
public class CalendarPanl : MonoBehaviour
{
    public RectTransform dayItem;
    public Color[] textC;
    public RectTransform yuan;
    public RectTransform Content;

    public static int getxingnum;

    /// <summary>
    /// Cells kept in day order (index = day - 1). The list only grows; cells past the current
    /// month's length are deactivated, not destroyed.
    /// </summary>
    List<dayItem> dayarr = new List<dayItem>();

    public void init()
    {
        Vector2 size = this.dayItem.sizeDelta;

        point p = DailySave.GetCurrent;

        //当月天数
        int days = DateTime.DaysInMonth(p.x, p.y);

        //第一天在星期几
        int nowday;
        DateTime dateTime = new DateTime(p.x, p.y, 1);
        // DayOfWeek casts Sunday to 0, so nowday is the column of day 1 with Sunday in the first
        // column.
        nowday = (int)dateTime.DayOfWeek;

        creat(days, nowday, size);

        //滚动范围
        int hang = (nowday + days) / 7;
        // Rows are the ceiling of (nowday + days) / 7; e.g. a 31-day month starting on Saturday
        // (6) gives 37 cells, which is 5 full rows plus a remainder, so 6 rows.
        hang = ((nowday + days) % 7) != 0 ? hang + 1 : hang;
        Vector2 contentSize = Content.sizeDelta;
        contentSize.y = hang * size.y;
        Content.sizeDelta = contentSize;

        // When the shown month is the current month, it has six rows and today falls in the sixth
        // row (cell index 35 or more), the content scrolls down by one row height.
        if (hang == 6 && DailySave.Getnow == DailySave.GetCurrent && (DailySave.GetNowDay - 1 + nowday) >= 35)
        {
            Content.anchoredPosition = new Vector2(0f, size.y);
        }

        dayzt();
    }

    void dayzt()
    {
        List<DayBean> daybs = DailySave.GetCurrentMonth.Days;
        int n = daybs.Count;
        for (int i = 0; i < n; i++)
        {
            DayBean bean = daybs[i];
            if (bean.xing > 0)
            {
                // bean.Day is 1-based, so it maps straight to the dayarr slot filled by creat.
                dayarr[bean.Day - 1].setxing(bean.xing);
            }
        }
    }

    void creat(int days, int firstday, Vector2 size)
    {
        yuan.gameObject.SetActive(false);
        int n = dayarr.Count;
        for (int i = 0; i < days; i++)
        {
            dayItem g;
            RectTransform rt;
            if (i < n)
            {
                g = dayarr[i];
                rt = g.transform as RectTransform;
                // A reused cell has its xing reset so values from the month shown before don't
                // linger; its text stays because slot i always holds day i + 1.
                g.setxing(0);
                rt.gameObject.SetActive(true);
            }
            else
            {
                rt = Instantiate(dayItem, Content);
                rt.localScale = Vector3.one;
                g = rt.GetComponent<dayItem>();

                g.setText(i + 1);

                dayarr.Add(g);
            }

            // Cell index firstday + i gives column index % 7 and row index / 7; e.g. firstday 3
            // and i 4 give index 7, column 0, row 1, so x = 0 and y = -size.y + 10.
            float x = ((firstday + i) % 7) * size.x;
            float y = -((firstday + i) / 7) * size.y + 10f;
            rt.anchoredPosition = new Vector3(x, y, 0);

            // The sign of CompareNew picks the textC entry: negative gives 0, zero gives 1 and
            // moves yuan next to that cell, positive gives 2, so textC needs at least three
            // colors.
            int nowxiaoy = DailySave.CompareNew(i + 1);
            if (nowxiaoy < 0)
            {
                nowxiaoy = 0;
            }
            else if (nowxiaoy == 0)
            {
                nowxiaoy = 1;
                yuan.gameObject.SetActive(true);
                yuan.anchoredPosition = new Vector3(x + 7, y - 15f);
            }
            else
            {
                nowxiaoy = 2;
            }
            g.setColor(textC[nowxiaoy]);
        }

        // Cells left over from a longer month are hidden.
        for (int i = days; i < n; i++)
        {
            dayarr[i].gameObject.SetActive(false);
        }
    }

}
