// Issue: rewarded video and ads. On Android (GAME_PLATFORM) the ad library's stand-in behind
// AndroidJavaObject loads and shows ads; off Android the code takes its own editor paths.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Checks the game's ad flows end to end: the rewarded video from the level button and after
/// leaving the shop, the double-coin chapter video watched fully or closed early, interstitials and
/// the banner, and the video button's icon in its test group. TestServer and the GAME_PLATFORM Env
/// are held by using declarations, so they last until the test ends. Level prepares most Worlds: it
/// sets the prefs for a launch past the swipe guide and opens the next level. Results come from
/// coin counts parsed from screen dumps, prefs read through Int and Str, and the ad calls recorded
/// in AdCalls.
/// </summary>
public class AdTests
{
    static List<string> AdCalls(World w) { return (List<string>)w.Get("UnityEngine.AndroidJavaObject", "AdCalls"); }

    /// <summary>
    /// Takes the first number after "coins: " in a screen dump; when the dump has no such text
    /// int.Parse throws, and the test fails at that point.
    /// </summary>
    static int Coins(string screen) { return int.Parse(Regex.Match(screen, @"coins: (\d+)").Groups[1].Value); }

    // A first launch, past the swipe guide, with `finished` levels done, then level finished+1 opened.
    static World Level(int finished, params (string key, int value)[] prefs)
    {
        var w = new World();
        w.Boot();
        // The caller's prefs are applied first, then huaciyd = 1 and the two progress keys; for
        // finished = 4 both finishnum and nowL become 4.
        foreach (var p in prefs.Concat(new[] { ("huaciyd", 1), ("finishnum", finished), ("nowL", finished) }))
            w.Set(p.Item1, p.Item2);
        w.Do("tap giftPanl.giftbtn");
        w.Do("wait 3");
        w.Do("tap Theme_start.play");
        w.Do("wait 3");
        // Worked case: Level(4) must show "Level 5" once play has opened, so a launch that lands
        // elsewhere stops here instead of in the caller.
        Assert.Contains("Level " + (finished + 1), w.Do("show"));
        return w;
    }

    [Fact]
    public void AVideoFromTheLevelButtonPaysTheVideoCoinsAndStartsTheCooldown()
    {
        using var android = new Env("GAME_PLATFORM", "Android");
        using var server = new TestServer();
        using var w = Level(1);
        w.Do("tap Adbtn.click");
        string offer = w.Do("show");
        Assert.Contains("popups: VideoWatch", offer);
        Assert.Contains("content: Watch a video to get 25 coins!", offer);
        Assert.Contains("Freet: Get It", offer);
        int before = Coins(offer);
        w.Do("tap VideoWatch.watchbtn");
        string paid = w.Do("show");
        Assert.Contains("popups: jilijiangli", paid);
        Assert.Contains("CoinsNum: + 25", paid);
        // Compares the stored Totalcoin with the counter read from the offer screen, so 100 coins
        // before must become exactly 125.
        Assert.Equal(before + 25, w.Int("Totalcoin"));
        // jilibofangnum is the count the shop test raises to 12 to reach the daily cap; one
        // watched level video makes it 1.
        Assert.Equal(1, w.Int("jilibofangnum"));
        // Freetime is kept as a date string; it must parse and lie 4 to 5 minutes ahead, so a
        // cooldown of five minutes checked two seconds after the video gives about 4.97 and
        // passes.
        double minutes = (DateTime.Parse(w.Str("Freetime")) - DateTime.Now).TotalMinutes;
        Assert.InRange(minutes, 4, 5);
        Assert.Contains("showReward", AdCalls(w));
        Assert.Contains("Video_Click:Store Video", w.Events);
        Assert.Contains("Video_Watch:Store Video", w.Events);
        w.Do("tap jilijiangli.backbtn");
        // The button comes back with the next cached video (checked every 60 s); the offer then counts down.
        Assert.Contains("no active Adbtn", w.Do("tap Adbtn.click"));
        w.Do("wait 60");
        w.Do("tap Adbtn.click");
        // The minutes digit may be 4 or 5, so the check holds however much of the cooldown has run
        // by then.
        Assert.Matches(@"content: Next free video in 0[45]:\d\d", w.Do("show"));
        Assert.Empty(w.Errors);
    }

    [Fact]
    public void TheVideoOfferAfterTheShopStopsAtTheDailyCap()
    {
        // No GAME_PLATFORM Env here, so this test runs the off-Android paths.
        using var server = new TestServer();
        using var w = new World();
        w.Boot();
        w.Do("tap giftPanl.giftbtn");
        w.Do("wait 3");
        w.Do("tap scjinbi.scbtn");
        w.Do("tap shangcParent.back");
        Assert.Contains("popups: VideoWatch", w.Do("show"));
        w.Do("tap VideoWatch.guan");
        // With jilibofangnum raised to 12, the same shop exit that opened VideoWatch before must
        // open no popup.
        w.Set("jilibofangnum", 12);
        w.Do("tap scjinbi.scbtn");
        w.Do("tap shangcParent.back");
        Assert.Contains("popups: none", w.Do("show"));
        Assert.Empty(w.Errors);
    }

