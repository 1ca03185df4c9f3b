// Issue: start screen, pack pages and level map.
using System;
using System.Collections;
using System.Linq;
using Xunit;
using static World;

public class StartScreenTests
{
    // A second launch with these prefs (key, value pairs) saved by the first.
    static World Boot(params object[] prefs)
    {
        TestServer.Stopped();
        var first = new World();
        first.Boot();
        for (int i = 0; i < prefs.Length; i += 2) first.Set((string)prefs[i], prefs[i + 1]);
        return first.Relaunch();
    }

    static void SetM(object o, string name, object value) { o.GetType().GetField(name).SetValue(o, value); }

    static void Load(World w, string scene)
    {
        w.Call("UnityEngine.SceneManagement.SceneManager", "LoadScene", scene);
        w.Do("wait 1");
    }

    static bool Active(object component) { return (bool)Member(Member(component, "gameObject"), "activeSelf"); }

    // The components of that type on screen, in screen order.
    static object[] OnScreen(World w, string type)
    {
        var roots = (IEnumerable)w.Get("UnityEngine.Engine", "Roots");
        Type t = w.Type(type);
        var found = new System.Collections.Generic.List<object>();
        void Walk(object tr)
        {
            object go = Member(tr, "gameObject");
            if (!(bool)Member(go, "activeSelf")) return;
            foreach (object c in (IEnumerable)w.Call("UnityEngine.Engine", "Components", go))
                if (t.IsInstanceOfType(c)) found.Add(c);
            foreach (object child in (IEnumerable)w.Call("UnityEngine.Engine", "Children", tr)) Walk(child);
        }
        foreach (object root in roots.Cast<object>().ToList()) Walk(Member(root, "transform"));
        return found.ToArray();
    }

    [Fact]
    public void StartPopupsChainInOrderOnAFirstLaunchAndALaterDay()
    {
        TestServer.Stopped();
        using var w = new World();
        // First launch: no discount, no update notice: the chain ends at the first gift.
        string screen = w.Boot();
        Assert.Contains("popups: giftPanl", screen);
        Assert.Contains("content: Welcome! Here are some coins to start.", screen);
        Assert.Contains("cointext: 0", screen);
        w.Do("back");
        screen = w.Do("show");
        Assert.Contains("popups: none", screen);
        Assert.Contains("cointext: 100", screen);
        Assert.Equal(DateTime.Now.AddDays(7).ToShortDateString(), w.Str("giftday"));

        // A later day: the gift is due, the hint discount runs, an update is to be reminded.
        w.Set("giftday", DateTime.Now.ToShortDateString());
        w.Set("discounttype4_6", 1);
        object config = Member(w.Get("NewCelue", "single"), "config");
        SetM(Member(config, "Strategies"), "Test_India_HintDiscount_V4_6", 20991231);
        object remind = ((IList)Member(Member(config, "Update"), "Type"))[0];
        SetM(remind, "RemindVersion", "59");
        SetM(remind, "RemindTimes", 1);
        Load(w, "Start2");
        Assert.Equal("popups: Discount", w.Popups());
        Assert.Equal(DateTime.Now.ToShortDateString(), w.Str("discounthinttime4_4"));
        w.Do("tap Discount.guan");
        Assert.Equal("popups: gengxpanl", w.Popups());
        w.Do("tap gengxpanl.guan");
        screen = w.Do("show");
        Assert.Contains("popups: giftPanl", screen);
        Assert.Contains("content: Here is a gift for you!", screen);
        w.Do("tap giftPanl.ThemeGiftBtn");
        w.Do("wait 2");
        screen = w.Do("show");
        Assert.Contains("popups: none", screen);
        Assert.Contains("cointext: 300", screen);

        // Next visit: discount shown today, nothing else due, the weekend quest runs: its guide.
        SetM(w.Get("taskInformation", "instance"), "weekflag", true);
        Load(w, "Start2");
        Assert.Equal("popups: WeekendYd", w.Popups());
        Assert.Equal(1, w.Int("weekquestyd4_9"));
        w.Do("back");
        Load(w, "Start2");
        Assert.Equal("popups: none", w.Popups());
        Assert.True(w.Errors.Length == 0, string.Join("\n", w.Errors));
    }

