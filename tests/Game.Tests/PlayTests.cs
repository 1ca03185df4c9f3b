// Issue: play a level: swipe words, fill the grid, finish, next level.
using System;
using System.Linq;
using Xunit;
using static World;

public class PlayTests
{
    // Boots, makes `level` (0-based) the saved and furthest level, then Play opens it in Game2.
    static World Open(int level, string data = null)
    {
        TestServer.Stopped();
        var w = new World(data);
        w.Boot();
        // The guides of the first levels were seen.
        foreach (string guide in new[] { "huaciyd", "hintyd", "mulhintLV" }) w.Set(guide, 1);
        w.Set("buykeyyd4_6", -1);
        string lang = w.Int("language") == 1 ? "German" : "";
        w.Set(lang == "" ? "nowL" : "GermanNowL", level);
        w.Set(lang + "finishnum", level);
        w.Do("tap Theme_start.play");
        w.Do("wait 1");
        // The player closes the guide or offer that the level start may bring.
        if (!w.Do("show").Contains("popups: none")) w.Do("back");
        return w;
    }

    static void NoErrors(World w)
    {
        if (w.Errors.Length > 0) Assert.Fail(string.Join("\n", w.Errors));
    }

    static string[] Words(World w) { return (string[])Member(w.Game, "LevelWord"); }

    [Fact]
    public void PlayOpensTheSavedLevelWithItsGridAndKeys()
    {
        using var w = Open(13);
        string screen = w.Do("show");
        Assert.Contains("scene: Game2", screen);
        Assert.Contains("title: Level 14", screen);
        Assert.Equal(new[] { "SIR", "RISE", "SIRE" }, Words(w));
        var keys = ((System.Collections.IList)Member(w.Game, "getkeylist")).Cast<object>().ToList();
        Assert.Equal("EIRS", string.Concat(keys.Select(k => (string)Member(k, "tvalue")).OrderBy(c => c)));
        // Tiles are hidden, each in its own place inside the grid panel; keys sit on the circle (R 260).
        var tiles = ((Array)Member(w.Game, "Wordv")).Cast<Array>().SelectMany(a => a.Cast<object>()).ToList();
        Assert.All(tiles, v => Assert.Equal(0, (int)Member(v, "Vtype")));
        Assert.Equal(11, tiles.Select(v => (Member(v, "PosX"), Member(v, "PosY"))).Distinct().Count());
        Assert.All(tiles, v => Assert.InRange((float)Member(v, "PosX"), 0f, 1000f));
        Assert.All(keys, k =>
        {
            object p = Member(Member(k, "Rect"), "anchoredPosition");
            Assert.Equal(260.0, Math.Sqrt(Math.Pow((float)Member(p, "x"), 2) + Math.Pow((float)Member(p, "y"), 2)), 1);
        });
        Assert.Equal(13, w.Int("nowL"));
        NoErrors(w);
    }

    [Fact]
    public void AFoundWordFillsItsTilesAndIsSaved()
    {
        using var w = Open(13);
        w.Do("swipe SIR");
        Assert.Equal(new[] { 2, 2, 2 }, w.Tiles(0));
        Assert.Equal(new[] { 0, 0, 0, 0 }, w.Tiles(1));
        Assert.Equal("SIR;,0000,0000,", w.Str("FinishWord"));
        NoErrors(w);
    }

