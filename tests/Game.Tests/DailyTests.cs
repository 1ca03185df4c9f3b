// Issue: daily challenge, daily box, daily gift and the lucky wheel.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xunit;

public class DailyTests
{
    static string Day(int days)
    {
        return DateTime.Now.AddDays(days).ToShortDateString();
    }

    // A first launch with the gift taken, then a new launch on the same data with these prefs.
    static World Relaunch(params object[] prefs)
    {
        var first = new World();
        first.Boot();
        first.Do("tap giftPanl.ThemeGiftBtn");
        first.Do("wait 3");
        // Past the second launch's offer (LevelSpecial opens when this count reaches 1).
        first.Set("appOpen5_1", 5);
        for (int i = 0; i < prefs.Length; i += 2) first.Set((string)prefs[i], prefs[i + 1]);
        return first.Relaunch();
    }

    static string Enter(World w, string scene)
    {
        w.Call("UnityEngine.SceneManagement.SceneManager", "LoadScene", scene);
        w.Do("wait 2");
        return w.Do("show");
    }

    // The live components of that type, in hierarchy order.
    static List<dynamic> Live(World w, string type)
    {
        var found = new List<dynamic>();
        foreach (dynamic go in (IEnumerable<object>)w.Get("UnityEngine.Engine", "Roots"))
            Walk(w, go.transform, type, found);
        return found;
    }

    static void Walk(World w, dynamic t, string type, List<dynamic> found)
    {
        foreach (object c in (IEnumerable<object>)w.Call("UnityEngine.Engine", "Components", t.gameObject))
            if (c.GetType().Name == type) found.Add(c);
        foreach (object child in (IEnumerable<object>)w.Call("UnityEngine.Engine", "Children", t))
            Walk(w, child, type, found);
    }

    // Colour index (0 past, 1 today, 2 future) and stars of each shown day cell.
    static List<(int colour, int stars)> Cells(World w, dynamic kal)
    {
        var cells = new List<(int, int)>();
        foreach (object child in (IEnumerable<object>)w.Call("UnityEngine.Engine", "Children", kal.Content))
        {
            dynamic item = ((IEnumerable<object>)w.Call("UnityEngine.Engine", "Components", ((dynamic)child).gameObject)).Single(c => c.GetType().Name == "dayItem");
            if (!item.gameObject.activeSelf) continue;
            int stars = 0;
            foreach (dynamic x in item.xing) if (x.activeSelf) stars++;
            cells.Add(((int)item.daytext.color.r, stars));
        }
        return cells;
    }

    [Fact]
    public void CalendarShowsPastTodayFutureAndStarsAndPagesMonths()
    {
        TestServer.Stopped();
        using var w = new World();
        w.Boot();
        DateTime now = DateTime.Now, before = now.AddMonths(-1), after = now.AddMonths(1);
        w.Set($"dailysave{before.Year}_{before.Month}", "3:2");
        w.Set($"dailysave{now.Year}_{now.Month}", now.Day + ":3");
        // A device whose calendar is not the Gregorian one: the month still starts on its weekday.
        CultureInfo culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("th-TH");
        try { w.Do("tap Theme_start.dailyCanvasTest"); }
        finally { CultureInfo.CurrentCulture = culture; }
        dynamic kal = Live(w, "CalendarPanl").Single();
        Assert.Equal((int)new DateTime(now.Year, now.Month, 1).DayOfWeek * kal.dayItem.sizeDelta.x, ((dynamic)World.Member(kal, "dayarr"))[0].transform.anchoredPosition.x);
        // On the first opening only today's record shows stars.
        List<(int colour, int stars)> cells = Cells(w, kal);
        Assert.Equal(3, cells.Sum(c => c.stars));
        // Past, today and future days get the panel's colours 0, 1 and 2; here red 0, 1 and 2.
        Type colour = w.Type("UnityEngine.Color");
        Array colours = Array.CreateInstance(colour, 3);
        for (int i = 0; i < 3; i++) colours.SetValue(Activator.CreateInstance(colour, (float)i, 0f, 0f, 1f), i);
        kal.textC = (dynamic)colours;

        w.Do("tap DailyControl.page -1");
        cells = Cells(w, kal);
        Assert.Equal(DateTime.DaysInMonth(before.Year, before.Month), cells.Count);
        Assert.All(cells, c => Assert.Equal(0, c.colour));
        Assert.Equal(2, cells[2].stars);
        Assert.Equal(2, cells.Sum(c => c.stars));
        Assert.False(kal.yuan.gameObject.activeSelf);

        w.Do("tap DailyControl.page 1");
        cells = Cells(w, kal);
        Assert.Equal(DateTime.DaysInMonth(now.Year, now.Month), cells.Count);
        for (int d = 1; d <= cells.Count; d++)
            Assert.Equal(d < now.Day ? 0 : d == now.Day ? 1 : 2, cells[d - 1].colour);
        Assert.Equal(3, cells[now.Day - 1].stars);
        Assert.Equal(3, cells.Sum(c => c.stars));
        Assert.True(kal.yuan.gameObject.activeSelf);

        w.Do("tap DailyControl.page 1");
        cells = Cells(w, kal);
        Assert.Equal(DateTime.DaysInMonth(after.Year, after.Month), cells.Count);
        Assert.All(cells, c => Assert.Equal((2, 0), c));
        Assert.False(kal.yuan.gameObject.activeSelf);

        // Today's three stars are won: play closes the daily canvas instead of opening a puzzle.
        w.Do("tap Theme_start.DailyPlayBtn");
        Assert.Contains("scene: Start2", w.Do("show"));
        Assert.False((bool)w.Get("ShareClass", "isDayGame"));
        Assert.Empty(Live(w, "CalendarPanl"));
        // The reloaded start screen's Play opens the level.
        w.Do("tap Theme_start.play");
        w.Do("wait 3");
        Assert.Contains("scene: Game2", w.Do("show"));
        Assert.Empty(w.Errors);
    }

