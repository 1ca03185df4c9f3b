// Issue: settings, language, theme, pause, help and sharing.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using Xunit;
using static World;

/// <summary>
/// Covers the settings panel, the language picker, theme switching, the in-level and daily pause
/// menus, help pages and update notices, every test without a game server. Comp finds a GameObject
/// by path and calls its GetComponent(Type) through reflection with a type the World resolves by
/// name, and the results are then read with Member. Text asks the LanguageService instance for a
/// localized string, while ThemeSprite and MusicPlays reduce component state to one value to
/// compare. Remind writes a cached config before Boot, so the update notice shows on the first
/// launch.
/// </summary>
public class SettingsTests
{
    static object Comp(World w, string path, string type)
    {
        object go = w.Call("UnityEngine.GameObject", "Find", path);
        // GetMethod with a Type[] argument selects the GetComponent(Type) overload; the generic
        // form cannot be used because the type is known only by name.
        return go.GetType().GetMethod("GetComponent", new[] { typeof(Type) }).Invoke(go, new object[] { w.Type(type) });
    }

    static bool MusicPlays(World w) { return (bool)Member(Member(Comp(w, "Canvas/BgmController", "BgmController"), "AS"), "playing"); }

    static string Text(World w, string key)
    {
        object service = w.Get("Language.LanguageService", "Instance");
        // Calls GetStringByKey with the key and null as its second argument and casts the result
        // to string.
        return (string)service.GetType().GetMethod("GetStringByKey").Invoke(service, new object[] { key, null });
    }

    [Fact]
    public void SettingsToggleSoundAndMusicAndOpenRatePrivacyAndMail()
    {
        using var android = new Env("GAME_PLATFORM", "Android");
        TestServer.Stopped();
        using var w = new World();
        w.Boot();
        // A first boot starts with music playing; one tap each on sound and music turns both prefs
        // to 0 and stops it, and a second music tap turns it back on.
        Assert.True(MusicPlays(w));
        w.Do("tap Theme_start.setbtn");
        Assert.Contains("Setting", w.Popups());
        w.Do("tap Setting.sound");
        w.Do("tap Setting.music");
        Assert.Equal(0, w.Int("Sound"));
        Assert.Equal(0, w.Int("Music"));
        Assert.False(MusicPlays(w));
        w.Do("tap Setting.music");
        Assert.Equal(1, w.Int("Music"));
        Assert.True(MusicPlays(w));

        // Rate and Policy each open one URL, in that order; Connect opens none and records a
        // support email instead, and rted becomes 1 after rating.
        w.Do("tap Setting.rate");
        w.Do("tap Setting.Policy");
        w.Do("tap Setting.Connect");
        var urls = (System.Collections.Generic.List<string>)w.Get("UnityEngine.Application", "OpenedURLs");
        Assert.Equal(new[] { "http://play.google.com/store/apps/details?id=com.crossword.bible.cookies.find.english",
            "http://studio.example/privacy.html" }, urls);
        Assert.Equal(1, w.Int("rted"));
        // The first recorded email is read as a tuple: item 1 is the recipient array and item 3
        // the body, which must carry the problem prompt, the level language and Level:1 for a
        // fresh game.
        var mail = (ValueTuple<string[], string, string>)((IList)w.Get("DeadMosquito.AndroidGoodies.AndroidShare", "Emails"))[0];
        Assert.Equal("support@help.example", mail.Item1.Single());
        Assert.Contains("Please describe your problem above this line.", mail.Item3);
        Assert.Contains("Level Language:", mail.Item3);
        Assert.Contains("Level:1", mail.Item3);
        Assert.Empty(w.Errors);
    }

    [Fact]
    public void ChangeLanguageConfirmedLoadsItAndDiscardedKeepsIt()
    {
        TestServer.Stopped();
        using var w = new World();
        w.Boot();
        w.Do("tap Theme_start.setbtn");
        w.Do("tap Setting.languebtn");
        Assert.Contains("Changelange", w.Popups());
        // slect 2 followed by guan confirms the choice, writing 2 to the language pref and to
        // ShareClass.languageNow.
        w.Do("tap Changelange.slect 2");
        w.Do("tap Changelange.guan");
        Assert.Equal(2, w.Int("language"));
        Assert.Equal(2, w.Get("ShareClass", "languageNow"));

        // Closing the picker (its close button or back) without confirming keeps French.
        w.Do("tap Theme_start.setbtn");
        w.Do("tap Setting.languebtn");
        w.Do("tap Changelange.slect 5");
        w.Do("tap Changelange.guanDirectly");
        w.Do("tap Theme_start.setbtn");
        w.Do("tap Setting.languebtn");
        w.Do("tap Changelange.slect 9");
        w.Do("back");
        Assert.Equal(2, w.Int("language"));
        Assert.Equal(2, w.Get("ShareClass", "languageNow"));
        // The Help key now gives the French "Aide", so the texts follow the confirmed language.
        Assert.Equal("Aide", Text(w, "Help"));

        // The level shows the French chapters, words and texts.
        w.Do("tap Theme_start.play");
        w.Do("wait 2");
        string level = w.Do("show");
        // The level opened after the change shows French: the title Niveau 1 and the Glissez de
        // hint.
        Assert.Contains("title: Niveau 1", level);
        Assert.Contains("Glissez de", level);
        Assert.Empty(w.Errors);
    }