    [Fact]
    public void PlayGoesToTheSavedLevelOrOnceAllIsDoneToThePackPage()
    {
        using (var w = Boot("finishnum", 6, "nowL", 6))
        {
            // The second start of the day opens the special offer first.
            Assert.Equal("popups: LevelSpecial", w.Popups());
            w.Do("back");
            w.Do("tap Theme_start.play");
            w.Do("wait 1");
            Assert.Contains("title: Level 7", w.Do("show"));
            Assert.Equal(6, w.Get("ShareClass", "guan"));
        }
        using (var w = Boot("finishnum", 2915, "nowL", 2915, "maxtreeyd", 1, "country5_2vs4_3ga", 52))
        {
            // Past level 32 the daily challenge opens (A/B group 5.2): its intro comes first.
            Assert.Equal("popups: DailyOpen", w.Popups());
            w.Do("back");
            w.Do("tap Theme_start.play");
            Assert.Contains("scene: Page2", w.Do("show"));
            // Pack 3 (levels 10-19), then back: Guan2 -> Page2 -> Start2.
            w.Do("tap theme_pL#3.selectPage");
            string map = w.Do("show");
            Assert.Contains("scene: Guan2", map);
            Assert.Contains("GuanControl/title: Root", map);
            Assert.Contains("levelT: LEVEL 11", map);
            Assert.Contains("levelT: LEVEL 20", map);
            w.Do("tap theme_Guan.back");
            Assert.Contains("scene: Page2", w.Do("show"));
            w.Do("back");
            Assert.Contains("scene: Start2", w.Do("show"));
            // Back on the start screen, the notice that every level is done (once per run).
            Assert.Equal("popups: finishtishi", w.Popups());
            w.Do("back");
            // Pack -> level -> Game2 on that level.
            w.Do("tap Theme_start.play");
            w.Do("tap theme_pL#3.selectPage");
            w.Do("tap theme_gL#4.ToGame");
            w.Do("wait 1");
            string game = w.Do("show");
            Assert.Contains("scene: Game2", game);
            Assert.Contains("title: Level 14", game);
            Assert.Equal(13, w.Get("ShareClass", "guan"));
            Assert.Empty(w.Errors);
        }
    }

    [Fact]
    public void PacksAndLevelsShowFinishedCurrentAndLocked()
    {
        // Mid-game the way to the pack page is the map (the pause menu's quit loads it) and back.
        using var w = Boot("finishnum", 12, "nowL", 12);
        w.Do("back"); // the second start's special offer
        w.Do("tap Theme_start.play");
        w.Do("wait 1");
        Load(w, "Guan");
        w.Do("tap theme_Guan.back");
        object[] packs = OnScreen(w, "theme_pL");
        Assert.Equal((int)w.Get("ShareClass", "Packnum"), packs.Length);
        Assert.True(Active(Member(packs[1], "finishim")));
        Assert.False(Active(Member(packs[2], "finishim")));
        Assert.Equal("2/10", Member(Member(packs[2], "Tf"), "text"));
        Assert.False(Active(Member(packs[3], "Tf")));
        Assert.Equal("theme_pL#4 is not interactable\n", w.Do("tap theme_pL#4.selectPage"));
        w.Do("tap theme_pL#3.selectPage");
        object[] levels = OnScreen(w, "theme_gL");
        Assert.Equal(10, levels.Length);
        Assert.True(Active(Member(levels[1], "PassedIm")));
        Assert.False(Active(Member(levels[2], "PassedIm")));
        object tr = Member(levels[2], "transform");
        Assert.NotNull(tr.GetType().GetMethod("Find").Invoke(tr, new object[] { "saoguang" }));
        Assert.Equal("theme_gL#4 is not interactable\n", w.Do("tap theme_gL#4.ToGame"));
        w.Do("tap theme_gL#2.ToGame");
        Assert.Equal(11, w.Get("ShareClass", "guan"));
        Assert.Contains("scene: Game2", w.Do("show"));
        Assert.Empty(w.Errors);
    }

    [Fact]
    public void EscapeClosesTheTopPopupElseAsksToQuit()
    {
        using var w = Boot();
        Assert.Equal("popups: LevelSpecial", w.Popups());
        w.Do("back");
        Assert.Equal("popups: none", w.Popups());
        w.Do("tap Theme_start.setbtn");
        Assert.Equal("popups: Setting", w.Popups());
        w.Do("back");
        Assert.Equal("popups: none", w.Popups());
        w.Do("back");
        Assert.Equal("popups: quitPanl", w.Popups());
        w.Do("back");
        Assert.Equal("popups: none", w.Popups());
        Assert.False((bool)w.Get("UnityEngine.Application", "QuitRequested"));
        w.Do("back");
        w.Do("tap quitPanl.quit");
        Assert.True((bool)w.Get("UnityEngine.Application", "QuitRequested"));
        Assert.Empty(w.Errors);
    }

