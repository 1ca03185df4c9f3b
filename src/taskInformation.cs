using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Quest bookkeeping. The weekend quest runs on Saturdays and Sundays while quests are on
/// (ShareClass.isQuest, the 5.2 group of the 5.2/4.3 test, and NewCelue.questActive).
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
        weekflag = ShareClass.isQuest && NewCelue.single.questActive() && (d == DayOfWeek.Saturday || d == DayOfWeek.Sunday);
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

    /// <summary>
    /// The count a quest is reported with: the week, the levels finished, the frogs caught. The game
    /// keeps no count for the other quests: 0.
    /// </summary>
    public int GetTaskNum(Quest q)
    {
        switch (q)
        {
            case Quest.Weekend:
                return getTaskWeek();
            case Quest.LevelReach:
                return PlayerPrefs.GetInt(ShareClass.FINISHNUM);
            case Quest.CatchFrog:
                return FrogTotal;
        }
        return 0;
    }
}
