// Issue: hints and helpers in a level: hint, letter hint, letter frequency, shuffle, skip, discount,
// frog, word definitions, quests.
using System;
using System.Collections;
using System.Linq;
using Xunit;
using static World;

/// <summary>
/// The tests drive a World by taps, swipes and waits, then read its prefs, popups, events and
/// screen text; most end by checking that the World logged no errors.
/// </summary>
public class HintTests
{
    // Boots without the server, sets the prefs (the guides of early levels seen unless a pref
    // says otherwise), makes `level` (0-based) the saved and furthest level and opens it.
    static World Open(int level, params (string key, object value)[] prefs)
    {
        TestServer.Stopped();
        var w = new World();
        w.Boot();
        // The guides are set before the caller's prefs are applied, so passing a guide key with
        // null deletes it and brings that guide back.
        foreach (string guide in new[] { "huaciyd", "hintyd", "mulhintLV" }) w.Set(guide, 1);
        // -1 is the value the letter-frequency guide leaves once it is done (see the
        // letter-frequency test), so that guide stays away unless a caller deletes the key.
        w.Set("buykeyyd4_6", -1);
        // The price checks subtract from this baseline: 900 after a 100-coin hint, and 850 after a
        // 150-coin letter hint.
        w.Set("Totalcoin", 1000);
        foreach (var p in prefs)
        {
            // A null value removes the key rather than storing anything.
            if (p.value == null) w.Call("UnityEngine.PlayerPrefs", "DeleteKey", p.key);
            else w.Set(p.key, p.value);
        }
        // These are set after the caller's prefs, so they override the same keys passed in prefs.
        // The title shows the index plus one: after a skip from index 160, nowL is 161 and the
        // title reads Level 162.
        w.Set("nowL", level);
        w.Set("finishnum", level);
        w.Do("tap Theme_start.play");
        w.Do("wait 1");
        // The World is returned open; the caller owns it and disposes it with using.
        return w;
    }

    /// <summary>
    /// Wordv is indexed by word, then by letter. In level 10, Tile(w, 2, 0) is the first letter of
    /// the third word, TAKE.
    /// </summary>
    static object Tile(World w, int n, int i) { return ((Array)((Array)Member(w.Game, "Wordv")).GetValue(n)).GetValue(i); }

    /// <summary>
    /// The key list is copied to an array, so the caller gets a snapshot it can filter and read
    /// more than once.
    /// </summary>
    static object[] Keys(World w) { return ((IList)Member(w.Game, "getkeylist")).Cast<object>().ToArray(); }

    /// <summary>
    /// Returns null when no popup is open; the tests compare the popup's runtime type name.
    /// </summary>
    static object Popup(World w) { return w.Get("tanchuang", "nowPopup"); }

    /// <summary>
    /// Reads field.text by reflection, for example a panel's wordText label.
    /// </summary>
    static string Text(object o, string field) { return (string)Member(Member(o, field), "text"); }

    // A tap on a tile (Unity's pointer click), as on a found or hidden word.
    static void Click(World w, object tile)
    {
        // The one-second wait gives the tap's popup time to open before the caller inspects it.
        w.Call("UnityEngine.Engine", "Send", Member(tile, "gameObject"), "OnPointerClick");
        w.Do("wait 1");
    }

    [Fact]
    public void SingleHintShowsTheNextHiddenLetterForItsPrice()
    {
        // Tile states as these asserts read them: 0 is hidden, 1 is shown by a hint, 2 is found.
        using var w = Open(10); // EAT, TEA, TAKE
        w.Do("tap Mulhint.hintbtn");
        Assert.Equal(900, w.Int("Totalcoin"));
        Assert.Equal(new[] { 1, 0, 0 }, w.Tiles(0));
        // FinishWord lists the words after ';' with hidden letters as 0; a word that is found
        // moves in front of ';' and leaves its slot empty.
        Assert.Equal(";E00,000,0000,", w.Str("FinishWord"));
        // The 11 is the shown level number, index 10 plus one.
        Assert.Contains("HINT-USE:EN:11", w.Events);
        // The word's last hidden letter finds the word.
        w.Do("tap Mulhint.hintbtn");
        w.Do("tap Mulhint.hintbtn");
        // Three hints at 100 coins each take 1000 down to 700.
        Assert.Equal(700, w.Int("Totalcoin"));
        Assert.Equal(new[] { 2, 2, 2 }, w.Tiles(0));
        Assert.Equal("EAT;,000,0000,", w.Str("FinishWord"));
        Assert.Equal(3, w.Int("hintusertotal4_4"));
        Assert.Empty(w.Errors);
    }

