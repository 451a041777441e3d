// The title screen's jobs (J3 to J10) through the example's scenes, from a fresh start each.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class TitleTests
{
    /// <summary>
    /// Save-file path taken at each fresh start, kept so Restart can relaunch the program on the
    /// same file; ToTitle sets it again for every test.
    /// </summary>
    static string prefs;

    /// <summary>A fresh start into the title; saved sets the keys an earlier play left.</summary>
    static void ToTitle(Action saved = null)
    {
        Play.Start();
        // The path is read after Play.Start, so it names the file this fresh run uses, and Restart
        // reopens exactly that file.
        prefs = PlayerPrefs.FilePath;
        // The keys are written before the wait, so the title reads them while it starts up; this
        // is how a test begins with routes already cleared or a step already saved.
        if (saved != null) saved();
        Host.Wait(10);
    }

    /// <summary>The program started again on the same save file.</summary>
    static void Restart()
    {
        // Saving first puts keys set since the last start into the file before Host.Start reads
        // it; without this, the relaunched program would not see them.
        PlayerPrefs.Save();
        Host.Start(prefs);
        Host.Wait(10);
    }

    /// <summary>
    /// Tests treat alpha 1 as a panel or button being shown and 0 as hidden or faded out.
    /// </summary>
    static float Alpha(string path) { return Host.Find(path).GetComponent<UIRect>().alpha; }

    /// <summary>The update and notice server's stand-in on the loopback address, answering json.</summary>
    sealed class Server : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// The address in use before this server took over, put back on Dispose so later tests are
        /// not pointed at a closed port.
        /// </summary>
        readonly string before = Scenes.ServerUrl;
        public string json;
        /// <summary>
        /// Raised once for each request taken, whether or not it is answered; tests read it to tell
        /// a fetch from no fetch.
        /// </summary>
        public int asked;

        public Server(string json)
        {
            this.json = json;
            // Port 0 lets the system choose a free loopback port; the listener is stopped again
            // only to learn that number for the HTTP listener.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // The title fetches its update and notice json from this address, so the tests control
            // what it sees.
            Scenes.ServerUrl = "http://127.0.0.1:" + port + "/server.json";
            // Runs on a background thread and handles one request at a time until the listener
            // closes; GetContext then throws and the empty catch ends the loop.
            Task.Run(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext c = listener.GetContext();
                        Interlocked.Increment(ref asked);
                        // With json set to null, the request is counted but never answered, so the
                        // client waits until it gives up.
                        if (this.json == null) continue;
                        byte[] b = Encoding.UTF8.GetBytes(this.json);
                        c.Response.OutputStream.Write(b, 0, b.Length);
                        c.Response.Close();
                    }
                }
                catch (Exception) { }
            });
        }

        /// <summary>
        /// Closing the listener ends the background loop.
        /// </summary>
        public void Dispose() { listener.Close(); Scenes.ServerUrl = before; }
    }

    [Fact]
    public void ContinueResumesTheSavedStep()
    {
        ToTitle();
        // Host.Send refuses the tap and returns the reason; with no save present, Continue is
        // disabled.
        Assert.Equal("Continue does not take taps", Host.Send("Continue", "TitleButtonClick", null));
        // The save as Chapter1Control.Save leaves it.
        PlayerPrefs.SetInt("State", 5);
        PlayerPrefs.SetString("Word", "Chapter1_");
        // Restart makes the title read the save written above.
        Restart();
        Play.Tap("Continue", "TitleButtonClick");
        Host.Wait(4);
        // Level 3 is the game scene; the state 5 check shows the saved step was resumed rather
        // than started over.
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal(5, Chapter1Control.instance.state);
        Assert.Contains("label UI Root/GuideMessage/Label: guide_1", Host.Show());
        Assert.Empty(Debug.errors);
    }

    [Fact]
    public void RouteDOpensAfterRoutesABAndC()
    {
        // Only A and B are cleared at start, so D must still refuse taps.
        ToTitle(() => { PlayerPrefs.SetInt("AClearCount", 1); PlayerPrefs.SetInt("BClearCount", 1); });
        Assert.Equal("D does not take taps", Host.Send("D", "TitleButtonClick", null));
        PlayerPrefs.SetInt("CClearCount", 1);
        Restart();
        Play.Tap("D", "TitleButtonClick");
        Host.Wait(4);
        Assert.Equal(3, Application.loadedLevel);
        // Route D starts at state 2000, whatever step was saved.
        Assert.Equal(2000, Chapter1Control.instance.state);
        // The preset items "0_1_1010_1014_1015": the checkpoint item (1) counts one.
        Assert.Equal("1", Host.Find("Slot1/Count").GetComponent<UILabel>().text);
        Assert.Contains("label UI Root/GuideMessage/Label: guide_50", Host.Show());
        Assert.Empty(Debug.errors);
        // With a save present, D asks first.
        Restart();
        Play.Tap("D", "TitleButtonClick");
        Assert.Equal(1f, Alpha("DNewPanel"));
        Assert.Equal(2, Application.loadedLevel);
        Play.Tap("DNo", "OnClick");
        Assert.Equal(0f, Alpha("DNewPanel"));
        Play.Tap("D", "TitleButtonClick");
        Play.Tap("DYes", "OnClick");
        Host.Wait(4);
        Assert.Equal(2000, Chapter1Control.instance.state);
    }

    [Fact]
    public void NewGameOverASaveAsksFirst()
    {
        // A saved state counts as a save, so New opens NewPanel instead of starting at once.
        ToTitle(() => PlayerPrefs.SetInt("State", 5));
        Play.Tap("New", "TitleButtonClick");
        Play.Tap("NewNo", "OnClick");
        Assert.Equal(0f, Alpha("NewPanel"));
        Play.Tap("New", "TitleButtonClick");
        Play.Tap("NewYes", "OnClick");
        Host.Wait(4);
        Assert.Equal(3, Application.loadedLevel);
        // Only checks that the saved step 5 was not resumed after a confirmed new game.
        Assert.NotEqual(5, Chapter1Control.instance.state);
    }

    [Fact]
    public void ProfileGalleryAndTitleSlide()
    {
        ToTitle(() =>
        {
            PlayerPrefs.SetInt("AClearCount", 1);
            PlayerPrefs.SetInt("State", 10);
            foreach (string p in new[] { "A", "B", "C" }) PlayerPrefs.SetInt(p + "ProfilePercent", 100);
        });
        Play.Tap("Profile", "TitleButtonClick");
        Assert.Equal(1f, Alpha("ProfilePanel"));
        // While the profile panel is open, title buttons under it refuse taps.
        Assert.Equal("Continue lies under UI Root/ProfilePanel", Host.Send("Continue", "TitleButtonClick", null));
        Play.Tap("LeftArrow", "OnClick");
        // 1.2 seconds covers the page slide; after moving left, Pages ends at x 720 and the left
        // arrow hides at that end.
        Host.Wait(1.2f);
        Assert.Equal(720f, Host.Find("Pages").transform.localPosition.x);
        Assert.False(Host.Find("LeftArrow").activeSelf);
        Play.Tap("RightArrow", "OnClick");
        Host.Wait(1.2f);
        Assert.True(Host.Find("LeftArrow").activeSelf);
        // Only a cleared route's cover lifts.
        Play.Tap("ACover", "OnClick");
        Play.Tap("BCover", "OnClick");
        Host.Wait(1.2f);
        Assert.Equal(0f, Alpha("ACover"));
        Assert.Equal(1f, Alpha("BCover"));
        Play.Tap("ProfilePanel/CloseBtn", "OnClick");

        // All three profiles full: the first slide greys the buttons out, once.
        Play.Tap("MoveBtn", "OnClick");
        Host.Wait(1.2f);
        // MoveBtn slides BasePanel to x -720; because all three profiles are at 100, the title
        // buttons are greyed out and New refuses taps.
        Assert.Equal(-720f, Host.Find("BasePanel").transform.localPosition.x);
        Assert.Equal("New does not take taps", Host.Send("New", "TitleButtonClick", null));
        // The back key slides back as the back button does, and fades the buttons in again.
        Host.Key(KeyCode.Escape);
        // Eight seconds lets both the slide back and the fade-in finish before the colliders are
        // checked.
        Host.Wait(8);
        Assert.Equal(0f, Host.Find("BasePanel").transform.localPosition.x);
        Assert.True(Host.Find("New").GetComponent<BoxCollider>().enabled);
        Assert.True(Host.Find("Continue").GetComponent<BoxCollider>().enabled);
        // A second slide leaves the colliders enabled, because the grey-out happens only the first
        // time.
        Play.Tap("MoveBtn", "OnClick");
        Assert.True(Host.Find("New").GetComponent<BoxCollider>().enabled);
        Host.Wait(1.2f);
        Play.Tap("BackBtn", "OnClick");
        Host.Wait(1.2f);
        Assert.Equal(0f, Host.Find("BasePanel").transform.localPosition.x);
    }

    [Fact]
    public void SoundChoiceHoldsInTitleAndGame()
    {
        ToTitle();
        Play.Tap("Option", "TitleButtonClick");
        Play.Tap("sfxOnOff", "OnClick");
        Play.Tap("bgmOnOff", "OnClick");
        // btnoff switches effect sounds off in the setting, so btnon shows and the click sound's
        // volume drops to 0.
        Play.Tap("SettingEffectSound/btnoff", "OnClick");
        Assert.Contains("sprite UI Root/OptionPanel/sfxOnOff: SoundOffSprite", Host.Show());
        Assert.Equal(0f, Host.Find("EffectSoundControl/Click").GetComponent<UIPlaySound>().volume);
        Assert.Equal(1f, Alpha("SettingEffectSound/btnon"));
        Play.Tap("OptionPanel/CloseBtn", "OnClick");
        // Once the option panel is closed, its toggles are hidden and refuse taps.
        Assert.Equal("sfxOnOff is not visible", Host.Send("sfxOnOff", "OnClick", null));
        // After a restart the choices come back from the saved keys: the bgm toggle still shows
        // off and btnoff stays faded.
        Restart();
        Play.Tap("Option", "TitleButtonClick");
        Assert.Contains("sprite UI Root/OptionPanel/bgmOnOff: SoundOffSprite", Host.Show());
        Assert.Equal(0f, Alpha("SettingEffectSound/btnoff"));
        // With no save, New goes straight to the game scene, where both audio source sets start
        // disabled.
        Play.Tap("New", "TitleButtonClick");
        Host.Wait(1);
        Assert.Equal(3, Application.loadedLevel);
        Assert.False(EffectSoundManager.instance.sources.enabled);
        Assert.False(EffectSoundManager.instance.bgmSources.enabled);
    }

    [Fact]
    public void UpdateAndNoticeFromTheLocalServer()
    {
        // Version 2 with a notice: the title shows the update panel and then the notice.
        using (Server server = new Server("{\"androidversion\":\"2\",\"androidnotice\":{\"kr\":\"notice-1\",\"en\":\"notice-1\"}}"))
        {
            ToTitle();
            Assert.Contains("panel UI Root/UpdatePanel", Host.Show());
            Play.Tap("UpdateCheckBtn", "OnClick");
            Play.Tap("UpdateBtn", "OnClick");
            // UpdateBtn opens exactly one URL.
            Assert.Single(Application.openedURLs);
            Assert.Contains("label UI Root/NoticePanel/NoticeLabel: notice-1", Host.Show());
            Play.Tap("NoticeCheckBtn", "OnClick");
            Play.Tap("NoticePanel/CloseBtn", "OnClick");
            // Both ticked: hidden for the rest of the day.
            Restart();
            // One request per start; since both boxes were ticked, neither panel shows on the
            // second start.
            Assert.Equal(2, server.asked);
            Assert.DoesNotContain("panel UI Root/UpdatePanel", Host.Show());
            Assert.DoesNotContain("NoticeLabel", Host.Show());
        }
    }

    [Fact]
    public void NoticeOnlyUnlessNullAndNothingFetchedOffline()
    {
        // Version 1 and a notice reading "null" show neither panel.
        using (Server server = new Server("{\"androidversion\":\"1\",\"androidnotice\":{\"kr\":\"null\",\"en\":\"null\"}}"))
        {
            ToTitle();
            Assert.Equal(1, server.asked);
            Assert.DoesNotContain("UpdatePanel", Host.Show());
            Assert.DoesNotContain("NoticePanel", Host.Show());
            // The new json is served on the next request, so the notice appears after a restart.
            server.json = "{\"androidversion\":\"1\",\"androidnotice\":{\"kr\":\"notice-1\",\"en\":\"notice-1\"}}";
            Restart();
            Assert.DoesNotContain("UpdatePanel", Host.Show());
            Assert.Contains("label UI Root/NoticePanel/NoticeLabel: notice-1", Host.Show());
            // While unreachable, the title makes no request (asked stays 2); the finally puts
            // reachability back for later runs.
            Application.internetReachability = NetworkReachability.NotReachable;
            try { Restart(); }
            finally { Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; }
            Assert.Equal(2, server.asked);
            Assert.DoesNotContain("NoticePanel", Host.Show());
            // A server that takes the request and never answers: after the wait the title goes on as offline.
            server.json = null;
            Restart();
            // The unanswered third request is still counted, and the title then carries on without
            // errors and accepts New.
            Assert.Equal(3, server.asked);
            Assert.Empty(Debug.errors);
            Play.Tap("New", "TitleButtonClick");
        }
    }

    [Fact]
    public void BackKeyClosesTheTopPanelThenAsksToExit()
    {
        // Each Escape undoes one thing: it closes the profile panel, slides back to level 0, opens
        // the exit panel, closes it, then opens it again.
        ToTitle(() => PlayerPrefs.SetInt("AClearCount", 1));
        Play.Tap("MoveBtn", "OnClick");
        Play.Tap("Profile", "TitleButtonClick");
        Host.Key(KeyCode.Escape);
        Assert.Equal(0f, Alpha("ProfilePanel"));
        Host.Key(KeyCode.Escape);
        Assert.Equal(0, TitleManager.instance.ReturnLevel());
        Host.Key(KeyCode.Escape);
        Assert.Contains("panel UI Root/TitleManager/ExitPanel", Host.Show());
        Host.Key(KeyCode.Escape);
        Assert.DoesNotContain("ExitPanel", Host.Show());
        Host.Key(KeyCode.Escape);
        Play.Tap("ExitYes", "OnClick");
        Assert.True(Application.quitRequested);

        // The start's run ends at the game's quit: the line after it is not carried out.
        System.Environment.SetEnvironmentVariable("GAME_PREFS", PlayerPrefs.FilePath);
        System.Console.SetIn(new System.IO.StringReader("wait 10\nkey Escape\nExitYes OnClick\nNew TitleButtonClick\n"));
        Program.Main(new string[0]);
        Assert.Equal("Title", Application.loadedLevelName);
    }

    [Fact]
    public void SignInLeaderboardAndAchievements()
    {
        ToTitle();
        // Both lists are cleared so the checks below see only this test's calls.
        Social.shown.Clear();
        Social.reported.Clear();
        // Not signed in: the achievements button signs in first.
        Play.Tap("MoveBtn", "OnClick");
        // Before sign-in, the first tap only signs in and shows nothing; the later taps show
        // achievements and then the leaderboard, in that order.
        Play.Tap("achievementIcon", "OnClick");
        Assert.Empty(Social.shown);
        Assert.True(MadnessLeaderBoardControl.instance.isLogin);
        Play.Tap("achievementIcon", "OnClick");
        Play.Tap("LeaderboardBtn", "OnClick");
        Assert.Equal(new[] { "achievements", "leaderboard" }, Social.shown);
        // Routes A, B and C cleared: the title reports the achievement as route D opens.
        foreach (string p in new[] { "A", "B", "C" }) PlayerPrefs.SetInt(p + "ClearCount", 1);
        Restart();
        // The title reports the achievement once, on the start that finds all three routes
        // cleared.
        Assert.Equal(new[] { "ACHIEVEMENT_ID_PLACEHOLDER:100" }, Social.reported);
    }

    [Fact]
    public void NativeLanguageChoosesTheTitleSprites()
    {
        ToTitle();
        // The device language message sets the Language key that the title uses to choose its
        // sprites.
        Host.Device("NativeManager", "CallReceive", "kim_ja");
        Assert.Equal("Japanese", PlayerPrefs.GetString("Language"));
        Host.Device("NativeManager", "CallReceive", "kim_ko");
        Assert.Equal("한국어", PlayerPrefs.GetString("Language"));
        Host.Device("NativeManager", "CallReceive", "player_en");
        // After a game and a return to the title, the sprites follow the last language received,
        // English.
        Play.Tap("New", "TitleButtonClick");
        Host.Wait(4);
        Play.Clear();
        Host.Key(KeyCode.Escape);
        Play.Tap("ExitYes", "OnClick");
        Host.Wait(4);
        Assert.Contains("sprite UI Root/BasePanel/New: New_en", Host.Show());
    }

    [Fact]
    public void AnalyticsEventsCarryTheNativeId()
    {
        // The identifier is changed only for startup, and the title then picks the _jp sprites;
        // the finally restores it.
        Application.bundleIdentifier = "com.valravel.paranoia";
        try { ToTitle(); }
        finally { Application.bundleIdentifier = "com.game"; }
        Assert.Contains("sprite UI Root/BasePanel/New: New_jp", Host.Show());
        // A fixed seed makes the id's ten random digits the same on every run.
        UnityEngine.Random.InitState(1);
        Host.Device("NativeManager", "CallReceive", "player_ko");
        string id = PlayerPrefs.GetString("id");
        Assert.Matches("^android_player_[0-9]{10}$", id);
        Host.Device("TitleManager", "OnApplicationPause", "true");
        Host.Device("TitleManager", "OnApplicationPause", "false");
        Host.Key(KeyCode.Escape);
        Play.Tap("ExitYes", "OnClick");
        // Each event line carries the id, the event name and a space, for pause, resume, the quit
        // tap and the quit itself.
        string events = string.Join("\n", Host.Find("GAv3").GetComponent<GoogleAnalyticsV3>().events);
        foreach (string e in new[] { "App Pause", "App Resume", "User clicked Quit Btn", "App Quit" })
            Assert.Contains("event " + id + " " + e + " ", events);
    }
}