    [Fact]
    public void DailyPuzzlesPayTheirStarsAndTheLastReturnsToStart()
    {
        TestServer.Stopped();
        using var w = new World();
        w.Boot();
        w.Do("tap Theme_start.dailyCanvasTest");
        w.Do("tap Theme_start.DailyPlayBtn");
        w.Do("wait 2");
        string screen = w.Do("show");
        Assert.Contains("scene: Game2", screen);
        Assert.Contains("title: Daily 1/3", screen);
        Assert.Contains("popups: dailyHp", screen);
        Assert.Equal(1, w.Int("dailyhelp4_7"));
        // The letter hint belongs to normal levels: its button stays off.
        Assert.Null(w.Call("UnityEngine.GameObject", "Find", "Canvas/Mulhint/mulhintTran"));
        w.Do("tap dailyHp.guanbi");

        // Puzzles 0, 100 and 200 of test_levels (the daily level is 0 on a new install).
        string[][] puzzles = { new[] { "PART", "TRAP", "TAP" }, new[] { "TIME", "ITEM", "EMIT" }, new[] { "GLUE", "LEG", "LUG" } };
        for (int k = 0; k < 3; k++)
        {
            Assert.Contains($"title: Daily {k + 1}/3", w.Do("show"));
            foreach (string word in puzzles[k]) w.Do("swipe " + word);
            w.Do("wait 5");
            Assert.Contains("popups: dailyfinish", w.Do("show"));
            Assert.Equal(k + 1, w.Int("dailydatelevel"));
            Assert.Equal(k + 1, ((dynamic)w.Call("DailySave", "GetDayNow")).xing);
            Assert.Equal(k + 1, w.Get("DailyControl", "getxingnum"));
            Assert.Equal(k + 1, ((IEnumerable<dynamic>)Live(w, "dailyfinish").Single().xing).Count(x => x.activeSelf));
            w.Do("tap dailyfinish.next");
            w.Do("wait 2");
        }
        Assert.Contains("scene: Start2", w.Do("show"));
        Assert.False((bool)w.Get("ShareClass", "isDayGame"));
        Assert.Empty(w.Errors);
    }

    [Fact]
    public void ANewDayMovesToTheNextDailyPuzzleOnlyWhenYesterdaysWasStarted()
    {
        TestServer.Stopped();
        DateTime y = DateTime.Now.AddDays(-1);
        using World w = Relaunch("finishnum", 40, "dailydate", Day(-1), "Englishdailylevel", 5, "dailydatelevel", 2,
            "EnglishDailyFinishw", "TIME;,,0000,", "EnglishBonusW", "MET", "dailyhint", 3, $"dailysave{y.Year}_{y.Month}", y.Day + ":2");
        Assert.Equal(6, w.Int("Englishdailylevel"));
        Assert.False(w.Has("dailydatelevel") || w.Has("EnglishDailyFinishw") || w.Has("EnglishBonusW"));
        // Yesterday has a record, so its hint count was reported and cleared.
        Assert.False(w.Has("dailyhint"));
        Assert.Equal(Day(0), w.Str("dailydate"));
        Assert.Equal(0, w.Int("dailybtnclick"));

        w.Do("tap Theme_start.dailyCanvasTest");
        w.Do("tap Theme_start.DailyPlayBtn");
        w.Do("wait 2");
        Assert.Contains("title: Daily 1/3", w.Do("show"));
        // The board holds the letters of daily puzzle 6 (test_levels entry 6: AMWR).
        Assert.Equal("AMRW", string.Concat(Live(w, "Kthemes").Select(k => (string)k.tvalue).OrderBy(c => c)));

        // A day that was never started keeps the puzzle and the hint count.
        w.Set("dailydate", Day(-1));
        w.Call("UnityEngine.PlayerPrefs", "DeleteKey", "dailydatelevel");
        w.Call("UnityEngine.PlayerPrefs", "DeleteKey", "EnglishDailyFinishw");
        w.Call("UnityEngine.PlayerPrefs", "DeleteKey", $"dailysave{y.Year}_{y.Month}");
        w.Set("dailyhint", 3);
        w.Type("ShareClass").GetField("isDayGame").SetValue(null, false);
        Enter(w, "Start2");
        Assert.Equal(6, w.Int("Englishdailylevel"));
        Assert.Equal(3, w.Int("dailyhint"));
        Assert.Equal(Day(0), w.Str("dailydate"));
        Assert.Empty(w.Errors);
    }