    [Fact]
    public void PricePathsTooFewCoinsTheGuidesAndTheDiscount()
    {
        // Too few coins: the shop opens and nothing is shown or paid.
        using (var w = Open(31, ("Totalcoin", 99)))
        {
            // 99 coins is one short of the 100-coin hint price, so both buttons open the shop
            // instead.
            w.Do("tap Mulhint.hintbtn");
            Assert.Equal("shangcParent", Popup(w).GetType().Name);
            w.Do("back");
            w.Do("tap Mulhint.mulhintbtn");
            Assert.Equal("shangcParent", Popup(w).GetType().Name);
            Assert.Equal(99, w.Int("Totalcoin"));
            Assert.All(Enumerable.Range(0, 3), n => Assert.DoesNotContain(1, w.Tiles(n)));
            Assert.Empty(w.Errors);
        }
        // The first hint guide (level 21) and the first letter-hint guide (level 31) give theirs free.
        using (var w = Open(20, ("hintyd", null)))
        {
            // Deleting hintyd in Open brings its guide back at index 20, where it is the open
            // popup.
            Assert.Equal("hintyd", Popup(w).GetType().Name);
            w.Do("tap Mulhint.hintbtn");
            Assert.Null(Popup(w));
            Assert.Equal(1, w.Int("hintyd"));
            Assert.Equal(1000, w.Int("Totalcoin"));
            Assert.Equal(new[] { 1, 0, 0 }, w.Tiles(0));
            Assert.Empty(w.Errors);
        }
        using (var w = Open(30, ("mulhintLV", null))) // NOW, OWN, DOWN
        {
            Assert.Contains("Multext: Tap a letter to show every O.", w.Do("show"));
            w.Do("tap Mulhint.mulhintbtn");
            Assert.Null(Popup(w));
            Assert.Equal(1000, w.Int("Totalcoin"));
            // Every O of NOW, OWN and DOWN is shown at once: ";0O0,O00,0O00,".
            Assert.Equal(";0O0,O00,0O00,", w.Str("FinishWord"));
            Assert.Empty(w.Errors);
        }
        // The hint discount of the day (type 1: half price) while lucktime counts down.
        TestServer.Stopped();
        // The World is built by hand because the strategy must be set after Boot but before the
        // level opens, and Open opens the level immediately.
        using (var w = new World())
        {
            w.Boot();
            object strategies = Member(Member(w.Get("NewCelue", "single"), "config"), "Strategies");
            // The strategy field takes today's date as an eight-digit yyyyMMdd integer.
            strategies.GetType().GetField("Test_India_HintDiscount_V4_6").SetValue(strategies, int.Parse(DateTime.Now.ToString("yyyyMMdd")));
            foreach (string guide in new[] { "huaciyd", "hintyd" }) w.Set(guide, 1);
            w.Set("discounttype4_6", 1);
            w.Set("Totalcoin", 1000);
            w.Set("nowL", 10);
            w.Set("finishnum", 10);
            w.Do("tap Theme_start.play");
            w.Do("wait 1");
            Assert.Equal("Discount", Popup(w).GetType().Name);
            w.Do("back");
            // 50 is half of the usual 100-coin price; paying it leaves 950.
            Assert.Contains("hintTran/Text: 50", w.Do("show"));
            w.Do("tap Mulhint.hintbtn");
            Assert.Equal(950, w.Int("Totalcoin"));
            Assert.Empty(w.Errors);
        }
    }

