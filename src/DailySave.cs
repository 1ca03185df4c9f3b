using System;
using UnityEngine;

/// <summary>
/// Stars of the daily challenge, one record per month in PlayerPrefs: key "dailysave{year}_{month}",
/// value "day:stars" pairs joined by ','. A day has a record once its puzzle was started.
/// </summary>
public static class DailySave
{
    // Month shown by the calendar (x year, y month).
    static point current;

    public static void init()
    {
        current = Getnow;
    }

    /// <summary>
    /// Pages the calendar n months on (back when n is negative).
    /// </summary>
    public static void AddMonth(int n)
    {
        point p = GetCurrent;
        DateTime d = new DateTime(p.x, p.y, 1).AddMonths(n);
        current = new point(d.Year, d.Month);
    }

    public static point GetCurrent
    {
        get
        {
            if (current.x == 0)
            {
                init();
            }
            return current;
        }
    }

    public static point Getnow
    {
        get { return new point(DateTime.Now.Year, DateTime.Now.Month); }
    }

    public static int GetNowDay
    {
        get { return DateTime.Now.Day; }
    }

    public static MonthBean GetCurrentMonth
    {
        get { return load(GetCurrent); }
    }

    /// <summary>
    /// Below 0 for a day of the shown month before today, 0 for today, above 0 after it.
    /// </summary>
    public static int CompareNew(int day)
    {
        point p = GetCurrent;
        return new DateTime(p.x, p.y, day).CompareTo(DateTime.Now.Date);
    }

    /// <summary>
    /// Today's record; it is made (0 stars) and saved on first use.
    /// </summary>
    public static DayBean GetDayNow()
    {
        MonthBean m = load(Getnow);
        DayBean d = find(m, GetNowDay);
        if (d == null)
        {
            d = addToday(m);
            save(Getnow, m);
        }
        return d;
    }

    /// <summary>
    /// Stores today's stars.
    /// </summary>
    public static void SetDayNow(int xing)
    {
        MonthBean m = load(Getnow);
        DayBean d = find(m, GetNowDay);
        if (d == null)
        {
            d = addToday(m);
        }
        d.xing = xing;
        save(Getnow, m);
    }

    /// <summary>
    /// Stars won on that date, or 4 when the day has no record.
    /// </summary>
    public static int PreviousDay(DateTime date)
    {
        DayBean d = find(load(new point(date.Year, date.Month)), date.Day);
        return d == null ? 4 : d.xing;
    }

    /// <summary>
    /// True while today's puzzles still have stars to win.
    /// </summary>
    public static bool haveCoinmonth()
    {
        DayBean d = find(load(Getnow), GetNowDay);
        return d == null || d.xing < 3;
    }

    static string key(point p)
    {
        return string.Format("dailysave{0}_{1}", p.x, p.y);
    }

    static MonthBean load(point p)
    {
        MonthBean m = new MonthBean();
        string s = PlayerPrefs.GetString(key(p));
        if (s == string.Empty)
        {
            return m;
        }
        foreach (string item in s.Split(','))
        {
            string[] a = item.Split(':');
            DayBean d = new DayBean();
            d.Day = int.Parse(a[0]);
            d.xing = int.Parse(a[1]);
            m.Days.Add(d);
        }
        return m;
    }

    static void save(point p, MonthBean m)
    {
        string[] s = new string[m.Days.Count];
        for (int i = 0; i < s.Length; i++)
        {
            s[i] = m.Days[i].Day + ":" + m.Days[i].xing;
        }
        PlayerPrefs.SetString(key(p), string.Join(",", s));
    }

    static DayBean find(MonthBean m, int day)
    {
        return m.Days.Find(d => d.Day == day);
    }

    static DayBean addToday(MonthBean m)
    {
        DayBean d = new DayBean();
        d.Day = GetNowDay;
        m.Days.Add(d);
        return d;
    }
}
