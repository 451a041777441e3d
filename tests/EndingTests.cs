// Endings: the profiles after a route (J40), the hidden route D (J41), the hidden items, the SNS feed
// and the credits (J42), from saves as play would leave them.
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

public class EndingTests
{
    /// <summary>From the title, continues a save holding these keys (int, float or string values).</summary>
    static void Continue(params object[] keys)
    {
        Play.Start();
        PlayerPrefs.SetString("Word", "Chapter1_");
        for (int i = 0; i < keys.Length; i += 2)
        {
            string k = (string)keys[i];
            if (keys[i + 1] is int) PlayerPrefs.SetInt(k, (int)keys[i + 1]);
            else if (keys[i + 1] is float) PlayerPrefs.SetFloat(k, (float)keys[i + 1]);
            else PlayerPrefs.SetString(k, (string)keys[i + 1]);
        }
        Host.Wait(10);
        Social.localUser.Authenticate(ok => { });
        Social.reported.Clear();
        Play.Tap("Continue", "TitleButtonClick");
        while (Application.loadedLevel != 3) Host.Wait(0.05f);
        Host.Wait(3);
    }

    /// <summary>The system message once typed; a tap then closes it.</summary>
    static string Read()
    {
        Host.Wait(3.5f);
        string text = Host.Find("SystemMessage/Label").GetComponent<UILabel>().text;
        Play.Tap("SystemMessage", "TouchBG");
        Host.Wait(1.5f);
        return text;
    }

    /// <summary>Taps through the open dialog, then closes it.</summary>
    static void Talk()
    {
        for (int i = 0; i < 200 && !Host.Find("Dialog/closeBtn").activeSelf; i++) { Host.Send("Dialog", "TypingEnd", null); Host.Wait(0.5f); }
        Play.Tap("Dialog/closeBtn", "OnClick");
        Host.Wait(1.5f);
    }

    static int State { get { return Chapter1Control.instance.state; } }

    static float Alpha(string path) { return Host.Find(path).GetComponent<UIRect>().alpha; }

    [Fact]
    public void RouteAProfileUncoversItsFactsAndOpensTheHiddenItems()
    {
        Continue("State", 999, "ARoute", 1, "SetAFactTemp6", 1, "SetAFactTemp7", 1, "SetAFact9", 1,
            "BProfilePercent", 100, "CProfilePercent", 100, "Item", "1001_1004_1107_1103_1104_1501");
        Read();
        Read();
        Read();
        Assert.Equal(1003, State);
        Assert.Equal("Line does not take taps", Host.Send("Line", "OnClick", null));
        Play.Tap("ProfileSprite", "OnClick");
        Host.Wait(1.5f);
        Play.Tap("Line", "OnClick");
        Host.Wait(4);
        Assert.True(Host.Find("Line").GetComponent<UISprite>().fillAmount <= 0f);
        Play.Tap("Line", "OnClick");
        Assert.Equal(1004, State);
        Host.Wait(8);
        Assert.Equal(1005, State);
        Play.Tap("AProfile/homeBtn", "OnClick");
        Assert.Equal(0, PlayerPrefs.GetInt("AClearCount"));
        Host.Wait(25);
        Assert.Equal(100, PlayerPrefs.GetInt("AProfilePercent"));
        Assert.Equal(1, PlayerPrefs.GetInt("AClearCount"));
        Assert.Equal(1, PlayerPrefs.GetInt("SetAFact8"));
        Assert.True(Alpha("AProfile/factBlack70") <= 0f);
        Assert.True(Alpha("AProfile/face2") >= 1f);
        Assert.Contains("ACHIEVEMENT_ID_PROFILE_OPEN:100", Social.reported);
        Assert.Contains("ACHIEVEMENT_ID_PROFILE_A_COMPLETE:100", Social.reported);
        Assert.Contains("ACHIEVEMENT_ID_ALL_PROFILES_COMPLETE:100", Social.reported);
        Play.Steps("AProfile/Paper_Behind OnClick;wait 1");
        Assert.Equal(1f, Alpha("AProfile/Paper"));
        Play.Steps("AProfile/Paper OnClick;wait 1");
        Assert.Equal(0f, Alpha("AProfile/Paper"));

        Play.Tap("AProfile/homeBtn", "OnClick");
        Host.Wait(12);
        Assert.Equal(1, PlayerPrefs.GetInt("GetHiddenItemE"));
        Assert.Equal(1, PlayerPrefs.GetInt("GetHiddenItemA"));
        Assert.Equal(1f, Alpha("HiddenItem"));
        Assert.True(Alpha("HiddenItem/Piece0") >= 1f && Alpha("HiddenItem/Piece1") >= 1f);
        Assert.Equal(0f, Alpha("HiddenItem/Piece2"));
        Assert.True(Host.Find("HiddenItem/CloseBtn").activeSelf);
        Play.Tap("HiddenItem/CloseBtn", "OnClick");
        Host.Wait(2);
        Assert.Equal("Title", Application.loadedLevelName);
    }