    /// <summary>
    /// Name of the sprite on the first image in Theme_change.single's ims array; the theme test
    /// compares it before and after a switch.
    /// </summary>
    static string ThemeSprite(World w) { return (string)Member(Member(((Array)Member(w.Get("Theme_change", "single"), "ims")).GetValue(0), "sprite"), "name"); }

    [Fact]
    public void SwitchThemeInPlace()
    {
        TestServer.Stopped();
        using var w = new World();
        w.Boot();
        // The default theme shows sprs[1], and the picker's third preview carries the sprite
        // zhutiqiehuan-2-0.
        Assert.Equal("sprs[1]", ThemeSprite(w));
        w.Do("tap Theme_start.setbtn");
        w.Do("tap Setting.Themebtn");
        Assert.Contains("ThemesQiehuan", w.Popups());
        object picker = Comp(w, "Canvas/zhepanl/Theme_ThemeQiehuanBetween2(Clone)", "ThemesQiehuan");
        Assert.Equal("zhutiqiehuan-2-0", Member(Member(((Array)Member(picker, "zhti")).GetValue(2), "sprite"), "name"));
        // Choosing 2 and closing applies it at once: Themetype and ShareClass.Theme become 2, no
        // popup stays, the scene is Start2 and the theme sprite becomes sprs[2].
        w.Do("tap ThemesQiehuan.slect 2");
        w.Do("tap ThemesQiehuan.Theme_guan");
        Assert.Equal(2, w.Int("Themetype"));
        Assert.Equal(2, w.Get("ShareClass", "Theme"));
        Assert.Equal("popups: none", w.Popups());
        Assert.Contains("scene: Start2", w.Do("show"));
        Assert.Equal("sprs[2]", ThemeSprite(w));
        Assert.Empty(w.Errors);
    }

    [Fact]
    public void PauseInALevelTogglesSoundAndSharesTheBoard()
    {
        using var android = new Env("GAME_PLATFORM", "Android");
        TestServer.Stopped();
        using var w = new World();
        w.Boot();
        w.Do("tap Theme_start.play");
        w.Do("wait 2");
        // In a level the first back leaves no popup open; only the second opens Pause.
        w.Do("back");
        Assert.Equal("popups: none", w.Popups());
        w.Do("back");
        Assert.Equal("popups: Pause", w.Popups());
        Assert.True(MusicPlays(w));
        w.Do("tap Pause.sound");
        w.Do("tap Pause.music");
        Assert.Equal(0, w.Int("Sound"));
        Assert.Equal(0, w.Int("Music"));
        Assert.False(MusicPlays(w));

        // Share closes Pause, raises askyd4_0 and askfrendstimes4_6 to 1, writes askfrends.png
        // under DataPath and records exactly one shared text.
        w.Do("tap Pause.Share");
        Assert.Equal("popups: none", w.Popups());
        Assert.Equal(1, w.Int("askyd4_0"));
        Assert.Equal(1, w.Int("askfrendstimes4_6"));
        Assert.True(File.Exists(Path.Combine(w.DataPath, "askfrends.png")));
        Assert.Equal("Help me solve this puzzle!\nHelp me solve this puzzle! #wordgame https://invite.example/app\nHelp!",
            ((System.Collections.Generic.List<string>)w.Get("UnityEngine.AndroidJavaObject", "Shared")).Single());
        Assert.Empty(w.Errors);
    }

    [Fact]
    public void TheDailyPuzzlePausesWithItsOwnMenu()
    {
        TestServer.Stopped();
        using var w = new World();
        w.Boot();
        w.Do("tap Theme_start.dailyCanvasTest");
        w.Do("tap Theme_start.DailyPlayBtn");
        w.Do("wait 2");
        w.Do("back");
        w.Do("back");
        // The daily puzzle opens PauseAnds instead of Pause; its sound toggle writes the same
        // Sound pref and guan closes it.
        Assert.Equal("popups: PauseAnds", w.Popups());
        w.Do("tap PauseAnds.sound");
        Assert.Equal(0, w.Int("Sound"));
        w.Do("tap PauseAnds.guan");
        Assert.Equal("popups: none", w.Popups());
        Assert.Empty(w.Errors);
    }