    [Fact]
    public void TheHintButtonShakesAfterIdleTimeAndAFoundWordResetsIt()
    {
        using var w = Open(10);
        // This is the theme_hintshake component on the hintshake object, whose yim colour alpha is
        // the glow.
        object shake = ((IEnumerable)w.Call("UnityEngine.Engine", "Components", w.Call("UnityEngine.GameObject", "Find", "hintshake")))
            .Cast<object>().First(c => c.GetType().Name == "theme_hintshake");
        Func<float> alpha = () => (float)Member(Member(Member(shake, "yim"), "color"), "a");
        Func<float> idle = () => (float)w.Get("HintshakeP", "idle");
        w.Do("wait 10");
        Assert.True(idle() >= 10);
        w.Do("swipe EAT");
        // The swipe resets the idle time, and left is the time remaining to 15 seconds. If idle
        // reads 0.5 here, left is 14.5.
        float left = 15 - idle();
        Assert.True(left > 13);
        // Stopping 0.3 seconds short of 15 catches the glow while it is still dimmed; the next
        // half second crosses the mark.
        w.Do("wait " + (left - 0.3f));
        Assert.True(alpha() < 0.9f);
        w.Do("wait 0.5");
        // The glow pauses and the lamp shakes; the idle time starts over.
        Assert.Equal(1f, alpha());
        Assert.True(idle() < 0.5f);
        Assert.Empty(w.Errors);
    }

    [Fact]
    public void LetterHintShowsEveryCellOfTheChosenLetter()
    {
        using var w = Open(31); // FIT, LIT, LIFT: I has the most hidden cells
        Assert.Contains("mulhintTran/Text: 150", w.Do("show"));
        w.Do("tap Mulhint.mulhintbtn");
        Assert.Equal(850, w.Int("Totalcoin"));
        Assert.Equal(new[] { 0, 1, 0 }, w.Tiles(0));
        Assert.Equal(new[] { 0, 1, 0 }, w.Tiles(1));
        Assert.Equal(new[] { 0, 1, 0, 0 }, w.Tiles(2));
        // One letter hint per level: the button goes.
        Assert.Equal(31, w.Int("mulhintLV"));
        Assert.DoesNotContain("mulhintTran", w.Do("show"));
        Assert.Contains("LetterHints_Purchase:4Letter", w.Events);
        Assert.Empty(w.Errors);
    }

    [Fact]
    public void LetterFrequencyShowsCountsAndAUsedUpKeyRefusesPresses()
    {
        // Its guide buys the first one free.
        using (var g = Open(20, ("letterfrequency5_2", 100), ("buykeyyd4_6", null)))
        {
            Assert.Equal("buyKeyYd", Popup(g).GetType().Name);
            // The guide's purchase is free: coins stay at 1000, the guide key becomes -1 and the
            // level index 20 is recorded.
            g.Do("tap gameCtroP.buykeybtn");
            Assert.Null(Popup(g));
            Assert.Equal(1000, g.Int("Totalcoin"));
            Assert.Equal(-1, g.Int("buykeyyd4_6"));
            Assert.Equal(20, g.Int("buykeynumlevel4_6"));
        }
        // A cell shown by a hint still counts until its word is found.
        using (var h = Open(31, ("letterfrequency5_2", 100))) // FIT, LIT, LIFT
        {
            h.Do("tap Mulhint.mulhintbtn");
            h.Do("tap gameCtroP.buykeybtn");
            Assert.Equal(3, (int)Member(Keys(h).First(k => (string)Member(k, "tvalue") == "I"), "NuminG"));
            h.Do("swipe FIT");
            Assert.Equal(new[] { 2, 2, 2 }, h.Tiles(0));
            Assert.Empty(h.Errors);
        }
        using var w = Open(20, ("letterfrequency5_2", 100)); // FEE, FEEL, FLEE
        w.Do("tap gameCtroP.buykeybtn");
        Assert.Equal(900, w.Int("Totalcoin"));
        Assert.Equal(20, w.Int("buykeynumlevel4_6"));
        // The counts cover every word of FEE, FEEL and FLEE: E appears 2+2+2 = 6 times, F 3 and L
        // 2. Both E keys carry 6.
        Assert.Equal("E6 E6 F3 L2", string.Join(" ", Keys(w).Select(k => (string)Member(k, "tvalue") + Member(k, "NuminG")).OrderBy(s => s)));
        Assert.Contains("NumInGameT: 3", w.Do("show"));
        w.Do("swipe FEEL");
        w.Do("swipe FLEE");
        object l = Keys(w).First(k => (string)Member(k, "tvalue") == "L");
        // L appears only in FEEL and FLEE, and both are now found, so its count drops to 0.
        Assert.Equal(0, (int)Member(l, "NuminG"));
        w.Call("UnityEngine.Engine", "Send", Member(l, "gameObject"), "OnMouseDown");
        // A press on a used-up key adds nothing to the selected keys.
        Assert.Empty((IList)w.Get("KeyParent", "keys"));
        Assert.Empty(w.Errors);
    }