    [Fact]
    public void EachOtherSwipeGetsItsAnswer()
    {
        using var w = Open(13);
        w.Do("swipe SIR");
        int combo = (int)w.Get("ShareClass", "PlayCombo");
        // A found word again: no answer text, nothing changes.
        w.Do("swipe SIR");
        Assert.DoesNotContain("tishi/Text", w.Do("show"));
        Assert.Equal("SIR;,0000,0000,", w.Str("FinishWord"));
        Assert.Equal(0, (int)w.Get("ShareClass", "PlayCombo"));
        Assert.Equal(1, combo);

        w.Do("swipe IRE");
        Assert.Contains("tishi/Text: Bonus Word!", w.Do("show"));
        Assert.Equal("IRE", w.Str("Ewkey"));
        Assert.True((int)w.Get("Etextps", "total") > 0);
        w.Do("wait 1");
        w.Do("swipe IRE");
        Assert.Contains("tishi/Text: Duplicate Bonus Word!", w.Do("show"));
        Assert.Equal("IRE", w.Str("Ewkey"));
        w.Do("wait 1");
        w.Do("swipe IS");
        Assert.Contains("tishi/Text: Wrong Word Length!", w.Do("show"));
        w.Do("wait 1");
        // A wrong word of a length the level has: no text; like the wrong length it counts towards the skip offer.
        w.Do("swipe RIS");
        Assert.DoesNotContain("tishi/Text", w.Do("show"));
        Assert.Equal(2, w.Int("skiplevelnum4_4"));
        Assert.Equal(new[] { 0, 0, 0, 0 }, w.Tiles(1));
        // The typed letters are laid out on the word's box (the scene puts it at y 20), and the
        // bonus word's three stars are back in the pool.
        object xText = Member(w.Game, "xText");
        Assert.Equal(20f, (float)Member(Member(xText, "lp"), "y"));
        Assert.Equal(3, ((System.Collections.IList)Member(xText, "xingby")).Count);
        NoErrors(w);
    }

    [Fact]
    public void TheLastWordShowsTheResultAndNextOpensTheNextLevel()
    {
        using var w = Open(13);
        w.Do("swipe IRE");
        int bonus = (int)w.Get("Etextps", "total");
        int coins = w.Int("Totalcoin");
        foreach (string word in new[] { "SIR", "RISE", "SIRE" }) w.Do("swipe " + word);
        w.Do("wait 4");
        string screen = w.Do("show");
        Assert.Contains("popups: theme_finishpanl", screen);
        Assert.Contains("suyenumText: +3", screen);
        Assert.Contains("BonusNumtext: +" + bonus, screen);
        Assert.Contains("chapterText: Chapter 4/10", screen);
        Assert.Equal(coins + bonus, w.Int("Totalcoin"));
        Assert.Equal(14, w.Int("finishnum"));
        Assert.Equal(14, w.Int("nowL"));
        Assert.False(w.Has("FinishWord"));

        w.Do("tap finishparent.next");
        screen = w.Do("show");
        // The next level opens in place, with the offer its start chain brings.
        Assert.Contains("popups: RemoveAds", screen);
        Assert.Contains("title: Level 15", screen);
        Assert.Equal(new[] { 0, 0, 0 }, w.Tiles(0));
        Assert.Equal(14, w.Int("nowL"));
        NoErrors(w);

        // At the tree's end (level 2500) the leaf and bonus counters give way and the result stays.
        using var end = Open(2499);
        foreach (string word in Words(end)) end.Do("swipe " + word);
        end.Do("wait 8");
        Assert.Contains("popups: theme_finishpanl", end.Do("show"));
        end.Do("tap finishparent.next");
        Assert.Contains("title: Level 2501", end.Do("show"));
        NoErrors(end);
    }

    [Fact]
    public void TheLastLevelPaysTheChapterGiftAndNextGoesBackToTheStart()
    {
        using var w = Open(2914);
        int coins = w.Int("Totalcoin");
        int pack = (int)w.Get("ShareClass", "Pack");
        foreach (string word in Words(w)) w.Do("swipe " + word);
        w.Do("wait 6");
        string screen = w.Do("show");
        Assert.Contains("chapterText: Chapter 40/40", screen);
        Assert.Contains("Newcoin/Text: +" + (w.Int("Totalcoin") - coins), screen);
        Assert.True(w.Int("Totalcoin") > coins);
        Assert.Equal(pack + 1, (int)w.Get("ShareClass", "Pack"));
        w.Do("tap finishparent.next");
        w.Do("wait 3");
        Assert.Contains("scene: Start2", w.Do("show"));
        // The coin's rise outlives the popup that Next closed: its update fails once and the tween is killed.
        Assert.Contains("finishparent", Assert.Single(w.Errors));
    }

