// Issue: Facebook cloud save, gift codes and notifications.
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>
/// Tests cloud save, gift codes and the reminders scheduled on pause. Device boots a World and
/// applies prefs given as alternating key and value, and Login opens the Data Save panel from
/// settings and returns the screen after the login answer. In the first test every device uses the
/// one TestServer, so each later device sees what earlier ones stored and the order a, b, c, d, e
/// fixes the expected values. Only the login and known-code tests hold a server; the others check
/// behaviour when it cannot be reached or the network is off.
/// </summary>
public class CloudSaveTests
{
    // A fresh device on the start screen with these prefs (key, value, ...).
    static World Device(params object[] prefs)
    {
        var w = new World();
        w.Boot();
        // Arguments pair up as key, value; an odd count makes prefs[i + 1] run past the array and
        // throw, and a non-string key fails the cast.
        for (int i = 0; i < prefs.Length; i += 2)
            w.Set((string)prefs[i], prefs[i + 1]);
        return w;
    }

    // Settings -> Data Save -> log in; the screen once the server has answered.
    static string Login(World w)
    {
        w.Do("tap Theme_start.setbtn");
        w.Do("tap Setting.FBbtn");
        // The panel must open in its Data Save state, so a device that is already logged in fails
        // here.
        Assert.Contains("FbSavepanl(Clone)/title: Data Save", w.Do("show"));
        w.Do("tap FbSavepanl.login");
        w.Do("wait 1");
        return w.Do("show");
    }

    [Fact]
    public void LoginStoresANewUserTakesAServerCopyAheadAndLetsAMixedCaseChoose()
    {
        using var server = new TestServer();
        // Device a, first to reach this server, is a new user: its 40 English levels, 10 German,
        // 900 coins and hsales 2 are stored as they are.
        using (var a = Device("finishnum", 40, "Germanfinishnum", 10, "Totalcoin", 900, "hsales", 2))
        {
            Assert.Contains("title: Saved", Login(a));
            Assert.Empty(a.Errors);
        }
        using (var b = Device())
        {
            // Fresh device b is behind everywhere, so it takes the stored copy whole; nowL follows
            // finishnum to 40 and hintyd becomes 1 as well.
            Assert.Contains("title: Saved", Login(b));
            Assert.Equal(40, b.Int("finishnum"));
            Assert.Equal(40, b.Int("nowL"));
            Assert.Equal(10, b.Int("Germanfinishnum"));
            Assert.Equal(900, b.Int("Totalcoin"));
            Assert.Equal(2, b.Int("hsales"));
            Assert.Equal(1, b.Int("hintyd"));
            Assert.Empty(b.Errors);
        }
        // Ahead in English, behind in German: the player chooses.
        using (var c = Device("finishnum", 50, "Totalcoin", 5))
        {
            string screen = Login(c);
            Assert.Contains("DateSavePanl(Clone)/content: Coins English Deutsch", screen);
            // Worked case: the panel shows the stored copy, 900 coins, English Level 41 and German
            // Ebene 11, each one past the 40 and 10 finished levels, while local progress is 50
            // and 0.
            Assert.Contains("DateSavePanl(Clone)/content1: 900 Level 41 Ebene 11", screen);
            // Until the player chooses, local progress stays at 50.
            Assert.Equal(50, c.Int("finishnum"));
            // Download replaces finishnum, Germanfinishnum, Totalcoin and hsales with the stored
            // 40, 10, 900 and 2.
            c.Do("tap DateSavePanl.download");
            Assert.Equal(40, c.Int("finishnum"));
            Assert.Equal(10, c.Int("Germanfinishnum"));
            Assert.Equal(900, c.Int("Totalcoin"));
            Assert.Equal(2, c.Int("hsales"));
            Assert.Empty(c.Errors);
        }
        using (var d = Device("finishnum", 60, "Totalcoin", 7))
        {
            Assert.Contains("DateSavePanl(Clone)/title: Data Save", Login(d));
            // Submit uploads the local copy over the stored one, and d keeps its 60 levels.
            d.Do("tap DateSavePanl.Submit");
            d.Do("wait 1");
            Assert.Equal(60, d.Int("finishnum"));
            Assert.Empty(d.Errors);
        }
        // The forced copy is what the server now holds.
        using var e = Device();
        Assert.Contains("title: Saved", Login(e));
        // d set neither Germanfinishnum nor hsales, so these zeros show the stored record was
        // replaced as a whole rather than merged with a's values.
        Assert.Equal(60, e.Int("finishnum"));
        Assert.Equal(0, e.Int("Germanfinishnum"));
        Assert.Equal(7, e.Int("Totalcoin"));
        Assert.Equal(0, e.Int("hsales"));
    }

