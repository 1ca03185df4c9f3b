// Issue: the shop, the offers and purchases; the billing stand-in answers unpaid.
using System;
using System.Collections.Generic;
using Xunit;

/// <summary>
/// Drives the game's shop and offer popups through a World harness, then checks three things: which
/// product ids reached the store, what the coin and purchase prefs became, and which popup is on
/// screen. Most tests start a TestServer so the purchase check has something to answer, and one
/// test stops it. Fresh gives a first launch with the welcome gift taken. Relaunch seeds prefs on a
/// booted first launch before launching again on the same data, and Play jumps to a level from the
/// start screen. Every test ends by asserting that the harness logged no errors.
/// </summary>
public class ShopTests
{
    /// <summary>
    /// Each offer's product id is this prefix plus a suffix such as "1", "5", "10", "2s" or "2s4",
    /// so expected attempts are built by concatenation.
    /// </summary>
    const string Pack = "com.crossword.bible.cookies.find.english.tie";

    /// <summary>
    /// The list holds the ids the store was asked to buy, in order. Tests compare it whole, so an
    /// extra or reordered attempt fails.
    /// </summary>
    static List<string> Attempts(World w) { return (List<string>)w.Get("UnityEngine.Purchasing.TestStore", "Attempts"); }

    // Boots once (the first launch), lets the test set prefs, then launches again on the same data.
    static World Relaunch(Action<World> prefs)
    {
        var first = new World();
        first.Boot();
        // prefs runs after the first Boot, so the test's values sit on data the first launch
        // already wrote and are what the second launch reads.
        prefs(first);
        return first.Relaunch();
    }

    // A first launch with the welcome gift taken, so the start screen shows no popup.
    static World Fresh()
    {
        var w = new World();
        w.Boot();
        w.Do("tap giftPanl.giftbtn");
        // The wait lets the gift finish before the assertion below checks that no popup is left.
        // Every test built on Fresh relies on that.
        w.Do("wait 3");
        Assert.Contains("popups: none", w.Do("show"));
        return w;
    }

    [Fact]
    public void CoinBarOpensTheShopWithPacksAndTodaysSpecialAndItsButtonsBuy()
    {
        using var server = new TestServer();
        using var w = Fresh();
        w.Do("tap scjinbi.scbtn");
        string shop = w.Do("show");
        Assert.Contains("popups: shangcParent", shop);
        // Tosc counts shop openings. It reads 2 at the end because the shop is opened a second
        // time for spebuy.
        Assert.Equal(1, w.Int("Tosc"));
        Assert.Contains("PurchaseButton:Other:Popup", w.Events);
        // Today's special on a first day is buyid 10: $1.99 for 1000 coins.
        Assert.Equal(10, w.Get("chelue", "buyid"));
        Assert.Contains("spMoney: $ 1.99", shop);
        Assert.Contains("spNcoin: 1000", shop);
        Assert.Contains("spOcoin: 500", shop);
        Assert.Contains("extrarr[0]: 10% Extra", shop);
        // Buying closes the shop at once and sets wtobuy, before any store answer.
        w.Do("tap shangcParent.buyAction 3");
        Assert.Contains("popups: none", w.Do("show"));
        Assert.Equal(1, w.Int("wtobuy"));
        w.Do("tap scjinbi.scbtn");
        w.Do("tap shangcParent.spebuy");
        // The order traces the taps: buyAction index 3 asked for suffix "10", and spebuy asked for
        // "2s".
        Assert.Equal(new[] { Pack + "10", Pack + "2s" }, Attempts(w));
        Assert.Equal(2, w.Int("Tosc"));
        Assert.Empty(w.Errors);
    }