    [Fact]
    public void TheChapterVideoDoublesTheChapterCoinsAndAnEarlyClosePaysNothing()
    {
        using var android = new Env("GAME_PLATFORM", "Android");
        using var server = new TestServer();
        // Runs the flow twice, full view then early close; the using declarations inside the loop
        // dispose each round's Env and World before the next round builds fresh ones.
        foreach (bool early in new[] { false, true })
        {
            using var closed = new Env("GAME_VIDEO_CLOSED_EARLY", early ? "1" : null);
            using var w = Level(4);
            w.Do("swipe BAD");
            w.Do("swipe DAB");
            w.Do("wait 8");
            string result = w.Do("show");
            // Reads the chapter reward from the "Newcoin/Text: +N" line; if the finish panel did
            // not open, int.Parse throws.
            int chapter = int.Parse(Regex.Match(result, @"Newcoin/Text: \+(\d+)").Groups[1].Value);
            int before = Coins(result);
            w.Do("tap finishparent.watchDoubleBonusVideo");
            string after = w.Do("show");
            // Worked case: with 100 coins and a chapter reward of 30, a full view must give 130
            // and an early close 100.
            Assert.Equal(before + (early ? 0 : chapter), Coins(after));
            // Unlike the level button video, this one leaves jilibofangnum at 0 and opens no
            // jilijiangli panel.
            Assert.Equal(0, w.Int("jilibofangnum"));
            Assert.DoesNotContain("jilijiangli", after);
            Assert.Equal(!early, w.Events.Contains("Video_Watch:Chapter Video"));
            Assert.Empty(w.Errors);
        }
    }

    [Fact]
    public void InterstitialsFollowTheConfigAndEverySecondResumeAndStopAfterAPurchase()
    {
        using var android = new Env("GAME_PLATFORM", "Android");
        using var server = new TestServer();
        using var w = Level(1);
        // Opening a level has already loaded the banner listener.
        Assert.Contains("load BannerAdListener", AdCalls(w));
        // The config shows one on every second level (the level index even, not 0).
        w.Do("swipe PAY");
        w.Do("swipe YAP");
        w.Do("wait 5");
        Assert.Contains("popups: theme_finishpanl", w.Do("show"));
        // Finishing the level opened by Level(1) must show no interstitial; the next finish must
        // show exactly one, on placement 0.
        Assert.DoesNotContain("showInterAd inter 0", AdCalls(w));
        w.Do("tap finishparent.next");
        w.Do("wait 3");
        w.Do("swipe ACT");
        w.Do("swipe CAT");
        w.Do("wait 5");
        Assert.Contains("popups: theme_finishpanl", w.Do("show"));
        Assert.Single(AdCalls(w), "showInterAd inter 0");
        // Three pause steps must give exactly two showInterAd calls on placement 1.
        for (int i = 0; i < 3; i++) w.Do("pause");
        Assert.Equal(2, AdCalls(w).Count(c => c == "showInterAd inter 1"));
        // Approves the next store request for the tie1 product before buyAction 0 is tapped; a
        // nonzero hsales afterwards confirms the purchase went through.
        w.Call("UnityEngine.Purchasing.TestStore", "ApproveNext", "com.crossword.bible.cookies.find.english.tie1");
        w.Do("tap scjinbi.scbtn");
        w.Do("tap shangcParent.buyAction 0");
        Assert.NotEqual(0, w.Int("hsales"));
        // The purchase hides the banner through a setVisibility False call.
        Assert.Contains("setVisibility False", AdCalls(w));
        // Counts every interstitial call after the purchase; two more pauses must not add any.
        int shown = AdCalls(w).Count(c => c.StartsWith("showInterAd"));
        w.Do("pause");
        w.Do("pause");
        Assert.Equal(shown, AdCalls(w).Count(c => c.StartsWith("showInterAd")));
        Assert.Empty(w.Errors);
    }

    [Fact]
    public void TheLevelVideoButtonShowsTheIconOfItsTestGroup()
    {
        using var android = new Env("GAME_PLATFORM", "Android");
        using var server = new TestServer();
        foreach (int type in new[] { 0, 1 })
        {
            // Both rounds put the player in the icon test group; only the group type changes.
            using var w = Level(1, ("is5_5jiliicontestuser", 1), ("is5_5jiliicontesttype", type));
            object canvas = w.Call("UnityEngine.GameObject", "Find", "Canvas/Adbtn");
            // Finds the Diamondbtn component on Canvas/Adbtn by type name and reads it through
            // dynamic; First throws if no such component is present.
            dynamic button = ((IEnumerable<object>)w.Call("UnityEngine.Engine", "Components", canvas)).First(c => c.GetType().Name == "Diamondbtn");
            // Type 1 must show the sprite named "video AD", type 0 the sprite "video".
            Assert.Equal(type == 1 ? "video AD" : "video", (string)button.AdIconimg.sprite.name);
            Assert.Empty(w.Errors);
        }
    }
}