    [Fact]
    public void ShuffleMovesTheKeysToOtherPlacesOnTheCircle()
    {
        using var w = Open(13);
        Func<string[]> places = () => Keys(w).Select(k => Member(Member(k, "Rect"), "anchoredPosition"))
            .Select(p => Math.Round((float)Member(p, "x")) + 0 + "," + (Math.Round((float)Member(p, "y")) + 0)).ToArray();
        string[] before = places(), after = before;
        // Up to four shuffles are tried, because one shuffle may leave every key where it was.
        for (int i = 0; i < 4 && after.SequenceEqual(before); i++)
        {
            w.Do("tap gameCtroP.shuffle");
            after = places();
        }
        Assert.False(after.SequenceEqual(before));
        // The sorted lists match, so the keys only trade places among the existing positions.
        Assert.Equal(before.OrderBy(p => p), after.OrderBy(p => p));
        Assert.Empty(w.Errors);
    }

    [Fact]
    public void SkipPaysAndOpensTheNextLevelWithoutTheResult()
    {
        // 14 misses plus the one from the TGI swipe reach 15, the first offer.
        using var w = Open(160, ("skiplevelnum4_4", 14)); // 5 letters, 3 words: offered at 15 and 30 misses
        // A popup may open with this level; it is closed so the swipe reaches the board.
        if (Popup(w) != null) w.Do("back");
        w.Do("swipe TGI");
        Assert.Equal("Skiplevel", Popup(w).GetType().Name);
        Assert.Contains("coinText: 100", w.Do("show"));
        w.Do("tap Skiplevel.skipbtn");
        Assert.Null(Popup(w));
        Assert.Equal(900, w.Int("Totalcoin"));
        Assert.Contains("title: Level 162", w.Do("show"));
        Assert.Equal(161, w.Int("nowL"));
        Assert.Equal(161, w.Int("finishnum"));
        Assert.Contains("SkipLevel:161", w.Events);
        Assert.Empty(w.Errors);
    }

    [Fact]
    public void RevealingTheFrogsCellPaysItsCoinsAndCountsForTheQuest()
    {
        using var w = Open(7); // NOW, OWN: the frog sits on OWN
        Assert.Equal("Frogyd", Popup(w).GetType().Name);
        w.Do("back");
        w.Do("swipe NOW"); // the frog steps to OWN's W
        w.Do("tap Mulhint.hintbtn");
        // The first hint reveals OWN's O and pays no frog coins.
        Assert.Equal(0, w.Int("frogtotal"));
        w.Do("tap Mulhint.hintbtn");
        Assert.Equal(new[] { 1, 1, 0 }, w.Tiles(1));
        // Two hints cost 200, and revealing the frog's W pays 10.
        Assert.Equal(1000 - 200 + 10, w.Int("Totalcoin"));
        Assert.Equal(1, w.Int("frogtotal"));
        Assert.Empty(w.Errors);
    }