    [Fact]
    public void UnpaidPurchaseGivesNothingAndAStoreNotInitialisedSaysSo()
    {
        using var server = new TestServer();
        using (var w = Fresh())
        {
            w.Do("tap scjinbi.scbtn");
            w.Do("tap shangcParent.buyAction 0");
            w.Do("wait 1");
            // The coin bar's static credit is no button's handler: a tap on it credits nothing.
            w.Do("tap scjinbi.bucAddcoin 1375");
            // The store answers failed; the code only logs it.
            Assert.Equal(new[] { Pack + "1" }, Attempts(w));
            Assert.Contains("popups: none", w.Do("show"));
            // 100 is the balance Fresh leaves. A failed purchase adds nothing to it, to hsales or
            // to coins_puchase.
            Assert.Equal(100, w.Int("Totalcoin"));
            Assert.Equal(0, w.Int("hsales"));
            Assert.Equal(0, w.Int("coins_puchase"));
            Assert.False(w.Has("rubbishusers4_8"));
            Assert.Empty(w.Errors);
        }
        // The variable applies only inside this block. The store then counts as uninitialised, so
        // the failure popup opens and no attempt is recorded.
        using (new Env("GAME_STORE", "unavailable"))
        {
            using var w = Fresh();
            w.Do("tap scjinbi.scbtn");
            w.Do("tap shangcParent.buyAction 0");
            string screen = w.Do("show");
            Assert.Contains("popups: PurchaseFailedTanChuang", screen);
            Assert.Contains("/title: Purchase Failed", screen);
            Assert.Contains("/content: Store is Unavailable. Please Try Again!", screen);
            Assert.Contains("/BtnText: OK", screen);
            Assert.Empty(Attempts(w));
            Assert.Equal(100, w.Int("Totalcoin"));
            Assert.Equal(0, w.Int("hsales"));
            Assert.Empty(w.Errors);
        }
    }

    [Fact]
    public void ApprovedPurchaseCreditsThePackAndTheServerRefusesTheCheck()
    {
        using var server = new TestServer();
        using var w = Fresh();
        // Only the next attempt for this id is approved. buyAction 2 asks for suffix "5", which
        // credits 1375 coins.
        w.Call("UnityEngine.Purchasing.TestStore", "ApproveNext", Pack + "5");
        w.Do("tap scjinbi.scbtn");
        w.Do("tap shangcParent.buyAction 2");
        w.Do("wait 1");
        Assert.Equal(100 + 1375, w.Int("Totalcoin"));
        Assert.Contains("cointext: 1475", w.Do("show"));
        Assert.Equal(1375, w.Int("coins_puchase"));
        // hsales becomes the bought index plus one: index 2 gives 3 here, and index 17 gives 18 in
        // the next test.
        Assert.Equal(3, w.Int("hsales"));
        // The check said "no": the buyer is marked and no purchase is reported to Kochava.
        Assert.Equal(1, w.Int("rubbishusers4_8"));
        Assert.Empty((System.Collections.IList)w.Get("Kochava.Tracker", "Events"));
        Assert.Empty(w.Errors);
    }

    [Fact]
    public void WithoutTheServerTheCheckMarksNothingAndTheCoinsStay()
    {
        // With no server, the check cannot refuse. The coins stay and rubbishusers4_8 is never
        // written.
        TestServer.Stopped();
        using var w = Fresh();
        w.Call("UnityEngine.Purchasing.TestStore", "ApproveNext", Pack + "1sale");
        w.Do("tap scjinbi.scbtn");
        w.Do("tap shangcParent.buyAction 17");
        w.Do("wait 1");
        // buyAction 17 asks for suffix "1sale", worth 750 coins: 100 + 750 = 850.
        Assert.Equal(100 + 750, w.Int("Totalcoin"));
        Assert.Equal(18, w.Int("hsales"));
        Assert.False(w.Has("rubbishusers4_8"));
        Assert.Empty(w.Errors);
    }