    // The start screen's Facebook button, which AfterFBLogBottom hides while logged in.
    static bool FbButtonShown(World w)
    {
        object bottom = w.Call("UnityEngine.GameObject", "Find", "Canvas/fbbottom");
        // Looks up the AfterFBLogBottom component by type name and reads its fbbtn through
        // dynamic; First throws if the object lacks that component.
        dynamic moved = ((IEnumerable<object>)w.Call("UnityEngine.Engine", "Components", bottom)).First(c => c.GetType().Name == "AfterFBLogBottom");
        return (bool)moved.fbbtn.activeSelf;
    }

    [Fact]
    public void AFinishedLevelSendsTheProgressAndLogOutHidesTheSave()
    {
        using var server = new TestServer();
        // Device a starts at 13 finished levels with the swipe guide done, so play opens level 14,
        // which the three swiped words complete.
        using (var a = Device("nowL", 13, "finishnum", 13, "huaciyd", 1))
        {
            Login(a);
            a.Do("tap FbSavepanl.guan");
            a.Do("tap Theme_start.play");
            a.Do("wait 1");
            foreach (string word in new[] { "SIR", "RISE", "SIRE" }) a.Do("swipe " + word);
            a.Do("wait 3");
            Assert.Equal(14, a.Int("finishnum"));
            Assert.Empty(a.Errors);
        }
        using var b = Device();
        Login(b);
        // Device b only logs in, so its 14 shows that finishing the level uploaded the progress
        // without any Submit.
        Assert.Equal(14, b.Int("finishnum"));
        b.Do("tap FbSavepanl.guan");
        // While logged in, the start screen's login button is hidden and settings offers Log Out.
        Assert.False(FbButtonShown(b));
        b.Do("tap Theme_start.setbtn");
        Assert.Contains("Setting(Clone)/fbtext: Log Out", b.Do("show"));
        b.Do("tap Setting.FBbtn");
        Assert.Contains("FbSavepanl(Clone)/title: Log Out", b.Do("show"));
        b.Do("tap FbSavepanl.logout");
        // Log out removes the facebook_id pref, the button comes back and the settings label
        // returns to Data Save.
        Assert.False(b.Has("facebook_id"));
        Assert.True(FbButtonShown(b));
        b.Do("tap Theme_start.setbtn");
        Assert.Contains("Setting(Clone)/fbtext: Data Save", b.Do("show"));
        Assert.Empty(b.Errors);
    }

    static string Redeem(World w, string code)
    {
        // An empty code leaves the input field untouched, so the first call confirms the field as
        // the panel opened it.
        if (code != "") w.Do("tap InputField.set_text " + code);
        w.Do("tap GiftCodePanel.Confirm");
        return w.Do("show");
    }

