using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Quest bookkeeping. The weekend quest runs on Saturdays and Sundays while quests are on.
/// </summary>
public class taskInformation
{
    public static taskInformation instance = new taskInformation();

    // The weekend quest is running for this level.
    public bool weekflag;

    // Frogs caught in all (the CatchFrog quest).
    public int FrogTotal
    {
        get { return PlayerPrefs.GetInt("frogtotal"); }
        set { PlayerPrefs.SetInt("frogtotal", value); }
    }

    /// <summary>
    /// Called at each level start: decides whether the weekend quest runs.
    /// </summary>
    public void ReceiveForLevel()
    {
        DayOfWeek d = DateTime.Now.DayOfWeek;
        weekflag = NewCelue.single.questActive() && (d == DayOfWeek.Saturday || d == DayOfWeek.Sunday);
    }

    /// <summary>
    /// After a Facebook login the quest state is read again.
    /// </summary>
    public void ReFreshForFB()
    {
        ReceiveForLevel();
    }

    /// <summary>
    /// ISO week number of today.
    /// </summary>
    public int getTaskWeek()
    {
        return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(DateTime.Now, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
    }

    public int GetTaskNum(Quest q)
    {
        throw new NotImplementedException("Hints and helpers in a level: hint, letter hint, letter frequency, shuffle, skip, discount, frog, word definitions, quests");
    }
}