    [Fact]
    public void SpecialOfferOpensByBuyidAndClosesWithTheCountdown()
    {
        using var server = new TestServer();
        // 20 seconds of the hour-long offer left; appOpen5_1 past 1 keeps LevelSpecial shut.
        using (var w = Relaunch(f => { f.Set("sctime", DateTime.Now.AddSeconds(-3580).ToString("yyyy-MM-dd HH:mm:ss")); f.Set("appOpen5_1", 5); }))
        {
            Assert.Matches("Special/timeText: 00:[01][0-9]", w.Do("show"));
            w.Do("tap Special.btn");
            string offer = w.Do("show");
            Assert.Contains("popups: Spesale", offer);
            Assert.Contains("/nowM: $ 1.99", offer);
            Assert.Contains("/oldM: $ 3.99", offer);
            Assert.Contains("/coin: 1000", offer);
            Assert.Contains("/youhui: +100", offer);
            Assert.Contains("/tishi: Today's special offer!", offer);
            Assert.Matches("Spesale\\(Clone\\)/timeText: 00:[01][0-9]", offer);
            // The Spesale popup buys "2s", the same id as the shop's spebuy.
            w.Do("tap Spesale.buy");
            Assert.Equal(new[] { Pack + "2s" }, Attempts(w));
            Assert.Equal(1, w.Int("wtobuy"));
            w.Do("tap Special.btn");
            // Waiting 20 seconds runs the countdown out. That closes the reopened popup and
            // removes the Special timer from the screen.
            w.Do("wait 20");
            string after = w.Do("show");
            Assert.Contains("popups: none", after);
            Assert.DoesNotContain("Special/timeText", after);
            Assert.Empty(w.Errors);
        }
        // Installed 25 days ago: today's special is buyid 19, its own popup buying index 18.
        using (var w = Relaunch(f => f.Set("anzhuandate", DateTime.Now.AddDays(-25).ToShortDateString())))
        {
            Assert.Equal(19, w.Get("chelue", "buyid"));
            // Back in the app with no offer period saved: a new full hour starts, shown as 60:00.
            w.Call("UnityEngine.PlayerPrefs", "DeleteKey", "sctime");
            // Resuming with sctime deleted starts a new offer period of 3600 seconds, which prints
            // as 60:00.
            w.Call("UnityEngine.Engine", "ApplicationPause", false);
            Assert.Contains("Special/timeText: 60:00", w.Do("show"));
            w.Do("tap Special.btn");
            Assert.Contains("popups: SpesaleTwenty", w.Do("show"));
            w.Do("tap SpesaleTwenty.buy");
            // SpesaleTwenty asks for suffix "2s4", which is different from Spesale's "2s".
            Assert.Equal(new[] { Pack + "2s4" }, Attempts(w));
            Assert.Contains("popups: none", w.Do("show"));
            Assert.Empty(w.Errors);
        }
    }

    [Fact]
    public void LevelSpecialOpensOnTheSecondLaunchAndOnItsCountButNeverForABuyer()
    {
        using var server = new TestServer();
        // With no prefs seeded, the plain second launch is enough to open LevelSpecial.
        using (var w = Relaunch(f => { }))
        {
            string screen = w.Do("show");
            Assert.Contains("popups: LevelSpecial", screen);
            Assert.Contains("/btnText: NOW $ 1.99", screen);
            w.Do("tap LevelSpecial.buy");
            Assert.Equal(new[] { Pack + "2s" }, Attempts(w));
            Assert.Contains("popups: none", w.Do("show"));
        }
        // appOpen5_1 at 5 rules out the second-launch case. The launch raises specoallevel5_1 from
        // 9 to 10, and that count opens the popup.
        using (var w = Relaunch(f => { f.Set("appOpen5_1", 5); f.Set("specoallevel5_1", 9); }))
        {
            Assert.Contains("popups: LevelSpecial", w.Do("show"));
            Assert.Equal(10, w.Int("specoallevel5_1"));
        }
        // hsales above zero marks a buyer. The popup stays shut and the counter is not raised, so
        // it still reads 9.
        using (var w = Relaunch(f => { f.Set("hsales", 1); f.Set("specoallevel5_1", 9); }))
        {
            Assert.Contains("popups: none", w.Do("show"));
            Assert.Equal(9, w.Int("specoallevel5_1"));
            Assert.Empty(w.Errors);
        }
    }