    [Fact]
    public void AKnownGiftCodePaysItsCoinsOthersAreWrong()
    {
        using var server = new TestServer();
        using var w = Device("Totalcoin", 30);
        w.Do("tap Theme_start.setbtn");
        w.Do("tap Setting.GiftCode");
        // An empty field and an unknown code both give Wrong Code and change neither Totalcoin nor
        // hsales.
        Assert.Contains("GiftCodePanel(Clone)/codeWordText: Wrong Code", Redeem(w, ""));
        Assert.Contains("GiftCodePanel(Clone)/codeWordText: Wrong Code", Redeem(w, "NOPE"));
        Assert.Equal(30, w.Int("Totalcoin"));
        Assert.Equal(0, w.Int("hsales"));
        // Worked case: GIFT500 adds 500 to the 30 coins for 530 and raises hsales from 0 to 1.
        string screen = Redeem(w, "GIFT500");
        Assert.Contains("GiftCoinPanel(Clone)/CoinsNum: + 500", screen);
        Assert.Equal(530, w.Int("Totalcoin"));
        Assert.Equal(1, w.Int("hsales"));
        Assert.Empty(w.Errors);
    }

    [Fact]
    public void WithoutNetworkAGiftCodeGetsTheDisconnectNotice()
    {
        TestServer.Stopped();
        using var w = Device("Totalcoin", 30);
        w.Do("tap Theme_start.setbtn");
        w.Do("tap Setting.GiftCode");
        // The server cannot be reached: the field is usable again, nothing else happens.
        string screen = Redeem(w, "GIFT500");
        Assert.Contains("popups: GiftCodePanel", screen);
        Assert.DoesNotContain("codeWordText", screen);
        // The Env scope covers only this redemption; with GAME_NETWORK off the disconnect notice
        // appears instead of the bare panel seen above, and coins stay at 30.
        using (new Env("GAME_NETWORK", "off"))
        {
            screen = Redeem(w, "GIFT500");
        }
        Assert.Contains("NetworkDisconnect(Clone)/content: Store is Unavailable. Please Try Again!", screen);
        Assert.Equal(30, w.Int("Totalcoin"));
        Assert.Empty(w.Errors);
    }

    [Fact]
    public void PauseSchedulesTheConfiguredRemindersInTheLanguage()
    {
        TestServer.Stopped();
        // language is set to 1 before Relaunch, and the reminder texts expected below are German.
        using var w = Device("language", 1).Relaunch();
        // The same list object is read after every later pause, so the assertions see each new
        // schedule through this one reference.
        var scheduled = (List<(TimeSpan Delay, string Title, string Message)>)w.Get("Assets.SimpleAndroidNotifications.NotificationManager", "Scheduled");
        int guannum = (int)w.Get("ShareClass", "Guannum");
        // German progress four levels short of ShareClass.Guannum must schedule nothing on pause.
        w.Set("Germanfinishnum", guannum - 4);
        w.Call("UnityEngine.Engine", "ApplicationPause", true);
        Assert.Empty(scheduled);

        w.Set("Germanfinishnum", 3);
        // Low German progress and a giftday of today are the conditions under which a pause
        // schedules the three reminders.
        w.Set("giftday", DateTime.Now.ToShortDateString());
        w.Call("UnityEngine.Engine", "ApplicationPause", true);
        // Back in the game (off Android) they stay scheduled; the next pause replaces them.
        w.Call("UnityEngine.Engine", "ApplicationPause", false);
        Assert.Equal(3, scheduled.Count);
        w.Call("UnityEngine.Engine", "ApplicationPause", true);
        Assert.Equal(new[] { "Dein Tagesbonus wartet!", "Dein Tagesbonus wartet!", "Ein Geschenk wartet auf dich!" }, scheduled.Select(n => n.Message));
        Assert.All(scheduled, n => Assert.Equal("WordConnect", n.Title));
        // Each reminder, taken as now plus its delay, must fall within 60 seconds of 20:00 on day
        // 1, 3 or 7 from today; for day 3 that is today plus three days and twenty hours.
        int[] days = { 1, 3, 7 };
        for (int i = 0; i < 3; i++)
            Assert.InRange((DateTime.Now + scheduled[i].Delay - DateTime.Today.AddDays(days[i]).AddHours(20)).TotalSeconds, -60, 60);
        // giftday moves to the date seven days ahead, the day of the last reminder.
        Assert.Equal(DateTime.Now.AddDays(7).ToShortDateString(), w.Str("giftday"));
        Assert.Empty(w.Errors);
    }
}