    // A new game whose cached config asks version 5.9 to update, times 100 meaning forced.
    static World Remind(int times)
    {
        var w = new World();
        string config = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources/Config/BeanConfig.json"));
        // Written as space_config under the World's DataPath before Boot, so it is the cached
        // config the first launch reads.
        File.WriteAllText(Path.Combine(w.DataPath, "space_config"),
            config.Replace("\"RemindVersion\": \"0\",\n    \"RemindTimes\": 0", "\"RemindVersion\": \"59\",\n    \"RemindTimes\": " + times));
        return w;
    }

    [Fact]
    public void HelpPagesAndUpdateNotices()
    {
        using var android = new Env("GAME_PLATFORM", "Android");
        TestServer.Stopped();
        var w = Remind(1);
        // Worked case: Remind(1) gives a closable notice; Update opens the store page once and the
        // gift panel follows.
        string screen = w.Boot();
        Assert.Contains("popups: gengxpanl", screen);
        Assert.Contains("title: NEW VERSION", screen);
        Assert.Contains("button: Update", screen);
        w.Do("tap gengxpanl.getorUpdate");
        Assert.Equal("http://play.google.com/store/apps/details?id=com.crossword.bible.cookies.find.english",
            ((System.Collections.Generic.List<string>)w.Get("UnityEngine.Application", "OpenedURLs")).Single());
        Assert.Equal("popups: giftPanl", w.Popups());

        w.Do("tap Theme_start.setbtn");
        w.Do("tap Setting.Help");
        screen = w.Do("show");
        // The second line of the screen dump must name GHelp, and the first help page's board
        // holds D at wordT1[3].
        Assert.Contains("GHelp", screen.Split('\n')[1]);
        Assert.Contains("wordT1[3]: D", screen);
        // Buttonadd 1 moves to page 1: the page rect sits at x = -800 and dot 1 shows the sprite
        // im[1].
        w.Do("tap GHelp.Buttonadd 1");
        object help = Comp(w, "Canvas/zhepanl/Theme_Help(Clone)", "GHelp");
        Assert.Equal(-800f, (float)Member(Member(Member(help, "rect"), "localPosition"), "x"));
        Assert.Equal("im[1]", Member(Member(((Array)Member(help, "dian")).GetValue(1), "sprite"), "name"));
        w.Do("tap GHelp.skip");
        Assert.DoesNotContain("GHelp", w.Popups());
        Assert.Empty(w.Errors);

        // An old save with ask-friends on is shown what is new (on a launch without the second-open offer).
        w.Call("UnityEngine.PlayerPrefs", "SetFloat", "banben", 3.0f);
        w.Set("appOpen5_1", 1);
        using var old = w.Relaunch();
        Assert.Contains("title: What's NEW", old.Do("show"));
        Assert.Contains("content: New levels and fixes.", old.Do("show"));
        // That button only closes the notice: no URL is opened and banben is raised to 5.9.
        old.Do("tap gengxpanl.getorUpdate");
        Assert.DoesNotContain("gengxpanl", old.Popups());
        Assert.Empty((IList)old.Get("UnityEngine.Application", "OpenedURLs"));
        Assert.Equal(5.9f, (float)old.Call("UnityEngine.PlayerPrefs", "GetFloat", "banben"));

        Assert.Empty(old.Errors);
    }

    [Fact]
    public void AForcedUpdateCannotBeClosedAndComesBackEachLaunch()
    {
        using var android = new Env("GAME_PLATFORM", "Android");
        TestServer.Stopped();
        var w = Remind(100);
        Assert.Contains("popups: gengxpanl", w.Boot());
        // Remind(100) is forced: back, the close button and Update all leave gengxpanl open, and
        // Update opens the store page exactly once.
        w.Do("back");
        w.Do("tap gengxpanl.guan");
        w.Do("tap gengxpanl.getorUpdate");
        Assert.Equal("popups: gengxpanl", w.Popups());
        Assert.Single((IList)w.Get("UnityEngine.Application", "OpenedURLs"));
        w.Set("appOpen5_1", 1);
        // Relaunching with the same data shows NEW VERSION again.
        using var again = w.Relaunch();
        Assert.Contains("title: NEW VERSION", again.Do("show"));
        Assert.Empty(again.Errors);
    }
}