    [Fact]
    public void PressingAWordOpensItsDefinitionPaidOrAfterAVideo()
    {
        using var w = Open(10); // EAT, TEA, TAKE
        w.Do("swipe EAT");
        // This is a letter of EAT, which was just found.
        Click(w, Tile(w, 0, 1));
        object panel = Popup(w);
        Assert.Equal("DictionaryBuy", panel.GetType().Name);
        Assert.Equal("EAT", Text(panel, "wordText"));
        Assert.Equal("50", Text(panel, "coinText"));
        w.Do("tap DictionaryBuy.buy");
        Assert.Equal(950, w.Int("Totalcoin"));
        Assert.Equal("take in solid food", Text(panel, "meanText"));
        Assert.Contains("Meanings:Know_Purchase", w.Events);
        w.Do("back");
        // A word not found yet hides its letters; the video gives its definition free.
        Click(w, Tile(w, 2, 0));
        // TAKE is not found yet, so its letters show as ?.
        Assert.Equal("????", Text(Popup(w), "wordText"));
        w.Do("tap DictionaryBuy.video");
        w.Do("tap VideoWatchGetJieShi.watchbtn");
        // The video passes through two watch panels before the definition shows; the coins stay at
        // 950.
        w.Do("tap AfterVideoWatchGetJieShi.watchbtn");
        panel = Popup(w);
        Assert.Equal("DictionaryBuy", panel.GetType().Name);
        Assert.Equal("carry out", Text(panel, "meanText"));
        Assert.Equal(950, w.Int("Totalcoin"));
        Assert.Empty(w.Errors);
    }

    [Fact]
    public void QuestsAndGuidesOfTheLevel()
    {
        // The weekend quest: its strip and, once, its guide (weekends only, English).
        bool weekend = DateTime.Now.DayOfWeek == DayOfWeek.Saturday || DateTime.Now.DayOfWeek == DayOfWeek.Sunday;
        using (var w = Open(20))
        {
            Assert.Equal(weekend, (bool)Member(w.Get("taskInformation", "instance"), "weekflag"));
            Assert.Equal(weekend, w.Call("UnityEngine.GameObject", "Find", "Theme_weekGame(Clone)") != null);
            Assert.Equal(weekend, w.Has("questyd4_9"));
            Assert.Equal(weekend ? "QuestYd" : null, Popup(w)?.GetType().Name);
        }
        // The rating popup at level 20, once.
        using (var w = Open(19))
        {
            Assert.Equal("rate", Popup(w).GetType().Name);
            Assert.Contains("content: Enjoying the game? Please rate us!", w.Do("show"));
            Assert.True((bool)w.Get("rate", "willrate"));
            // RateL stores the index 19 at which the rating popup was shown.
            Assert.Equal(19, w.Int("RateL"));
            w.Do("tap rate.guanbi");
            Assert.False((bool)w.Get("rate", "willrate"));
        }
        // An update from before 4.8 (no saved version) shows the moved buttons' guide once.
        using (var w = Open(40, ("lbanben", null)))
        {
            Assert.Equal("btnchangeYd", Popup(w).GetType().Name);
            w.Do("tap btnchangeYd.guanbi");
            Assert.Null(Popup(w));
            Assert.Equal(1, w.Int("gamebtnchangein4_8"));
        }
        // The last tree: its leaf flies (ArcMove) to the target.
        using (var w = Open(2500))
        {
            object tree = Popup(w);
            Assert.Equal("newTree", tree.GetType().Name);
            w.Do("tap newTree.Collect");
            // Right after Collect the leaf already sits at the target; the wait then lets the tree
            // popup close.
            Assert.Equal(Member(Member(tree, "targetPos"), "position"), Member(Member(tree, "yezi"), "position"));
            w.Do("wait 1");
            Assert.Null(Popup(w));
            Assert.Empty(w.Errors);
        }
    }
}