    [Fact]
    public void ProfilePrevFollowsItsRules()
    {
        // Below 100 percent the C profile returns to the title.
        Continue("State", 1005, "CRoute", 1, "SetCFact1", 1);
        Assert.Contains("panel UI Root/CProfile", Host.Show());
        Host.Wait(8);
        Assert.Equal(9, PlayerPrefs.GetInt("CProfilePercent"));
        Assert.Equal(1, PlayerPrefs.GetInt("CClearCount"));
        Play.Tap("CProfile/homeBtn", "OnClick");
        Host.Wait(2);
        Assert.Equal("Title", Application.loadedLevelName);
        Assert.False(PlayerPrefs.HasKey("State"));

        // With pieces A to D held, B's Prev goes on to the true ending with an empty inventory.
        Continue("State", 1005, "BRoute", 1, "GetHiddenItemA", 1, "GetHiddenItemB", 1, "GetHiddenItemC", 1, "GetHiddenItemD", 1);
        Host.Wait(5);
        Play.Tap("BProfile/homeBtn", "OnClick");
        Assert.Equal("0", PlayerPrefs.GetString("Item"));
        Assert.Equal(2404, State); // 2403 finds the player in room 0 already
        Assert.False(Host.Find("BProfile").activeSelf);

        // Japanese players go back to the title even at 100 percent.
        Continue("State", 1005, "ARoute", 1, "BProfilePercent", 100, "CProfilePercent", 100,
            "SetAReason", 1, "SetAHow1", 1, "SetAHow2", 1, "SetAFact1", 1, "SetAFact2", 1, "SetAFact3", 1, "SetAFact4", 1,
            "SetAFact5", 1, "SetAFact6", 1, "SetAFact7", 1, "SetAFact9", 1);
        Host.Wait(6);
        Assert.Equal(100, PlayerPrefs.GetInt("AProfilePercent"));
        PlayerPrefs.SetString("Language", "Japanese");
        Play.Tap("AProfile/homeBtn", "OnClick");
        Host.Wait(2);
        Assert.Equal("Title", Application.loadedLevelName);
        Assert.Equal(0, PlayerPrefs.GetInt("GetHiddenItemE"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void HiddenRouteDTasksLeadToTheDEnding(bool guitarFirst)
    {
        // Route D from the title once A, B and C are cleared; the room timers run.
        Play.Start();
        foreach (string k in new[] { "AClearCount", "BClearCount", "CClearCount" }) PlayerPrefs.SetInt(k, 1);
        Host.Wait(10);
        Social.localUser.Authenticate(ok => { });
        Social.reported.Clear();
        Play.Tap("D", "TitleButtonClick");
        Host.Wait(8);
        Assert.True(Chapter1Control.instance.ReturnCheckHiddenTime());
        Assert.Contains("system_51", Read());
        Assert.Contains("system_52", Read());
        Assert.Equal(2003, State);
        Assert.True(Host.Find("Room1/APosition0").activeSelf);
        Assert.Equal("4604_1/CloseBtn is not active", Host.Send("4604_1/CloseBtn", "OnClick", null));

        // The guitar cleared, or the diary read once, moves on to 2005; there the diary's new page
        // writes the profile once the guitar is cleared too (or the diary's first close does), and
        // the story reaches 2009 once. After the guitar's minute room J opens again at 110 s of room
        // A's cycle, or later at its start, so that room A is open once the puzzle is solved.
        string open = "Room0/4604 OnClick;", right = "Popups/4604/Right OnClick;", left = "Popups/4604/Left OnClick;";
        string page3 = open + left + left + right + "wait 2;" + right, write = "Popups/4604/Page3/Write OnClick;Popups/4604/CloseBtn OnClick;";
        if (!guitarFirst)
        {
            Play.Steps(open + right + right + right + "Popups/4604/CloseBtn OnClick;2005;" + page3 + write + "wait 3");
            Assert.Equal(2005, State);
        }
        Play.Steps("Room0/4601 OnClick;wait 7");
        foreach (int lane in Host.Find("Guitar").GetComponent<MiniGameGuitar>().nodes)
        {
            Host.Click(135 + 150 * (lane - 1), 220);
            Host.Wait(0.97f);
        }
        Play.Steps("2005;" + (guitarFirst ? open + right + right + "wait 2;" + right : page3) + write + "2009;wait " + (guitarFirst ? 25 : 65));
        Assert.Equal(2009, State);

        // The puzzle from hotspot 4209 (its message 4209a), solved.
        Play.Steps("J_Room ClickObj;wait 3;Room4/4209 OnClick");
        Assert.Contains("system_4209a", Read());
        if (guitarFirst) return;
        Play.Tap("Puzzle/information/CloseBtn", "OnClick");
        MiniGamePuzzle puzzle = Host.Find("Puzzle").GetComponent<MiniGamePuzzle>();
        for (int i = 0; i < 16; i++)
        {
            Play.Tap("Piece" + i, "SelectItem");
            while (puzzle.pieces[i].transform.localEulerAngles.z != 0) Play.Tap("TurnRight", "OnClick");
            Play.Tap("Piece" + i, "SelectItem");
        }
        for (int i = 0; i < 16; i++)
        {
            int j = System.Array.FindIndex(puzzle.pieces, p => p.name == "MiniGamePuzzle" + (i + 1));
            if (j != i) foreach (int k in new[] { i, j }) Play.Tap("Piece" + k, "SelectItem");
        }
        Host.Wait(2);
        Assert.Contains("system_4209b", Read());
        Assert.Equal(2104, State);

        // Room A's task from 4306: each check waits for the other two.
        Play.Steps("A_Room ClickObj;wait 3;Room1/4306 OnClick");
        Assert.Contains("system_6011", Read());
        Assert.Equal(2112, PlayerPrefs.GetInt("State"));
        Assert.False(GameManager.instance._informationManager.isLock);

        // The breathe game from 4607, then room B's task from 4019.
        Play.Steps("My_Room ClickObj;wait 3;Room0/4607 OnClick");
        foreach (string key in new[] { "6020", "6021", "6022" }) Assert.Contains("system_" + key, Read());
        Play.Tap("Breathe/information/CloseBtn", "OnClick");
        for (int i = 0; i < 31 * 10; i++)
        {
            Host.Click(360, 640);
            Host.Wait(0.1f);
        }
        Host.Wait(2);
        Assert.Contains("system_6025", Read());
        Play.Steps("wait 30;B_Room ClickObj;wait 3;Room2/4019 OnClick"); // room B opens once its 110 s cycle starts again
        Assert.Contains("system_6027", Read());
        Assert.Contains("system_6028", Read());
        Assert.Equal(1, PlayerPrefs.GetInt("ClearBReadyInHidden"));

        // Room J: dialog 17 from 4110, then the receive game and dialog 18.
        Play.Steps("J_Room ClickObj;wait 3;Room4/4110 OnClick");
        Talk();
        Assert.Contains("system_6030", Read());
        Play.Tap("Receive/information/CloseBtn", "OnClick");
        TimedMiniGameTests.AnswerJ();
        Assert.Contains("system_6032", Read());
        Talk();
        Assert.Contains("system_6033", Read());
        Assert.Contains("system_6034", Read());
        Assert.Equal(1, PlayerPrefs.GetInt("ClearCReadyInHidden"));
        Host.Wait(8);
        Assert.Equal(2401, State);
        Assert.Equal(0, GameManager.instance._mapManager.ReturnCurrentPosition());
        Assert.Equal(1, PlayerPrefs.GetInt("DClearCount"));
        Assert.Contains("ACHIEVEMENT_ID_D:100", Social.reported);
        Assert.Equal(1f, Alpha("DRoomPC"));
        Assert.Equal(1f, Alpha("4604_1"));
        Assert.True(Host.Find("4604_1/CloseBtn").activeSelf);
        Play.Steps("DescriptionBtn OnClick;wait 1");
        Assert.Equal(1f, Alpha("HiddenEndingProcess/descriptionLabel"));

        // Without the three profiles complete, the D ending shows its hidden piece and goes back.
        Play.Tap("4604_1/CloseBtn", "OnClick");
        Host.Wait(3);
        Assert.Equal(2499, State);
        Read();
        Host.Wait(1.5f);
        Assert.Equal(1f, Alpha("HiddenItem"));
        Host.Wait(10);
        Assert.Equal("Title", Application.loadedLevelName);
    }

    [Fact]
    public void TrueEndingTypesThePeopleSpaceCodeIntoTheSnsFeed()
    {
        Continue("State", 2402, "DClearCount", 1, "AProfilePercent", 100, "BProfilePercent", 100, "CProfilePercent", 100, "Position", 3);
        Host.Wait(6);
        Assert.Equal(0, GameManager.instance._mapManager.ReturnCurrentPosition());
        Read();
        Assert.Equal(2405, State);
        Assert.Equal(1f, Alpha("DRoomPC"));
        Assert.False(Host.Find("DRoomPCCloseBtn").activeSelf);

        foreach (int digit in new[] { 4, 0, 1, 3, 2, 0, 4, 2, 1, 3 }) Play.Tap("MiniGamePeopleSpace/" + digit, "ClickObj");
        Assert.Equal(1f, Alpha("SNS"));
        Assert.Equal(0f, Alpha("DRoomPC"));

        Play.Tap("ScrollBar", "OnDrag", "0.9");
        Host.Wait(0.1f);
        Assert.True(Host.Find("SNS/Part0").activeSelf);
        Assert.Equal(-2322f, Host.Find("SNS/Part1").transform.localPosition.y);
        Play.Tap("NewPostingAlarm", "OnClick");
        Host.Wait(0.1f);
        Assert.Equal(0f, Host.Find("ScrollBar").GetComponent<UIScrollBar>().value);
        Assert.False(Host.Find("NewPostingAlarm").activeSelf);
        Play.Tap("HomeBtn", "OnClick");
        Host.Wait(2);
        Assert.Equal("Title", Application.loadedLevelName);
        Assert.False(PlayerPrefs.HasKey("State"));
    }

    [Fact]
    public void RoomTimersRefuseTheDoorsOfClosingRooms()
    {
        Continue("State", 2010, "Position", 6, "ATime", 113f, "BTime", 50f, "LockRoomA", 0, "LockRoomB", 0);
        foreach (string[] c in new[] { new[] { "A_Room", "6005" }, new[] { "B_Room", "6006" }, new[] { "A_Room", "6001" } })
        {
            Play.Tap(c[0], "ClickObj");
            Assert.Contains("system_" + c[1], Read());
        }
        Assert.Equal(6, GameManager.instance._mapManager.ReturnCurrentPosition());
        Assert.Equal(2010, State);
    }

    [Fact]
    public void RoomTimersWarnThenEndTheGameInTheRooms()
    {
        // Room A: a warning before it closes, then the A game over when it closes with the player in.
        Continue("State", 2010, "Position", 1, "ATime", 116f, "BTime", 10f);
        Assert.Contains("system_6004", Read());
        Host.Wait(1);
        Assert.Equal(2900, State);
        Assert.False(Chapter1Control.instance.ReturnCheckHiddenTime());

        // Room B at 60 s: the timers stop too, so the step is not started again each frame.
        Continue("State", 2010, "Position", 2, "ATime", 70f, "BTime", 59f);
        Assert.Equal(2910, State);
        Assert.False(Chapter1Control.instance.ReturnCheckHiddenTime());
        Assert.True(Host.Find("Map/BPosition").activeSelf);

        // Room J while A is there (60 to 110 s).
        Continue("State", 2010, "Position", 4, "ATime", 70f, "BTime", 10f);
        Assert.InRange(State, 2920, 2921);
        Assert.True(Host.Find("Room1/APosition1").activeSelf);
    }

    [Fact]
    public void HiddenItemsShowThePiecesTheirKeysHold()
    {
        Continue("State", 2402, "GetHiddenItemA", 1, "GetHiddenItemC", 1, "GetHiddenItemE", 1);
        Assert.Equal(new[] { 1f, 1f, 0f, 1f, 0f }, System.Array.ConvertAll(new[] { 0, 1, 2, 3, 4 }, i => Alpha("HiddenItem/Piece" + i)));
        Assert.Equal(new[] { 1f, 0f, 1f, 0f }, System.Array.ConvertAll(new[] { 0, 1, 2, 3 }, i => Alpha("HiddenItem/Item" + i)));

        // The D ending's piece, with E shown already (only E counts as new): the panel fades in and
        // the game goes back to the title without its close button.
        Read();
        Host.Wait(0.5f);
        Assert.Equal(1f, Alpha("HiddenItem"));
        Assert.False(Host.Find("HiddenItem/CloseBtn").activeSelf);
        Host.Wait(8);
        Assert.Equal("Title", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("GetHiddenItemD"));
    }

    [Fact]
    public void CreditsScrollFasterWhilePressedThenReturnToTheTitle()
    {
        Play.ToTitle();
        Play.Tap("Option", "TitleButtonClick");
        Play.Tap("CreditsBtn", "OnClick");
        Host.Wait(1);
        Assert.Equal("Credits", Application.loadedLevelName);
        Transform credits = Host.Find("Credits").transform;
        float slow = credits.localPosition.y;
        Assert.InRange(slow, 50f, 150f);
        Play.Tap("Credits", "OnPress");
        Host.Wait(1);
        float fast = credits.localPosition.y - slow;
        Assert.True(fast > 3 * slow);
        Play.Tap("Credits", "OnRelease");
        Host.Wait(80);
        Assert.Equal("Title", Application.loadedLevelName);
    }
}