    [Fact]
    public void AHalfDoneLevelComesBackAsItWasLeft()
    {
        var first = Open(1);
        first.Do("swipe PAY");
        Assert.Equal("PAY;,000,", first.Str("FinishWord"));
        // Relaunched, with the Y of YAP shown by a hint meanwhile.
        using (var w = first.Relaunch())
        {
            w.Set("FinishWord", "PAY;,Y00,");
            w.Do("tap Theme_start.play");
            w.Do("wait 1");
            Assert.Contains("title: Level 2", w.Do("show"));
            Assert.Equal(new[] { 2, 2, 2 }, w.Tiles(0));
            Assert.Equal(new[] { 1, 0, 0 }, w.Tiles(1));
            w.Do("swipe YAP");
            w.Do("wait 3");
            Assert.Contains("popups: theme_finishpanl", w.Do("show"));
            NoErrors(w);
        }
    }

    [Fact]
    public void TheSpecialWordPaysItsStarsAndIsRecorded()
    {
        using var w = Open(9);
        int n = Array.IndexOf(Words(w), "APT");
        var stars = ((Array)((Array)Member(w.Game, "Wordv")).GetValue(n)).Cast<object>().Select(v => (bool)Member(Member(v, "xingpanl"), "activeSelf")).ToList();
        Assert.Equal(new[] { true, true, false }, stars);
        int coins = w.Int("Totalcoin");
        w.Do("swipe APT");
        Assert.Equal(coins + 2, w.Int("Totalcoin"));
        Assert.Equal(9, w.Int("spelevel"));
        NoErrors(w);
    }

    [Fact]
    public void TheFirstLevelOpensTheSwipeTutorial()
    {
        TestServer.Stopped();
        using var w = new World();
        w.Boot();
        // The weekend quest guide was seen, so the day the test runs changes nothing.
        w.Set("questyd4_9", 1);
        w.Do("tap Theme_start.play");
        w.Do("wait 1");
        string screen = w.Do("show");
        Assert.Equal("popups: huaciYd", w.Popups());
        Assert.Contains("Theme_huaciYd(Clone)/t: Swipe from A to T to make AT.", screen);
        Assert.Equal(1, w.Int("huaciyd"));
        // Swiping its two keys makes the word and closes the tutorial.
        w.Do("swipe AT");
        Assert.Contains("popups: none", w.Do("show"));
        Assert.Equal(new[] { 2, 2 }, w.Tiles(0));
        NoErrors(w);

        // An offer of the level's start (the hint discount) comes alone, and closing it leaves the keys.
        using var d = new World();
        d.Boot();
        object strategies = Member(Member(d.Get("NewCelue", "single"), "config"), "Strategies");
        strategies.GetType().GetField("Test_India_HintDiscount_V4_6").SetValue(strategies, int.Parse(DateTime.Now.ToString("yyyyMMdd")));
        d.Set("discounttype4_6", 1);
        d.Set("questyd4_9", 1);
        d.Do("tap Theme_start.play");
        d.Do("wait 1");
        Assert.Equal("popups: Discount", d.Popups());
        d.Do("tap Discount.guan");
        d.Do("swipe AT");
        Assert.Equal(new[] { 2, 2 }, d.Tiles(0));
        NoErrors(d);
    }

    [Fact]
    public void OutsideEnglishBonusWordsFillTheStageRewardCollectedFromThePanel()
    {
        TestServer.Stopped();
        string data;
        using (var first = new World())
        {
            first.Boot();
            first.Set("language", 1);
            first.Set("GermanBounsCollectedNum", 4);
            data = first.DataPath;
        }
        using var w = Open(13, data);
        w.Do("swipe TAG");
        Assert.Equal(5, w.Int("GermanBounsCollectedNum"));
        int coins = w.Int("Totalcoin");
        // The bonus button opens the panel, which offers the stage reward.
        w.Do("tap Epanl.dianji true");
        Assert.Contains("collectBounsBtn/cointextButton: 10", w.Do("show"));
        w.Do("tap Epanl.CollectBounsReward");
        Assert.Equal(coins + 10, w.Int("Totalcoin"));
        Assert.Equal(1, w.Int("GermanBounsRewardStage"));
        NoErrors(w);
    }
}
