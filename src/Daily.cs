/*
 * Decides whether a daily reward is due by comparing today's short date with the one stored under
 * the date key, and records the result in dailytype. When it is due, load registers box7 with
 * PreLoading. Open later shows the box7 popup, stamps today's date and unregisters the name that
 * load stored, so Open expects load to have run first in the session.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Daily
{


    static string name;
    public static int dailytype = -1;//-1是刚运行，0是运行过了，不再是-1；


    public static void isdadly()
    {
        if (!PlayerPrefs.HasKey("date"))
        {
            dailytype = 1;
        }
        else
        {
            string today;
            today = System.DateTime.Now.ToShortDateString();
            string oldday = PlayerPrefs.GetString("date");
            DateTime Dtoday = Convert.ToDateTime(today);//当前日期转DateTime类型，便于计算
            DateTime Doldday = Convert.ToDateTime(oldday);//预先指定的某一日期转

            TimeSpan span = Dtoday - Doldday; //计算天数差
            // Example: a date stored yesterday gives 1, the same day or a later stored date gives
            // 0; with no stored date dailytype is 1.
            if (span.Days <= 0)
            {
                dailytype = 0;
            }
            else
            {
                dailytype = span.Days;

            }
        }
        if (dailytype != 0)
        {
            load();
        }
    }
    public static void load()
    {
        int _type = PlayerPrefs.GetInt("dailytype4_7");//暂时不做修改
        name = "box7";
        PreLoading.instance.GlobalandTimeAdd(name);
    }



    public static void Open()
    {
        dailytype = 0;
        PlayerPrefs.SetString("date", System.DateTime.Now.ToShortDateString());
        StasticsReporter.reportDailyActiveDays();

        {
            int _type = PlayerPrefs.GetInt("dailytype4_7");
            tanchuang.CreatPrefabsForName("box7", 0);
            PreLoading.instance.GlobalandTimeRemove(name);

        }

    }
}