    [Fact]
    public void DailyBoxOpensOnceADayPaysItsSpinThenTheOfferFollows()
    {
        TestServer.Stopped();
        using World w = Relaunch("date", Day(-2), "finishnum", 4);
        Assert.Contains("popups: SlotDay", w.Do("show"));
        Assert.Equal(Day(0), w.Str("date"));
        int before = w.Int("Totalcoin");

        w.Do("tap SlotDay.spin");
        w.Do("wait 3.5");
        string reels = string.Concat(Enumerable.Range(3, 3).Select(i => Line(w.Do("show"), $"Theme_box7(Clone)/text[{i}]: ")));
        Assert.Equal(before + int.Parse(reels), w.Int("Totalcoin"));
        w.Do("wait 3");
        Assert.Contains("popups: Spesale", w.Do("show"));

        w.Do("back");
        Assert.DoesNotContain("SlotDay", Enter(w, "Start2"));
        Assert.Empty(w.Errors);
    }

    static string Line(string screen, string label)
    {
        string line = screen.Split('\n').Single(l => l.Contains(label));
        return line.Substring(line.IndexOf(label) + label.Length);
    }

    [Fact]
    public void GiftPaysOncePerPeriodAndRollsItsDateOn()
    {
        TestServer.Stopped();
        using var w = new World();
        Assert.Contains("popups: giftPanl", w.Boot());
        w.Do("tap giftPanl.ThemeGiftBtn");
        w.Do("wait 3");
        int first = ((dynamic)w.Get("NewCelue", "single")).GetInitCoins();
        Assert.Equal(first, w.Int("Totalcoin"));
        Assert.Equal(Day(7), w.Str("giftday"));
        Assert.DoesNotContain("giftPanl", Enter(w, "Start2"));

        // The next gift is due: 200 coins, even when closed without a tap.
        w.Set("giftday", Day(0));
        Assert.Contains("popups: giftPanl", Enter(w, "Start2"));
        w.Do("back");
        w.Do("wait 1");
        Assert.Equal(first + 200, w.Int("Totalcoin"));
        Assert.Equal(Day(7), w.Str("giftday"));
        // The gift takes the day's place: no daily box after it.
        Assert.Equal(0, w.Get("Daily", "dailytype"));
        Assert.Empty(w.Errors);
    }

    [Fact]
    public void LuckyWheelOpensFromTheResultSpinsForCoinsAndAVideoGrantsASpin()
    {
        TestServer.Stopped();
        using var android = new Env("GAME_PLATFORM", "Android");
        using var w = new World();
        w.Boot();
        w.Do("tap giftPanl.ThemeGiftBtn");
        w.Set("huaciyd", 1);
        w.Set("questyd4_9", 1);
        w.Set("Totalcoin", 150);
        w.Do("tap Theme_start.play");
        w.Do("wait 2");
        w.Do("swipe AT");
        w.Do("swipe HAT");
        w.Do("wait 8");
        w.Do("tap finishparent.luckopen");
        Assert.Contains("popups: theme_finishpanl, choujiang", w.Do("show"));
        Assert.Contains("costText: 100", w.Do("show"));

        // A spin costs 100 coins and pays the prize the strategy picks (10 to 100 here).
        w.Do("tap choujiang.spin");
        int prize = int.Parse(Line(w.Do("show"), "coinText: +"));
        Assert.InRange(prize, 10, 99);
        Assert.Equal(50 + prize, w.Int("Totalcoin"));
        Assert.Equal(1, w.Int("luckywheeltotal"));
        w.Do("wait 3");

        // A watched video spins for free; the wheel closes once it stops, the result stays.
        w.Do("tap choujiang.video");
        int second = int.Parse(Line(w.Do("show"), "coinText: +"));
        Assert.Equal(50 + prize + second, w.Int("Totalcoin"));
        Assert.Equal(2, w.Int("luckywheeltotal"));
        w.Do("wait 3");
        Assert.Contains("popups: theme_finishpanl\n", w.Do("show"));

        // Too few coins for a spin: the shop opens instead.
        w.Set("Totalcoin", 99);
        w.Do("tap finishparent.luckopen");
        w.Do("tap choujiang.spin");
        Assert.Contains("popups: theme_finishpanl, choujiang, shangcParent", w.Do("show"));
        Assert.Equal(99, w.Int("Totalcoin"));
        Assert.Equal(2, w.Int("luckywheeltotal"));
        Assert.Empty(w.Errors);
    }
}