    // Opens the theme picker through these taps, picks the theme, closes with that handler.
    static string SwitchTheme(World w, string open, string then, int theme, string done)
    {
        w.Do("tap " + open);
        if (then != null) w.Do("tap " + then);
        w.Do("tap ThemesQiehuan.slect " + theme);
        w.Do("tap ThemesQiehuan." + done);
        w.Do("wait 1");
        return w.Do("show");
    }

    [Fact]
    public void ThemeZeroHomeAndQuitFromThePauseMenuLandOnWorkingScreens()
    {
        World next;
        using (var w = Boot("finishnum", 12, "nowL", 12))
        {
            w.Do("back"); // the second start's special offer
            // From the settings to theme 0, which opens its own level scene "Game", with no Play
            // in this launch.
            Assert.Contains("scene: Game\n", SwitchTheme(w, "Theme_start.setbtn", "Setting.Themebtn", 0, "DoneTheme_guan"));
            Assert.Equal(0, w.Int("Themetype"));
            // There the keys and tiles carry their letters as texts.
            w.Do("swipe ONE");
            string game = w.Do("show");
            Assert.Contains("Keybtn(Clone)/text: P", game);
            Assert.Contains("Valuebtn(Clone)/text: O", game);
            // Quit shows the map with its chapter's title; its levels open "Game".
            w.Do("back");
            w.Do("tap Pause.quit");
            string map = w.Do("show");
            Assert.Contains("scene: Guan\n", map);
            Assert.Contains("GuanControl/title: Root", map);
            Assert.Contains("levelT: LEVEL 13", map);
            w.Do("tap theme_gL#3.ToGame");
            w.Do("wait 1");
            game = w.Do("show");
            Assert.Contains("scene: Game\n", game);
            Assert.Contains("title: Level 13", game);
            // The pause menu's theme switch goes to the themed level scene and back.
            w.Do("back");
            Assert.Contains("scene: Game2", SwitchTheme(w, "Pause.Themebtn", null, 1, "guan"));
            Assert.Equal(1, w.Int("Themetype"));
            w.Do("back");
            Assert.Contains("scene: Game\n", SwitchTheme(w, "Pause.Themebtn", null, 0, "Theme_guan"));
            w.Do("back");
            w.Do("tap Pause.Home");
            string start = w.Do("show");
            Assert.Contains("scene: Start\n", start);
            Assert.Contains("tree/sujdText:", start);
            Assert.Empty(w.Errors);
            next = w.Relaunch();
        }
        // After a restart in theme 0, Play opens "Game" and the level plays to its result.
        using (var w = next)
        {
            w.Do("tap Theme_start.play");
            w.Do("wait 2");
            Assert.Contains("scene: Game\n", w.Do("show"));
            w.Do("swipe PEN");
            w.Do("swipe OPEN");
            w.Do("wait 4");
            Assert.Contains("finishpanl", w.Popups());
            Assert.Empty(w.Errors);
        }
    }

    [Fact]
    public void TheTwoTreesPageWithTheirArrowsAfterTheMaxTreeGuide()
    {
        using var w = Boot("finishnum", 600, "nowL", 600, "EnglishReachMaxTree", 1);
        string screen = w.Do("show");
        Assert.Contains("tree/sujdText: MAX", screen);
        Assert.Contains("newTreePanel/newsujdText: ", screen);
        object start = OnScreen(w, "Theme_start")[0];
        float X() => (float)Member(Member(Member(start, "TreesRect"), "anchoredPosition"), "x");
        bool Arrows(bool left, bool right) => Active(Member(start, "leftArrow")) == left && Active(Member(start, "rightArrow")) == right;
        Assert.True((bool)w.Get("HuaKuangYd", "isOpening"));
        // Escape waits while the swipe guide is up; its swipe pages to the new tree.
        w.Do("back");
        Assert.Equal("popups: none", w.Popups());
        w.Do("tap HuaKuangYd.EndYd");
        w.Do("wait 1");
        Assert.Equal(1, w.Int("maxtreeyd"));
        Assert.Equal(-1080f, X());
        Assert.True(Arrows(false, true));
        w.Do("tap Theme_TreesScrollRectManager.Buttonadd -1");
        Assert.Equal(0f, X());
        Assert.True(Arrows(true, false));
        w.Do("tap Theme_TreesScrollRectManager.Buttonadd -1");
        Assert.Equal(0f, X());
        w.Do("tap Theme_TreesScrollRectManager.Buttonadd 1");
        Assert.Equal(-1080f, X());
        Assert.Empty(w.Errors);
    }
}