    [Fact]
    public void ClosingTheShopOffersRatingAfter75LevelsThenTheVideo()
    {
        using var server = new TestServer();
        // finishnum 80 is past 75, so closing the shop offers rating. The DailyOpen popup is
        // dismissed first so the shop can be reached.
        using var w = Relaunch(f => f.Set("finishnum", 80));
        w.Do("tap DailyOpen.guan");
        w.Do("tap scjinbi.scbtn");
        w.Do("tap shangcParent.back");
        Assert.Contains("popups: Freepanl", w.Do("show"));
        Assert.Equal(1, w.Int("scted"));
        w.Do("tap Freepanl.ratebtn");
        Assert.Equal(1, w.Int("rted"));
        // After rating, both Totalcoin and coins_given read 200.
        Assert.Equal(200, w.Int("Totalcoin"));
        Assert.Equal(200, w.Int("coins_given"));
        Assert.Contains("popups: none", w.Do("show"));
        // Rated: closing the shop offers the video instead.
        w.Do("tap scjinbi.scbtn");
        w.Do("tap shangcParent.back");
        Assert.Contains("popups: VideoWatch", w.Do("show"));
        // scted stays 1: the second close shows the video and does not count again.
        Assert.Equal(1, w.Int("scted"));
        Assert.Empty(w.Errors);
    }

    // Plays level `level` (0-based) from the start screen, with the first levels' guides seen.
    static void Play(World w, int level)
    {
        // Marking these guides seen keeps guide overlays off the started level. buykeyyd4_6 is set
        // to -1 as it stands.
        foreach (string guide in new[] { "huaciyd", "hintyd", "mulhintLV" }) w.Set(guide, 1);
        w.Set("buykeyyd4_6", -1);
        w.Set("nowL", level);
        // nowL and finishnum both take the level, so Theme_start.play opens exactly that level.
        w.Set("finishnum", level);
        w.Do("tap Theme_start.play");
        w.Do("wait 1");
    }

    [Fact]
    public void LevelStartOffersTheDollar199PackAndRemoveAdsOnTheirLevels()
    {
        using var server = new TestServer();
        // Installed 15 days ago, the level counter at 2 when the level starts: the $1.99 offer.
        using (var w = Relaunch(f => { f.Set("anzhuandate", DateTime.Now.AddDays(-15).ToShortDateString()); f.Set("specoallevel5_1", 1); }))
        {
            Play(w, 13);
            string screen = w.Do("show");
            Assert.Contains("scene: Game2", screen);
            Assert.Contains("popups: NormalTwenty", screen);
            Assert.Contains("/btnText: NOW $ 1.99", screen);
            // The second launch raised the counter from 1 to 2, and the level start raised it to
            // 3.
            Assert.Equal(3, w.Int("specoallevel5_1"));
            w.Do("tap NormalTwenty.buy");
            Assert.Equal(new[] { Pack + "2s4" }, Attempts(w));
            Assert.Equal(1, w.Int("wtobuy"));
            Assert.Empty(w.Errors);
        }
        // Level 15 is a remove-ads level of the config (Level "15,40").
        using (var w = new World())
        {
            w.Boot();
            // A plain first launch, index 14, is level 15 counted from one. That is a remove-ads
            // level, and adsL records 14.
            Play(w, 14);
            string screen = w.Do("show");
            Assert.Contains("popups: RemoveAds", screen);
            Assert.Contains("/btnText: NOW $ 0.99", screen);
            Assert.Equal(14, w.Int("adsL"));
            w.Do("tap RemoveAds.buy");
            // RemoveAds asks for suffix "1", the same id as shop index 0.
            Assert.Equal(new[] { Pack + "1" }, Attempts(w));
            Assert.Contains("popups: none", w.Do("show"));
            Assert.Empty(w.Errors);
        }
        // A buyer gets neither.
        using (var w = new World())
        {
            w.Boot();
            w.Set("hsales", 1);
            Play(w, 14);
            Assert.Contains("popups: none", w.Do("show"));
            // For a buyer, adsL stays 0, so the remove-ads level is not recorded at all.
            Assert.Equal(0, w.Int("adsL"));
        }
    }
}
