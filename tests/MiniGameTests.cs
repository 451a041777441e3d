// The minigames without timing (J20-J32, J36): each opened in the game scene by its hotspot or its
// story step and played by taps, then the rules they rest on (a wrong answer is not a clear).
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MiniGameTests
{
    /// <summary>Step 31's console opened by the control room's computer spot and solved, block 8 last.</summary>
    public static readonly string Console = "Room6/mainComputerSpot OnClick;" + string.Join(";", "11113555778".Select(c => "MainComputer/" + c + " ClickObj"));

    /// <summary>A save at the free step 111 (with the keys save sets) continued, then the taps that open the game.</summary>
    static void Open(string taps, Action save = null)
    {
        // The taps run only after Continue has loaded the game scene from the save that Resume
        // writes.
        TimedMiniGameTests.Resume(111, save);
        Play.Steps(taps);
    }

    /// <summary>
    /// Host.Find resolves a scene path, and the component is read straight off that object, so a
    /// missing component gives null rather than a failed find.
    /// </summary>
    static T Get<T>(string path) where T : Component { return Host.Find(path).GetComponent<T>(); }

    /// <summary>
    /// With times 0 nothing is tapped, and the button keeps its starting state; the select codes
    /// rely on this.
    /// </summary>
    static void TapTimes(string target, string method, int times) { for (int i = 0; i < times; i++) Play.Tap(target, method); }

    /// <summary>Taps until the game's own test says the piece is right (at most ten taps).</summary>
    static void TapUntil(string target, string method, Func<bool> right)
    {
        // right is tested before each tap, so a piece that is already right takes no tap; if it is
        // still wrong after ten taps, the Assert fails.
        for (int i = 0; i < 10 && !right(); i++) Play.Tap(target, method);
        Assert.True(right());
    }

    [Fact]
    public void MainComputerCodeAdvancesTheStory()
    {
        TimedMiniGameTests.Resume(31);
        // Left unsolved it closes with its button. Eight of the nine blocks right is not a clear; the
        // ninth clears it and moves 31 to 32.
        Play.Steps("Control_Room ClickObj;Room6/mainComputerSpot OnClick;MainComputer/CloseBtn OnClick");
        Assert.Equal(0f, Play.Alpha("MainComputer"));
        // Removing everything from the last ';' drops the final block 8 tap, so the console is
        // reopened and given every tap but that one.
        Play.Steps(Console.Remove(Console.LastIndexOf(';')));
        // The 2.5 s wait outlasts the clear's delay, so the unchanged state 31 really means the
        // board was not cleared.
        Host.Wait(2.5f);
        Assert.Equal(31, Chapter1Control.instance.state);
        Play.Tap("MainComputer/8", "ClickObj");
        Host.Wait(2.5f);
        Assert.Equal("light_green", Get<MainComputerInControlRoom>("MainComputer").clearNoticeSprite.spriteName);
        Assert.True(Host.Find("MainComputerNext").activeSelf);
        Assert.False(Host.Find("MainComputer").activeSelf);
        Assert.Equal(32, Chapter1Control.instance.state);
    }

    /// <summary>A game left unsolved closes with its close button, which frees the camera a hotspot locked.</summary>
    [Theory]
    [InlineData("J_Room ClickObj;Room4/4200 OnClick", "MiniGamePassword")]
    [InlineData("C_Room ClickObj;Room3/4501 OnClick", "MiniGamePassword2")]
    [InlineData("C_Room ClickObj;Room3/4500 OnClick", "MiniGameToy")]
    [InlineData("B_Room ClickObj;Room2/4405 OnClick", "MiniGameColor")]
    [InlineData("A_Room ClickObj;Room1/4302 OnClick", "MiniGameRotate")]
    [InlineData("MapIcon OnClick;GoWarehouse OnClick", "MiniGameFind")]
    public void UnsolvedGamesCloseByTheirButton(string open, string game)
    {
        Open(open);
        // Alpha 1 confirms that the hotspot taps opened the game before its close button is tried.
        Assert.Equal(1f, Play.Alpha(game));
        Play.Tap(game + "/CloseBtn", "OnClick");
        Assert.Equal(0f, Play.Alpha(game));
        Assert.False(GameManager.instance.ReturnCameraLock());
    }

    [Fact]
    public void SelectWithTheCardStartsRouteC()
    {
        // The save puts 1305 in the Item key before Continue, which this route C start needs.
        Open("Control_Room ClickObj;Room6/4005 OnClick", () => PlayerPrefs.SetString("Item", "1305"));
        // code[i] is how many taps button i gets: four on button 0, none on button 1, one on
        // button 2, and so on for all nine.
        int[] code = { 4, 0, 1, 2, 3, 2, 1, 0, 1 };
        for (int i = 0; i < 9; i++) TapTimes("MiniGameSelect/" + i, "ClickObj", code[i]);
        Host.Wait(2.5f);
        Assert.Equal(1, PlayerPrefs.GetInt("ClearMiniGameSelect"));
        Assert.Equal(1, PlayerPrefs.GetInt("CRoute"));
        Assert.True(GameManager.instance._inventoryManager.FindItem(1003));
        Assert.Equal(449, Chapter1Control.instance.state);
        Assert.Equal(0f, Play.Alpha("MiniGameSelect"));
    }

    [Fact]
    public void SelectIsLeftResetAndRefusesAWrongCode()
    {
        // Left by its close and reopened, the select game's buttons are back to black; a wrong colour keeps it open.
        Open("Control_Room ClickObj;Room6/4005 OnClick");
        // Three taps move button 0 off its black sprite before the game is closed.
        TapTimes("MiniGameSelect/0", "ClickObj", 3);
        Play.Tap("MiniGameSelect/CloseBtn", "OnClick");
        Assert.Equal(0f, Play.Alpha("MiniGameSelect"));
        Play.Tap("Room6/4005", "OnClick");
        Assert.Equal("BlackButtonInMiniGame", Get<UISprite>("MiniGameSelect/0").spriteName);
        // This code differs from the clearing one only at button 0, with 3 taps instead of 4; this
        // run also has no item in the save.
        int[] code = { 3, 0, 1, 2, 3, 2, 1, 0, 1 };
        for (int i = 0; i < 9; i++) TapTimes("MiniGameSelect/" + i, "ClickObj", code[i]);
        Host.Wait(2.5f);
        Assert.Equal(0, PlayerPrefs.GetInt("ClearMiniGameSelect"));
    }

    [Fact]
    public void RotateBoardIsReadWhenOpenedAndClears()
    {
        Open("A_Room ClickObj;Room1/4302 OnClick");
        MiniGameRotate rotate = Get<MiniGameRotate>("MiniGameRotate");
        // The board has 36 blocks, and index 5 * 6 + 2, which is 32, must already be a Clamp block
        // when the game opens.
        Assert.Equal(36, rotate.blocks.Length);
        Assert.Equal(RotateMiniGameBlockType.Clamp, rotate.blocks[5 * 6 + 2].type);
        // Each block is tapped until its own ReturnValue reports it right, and blocks that start
        // right take no tap.
        foreach (Chapter2MiniGameBlock b in rotate.blocks) TapUntil("MiniGameRotate/Box/" + b.name, "ClickObj", b.ReturnValue);
        Assert.True(rotate.ReturnComplete());
        // 1.6 s lets the clear's delay pass, so the flag is written and the game has faded.
        Host.Wait(1.6f);
        Assert.Equal(1, PlayerPrefs.GetInt("ClearMiniGameRotateA"));
        Assert.Equal(0f, Play.Alpha("MiniGameRotate"));
    }

    /// <summary>Paints the colour game's ten dots and waits for its clear.</summary>
    static void Paint(string pallet)
    {
        // The pallet colour is picked first, then all ten dots on the paper are tapped with it.
        Play.Tap("MiniGameColor/" + pallet, "ClickObj");
        for (int i = 0; i < 10; i++) Play.Tap("MiniGameColor/Paper/" + i, "ClickObj");
        Host.Wait(1.6f);
    }

    [Fact]
    public void ColourPictureStartsRouteB()
    {
        Open("B_Room ClickObj;Room2/4405 OnClick");
        Paint("Black");
        Assert.Equal(1, PlayerPrefs.GetInt("ClearMiniGameColor"));
        Assert.Equal(1, PlayerPrefs.GetInt("BRoute"));
        Assert.True(GameManager.instance._inventoryManager.FindItem(1002));
        Assert.Equal(350, Chapter1Control.instance.state);
        Assert.Equal(0f, Play.Alpha("MiniGameColor"));
    }

    [Fact]
    public void ColourAnswerFollowsTheStoredLanguage()
    {
        Open("B_Room ClickObj;Room2/4405 OnClick");
        // The device call to NativeManager.CallReceive with kim_ja returns "ok" and changes the
        // stored language, after which black no longer clears and red does.
        Assert.Equal("ok", Host.Device("NativeManager", "CallReceive", "kim_ja"));
        Paint("Black");
        Assert.False(Get<MiniGameColor>("MiniGameColor").isComplete);
        // Clearing between the two paints keeps the second attempt's messages apart from the
        // first.
        Play.Clear();
        Paint("Red");
        Assert.Equal(1, PlayerPrefs.GetInt("ClearMiniGameColor"));
    }

    /// <summary>Route B at 60 percent: the colour game readies the timed board (or, resumed, the
    /// back key's exit at step 300 saves it and Continue plays 300 again); step 300 shows 4414, which
    /// opens it, and the close of its instructions runs the clock.</summary>
    static MiniGameRotateB OpenRotateB(bool resumed = false)
    {
        // BProfilePercent 60 in the save is the condition under which the colour clear readies the
        // timed board.
        Open("B_Room ClickObj;Room2/4405 OnClick", () => PlayerPrefs.SetInt("BProfilePercent", 60));
        Paint("Black");
        Play.Steps("300;clear");
        if (resumed)
        {
            // Escape and ExitYes leave the game at step 300; after ten seconds, Continue reloads
            // it there. The first Send then reports 4414 covered by a system message, which the
            // following clear step removes.
            Host.Key(KeyCode.Escape);
            Play.Tap("ExitYes", "OnClick");
            Host.Wait(10);
            Play.Tap("Continue", "TitleButtonClick");
            Host.Wait(4);
            Assert.Equal("Room2/4414 lies under UI Root/SystemMessage", Host.Send("Room2/4414", "OnClick", null));
        }
        Assert.Equal(300, Chapter1Control.instance.state);
        Play.Steps("clear;Room2/4414 OnClick;MiniGameRotateB/information/CloseBtn OnClick");
        return Get<MiniGameRotateB>("MiniGameRotateB");
    }

    [Fact]
    public void RotateBClearsInTime()
    {
        MiniGameRotateB game = OpenRotateB();
        // The timed board has 54 blocks, against 36 on the untimed one.
        Assert.Equal(54, game.blocks.Length);
        // Only a rise in the state is checked, against the value kept here before the clear.
        int state = Chapter1Control.instance.state;
        foreach (MiniGameRotateBlock b in game.blocks) TapUntil("MiniGameRotateB/Box/" + b.name, "ClickObj", b.ReturnValue);
        Host.Wait(2f);
        Assert.Equal(1, PlayerPrefs.GetInt("SetBFact8"));
        Assert.False(game.gameObject.activeSelf);
        Assert.True(Chapter1Control.instance.state > state);
    }

    [Fact]
    public void RotateBHasItsBoardAfterAContinueFromStep300()
    {
        MiniGameRotateB game = OpenRotateB(true);
        // The clock ran from step 300's start, since the Continue, on a board read anew.
        Assert.InRange(int.Parse(game.timerLabel.text), 110, 119);
        foreach (MiniGameRotateBlock b in game.blocks) TapUntil("MiniGameRotateB/Box/" + b.name, "ClickObj", b.ReturnValue);
        Host.Wait(2f);
        Assert.Equal(1, PlayerPrefs.GetInt("SetBFact8"));
        Assert.Empty(Debug.errors);
    }

    [Fact]
    public void RotateBTimeOutGoesToStep389()
    {
        MiniGameRotateB game = OpenRotateB();
        // Waiting the label's value less 60 lands on 60: a label of 118 means a 58 s wait. Then
        // 61.5 s more runs past zero.
        Host.Wait(int.Parse(game.timerLabel.text) - 60);
        Assert.Equal("60", game.timerLabel.text);
        Host.Wait(61.5f);
        Assert.Equal(1, PlayerPrefs.GetInt("BGameOverCount"));
        Assert.Equal(390, Chapter1Control.instance.state);
        Assert.Equal(0, PlayerPrefs.GetInt("SetBFact8"));
    }

    [Fact]
    public void FindTwoLayersThenThePoison()
    {
        Open("MapIcon OnClick;GoWarehouse OnClick", () => PlayerPrefs.SetInt("ARoute", 1));
        Assert.Equal(1f, Play.Alpha("MiniGameFind"));
        // The second layer and the poison take no tap before their layers fade in.
        Assert.Equal("Layer2/Toy0 is not visible", Host.Send("Layer2/Toy0", "ClickObj", null));
        Assert.Equal("Layer3/Poison is not visible", Host.Send("Layer3/Poison", "ClickObj", null));
        // The five first-layer items show ToyLabel, and the second that follows lets layer 2 fade
        // in.
        foreach (string name in new[] { "Shoes0", "Shoes1", "Label0", "Label1", "Mask" }) Play.Tap("MiniGameFind/" + name, "ClickObj");
        Assert.True(Host.Find("ToyLabel").activeSelf);
        Host.Wait(1);
        foreach (string name in new[] { "Toy0", "Toy1", "Toy2", "Toy3", "Toy4", "Girl0", "Girl1", "Bird", "Bug" }) Play.Tap("Layer2/" + name, "ClickObj");
        // Nine of the layer-2 items are not enough; Air, the tenth, shows PoisonLabel.
        Assert.False(Host.Find("PoisonLabel").activeSelf);
        Play.Tap("Layer2/Air", "ClickObj");
        Assert.True(Host.Find("PoisonLabel").activeSelf);
        Host.Wait(1);
        Play.Tap("Layer3/Poison", "ClickObj");
        Host.Wait(0.6f);
        // 0.6 s after the poison the flag is set and the state is 204; a second later the story
        // has moved on and the game is hidden.
        Assert.Equal(1, PlayerPrefs.GetInt("ClearMiniGameFind"));
        Assert.Equal(204, Chapter1Control.instance.state);
        Host.Wait(1);
        Assert.True(Chapter1Control.instance.state > 204);
        Assert.Equal(0f, Play.Alpha("MiniGameFind"));
    }

    [Fact]
    public void FindCountsAFoundItemOnce()
    {
        Open("MapIcon OnClick;GoWarehouse OnClick");
        Play.Tap("MiniGameFind/Shoes0", "ClickObj");
        // A repeat tap on the same shoe 0.1 s later must not raise the count past 1.
        Host.Wait(0.1f);
        Play.Tap("MiniGameFind/Shoes0", "ClickObj");
        Assert.Equal("Find_Shoes X 1", Get<UILabel>("ShoesLabel").text);
    }

    [Fact]
    public void LogicPictureClearsAndCrossesAreOnlyMarks()
    {
        // Closed, the instructions show the grid; it lies under the square and star until they are cleaned.
        Open("C_Room ClickObj;Room3/4513 OnClick;MiniGameLogic/information/CloseBtn OnClick");
        Host.Wait(1);
        Assert.Equal(1f, Play.Alpha("MiniGameLogic/Box"));
        // Before the square and star are tapped, the grid's cells are covered, and Send reports
        // that instead of tapping.
        Assert.Contains("lies under", Host.Send("MiniGameLogic/Box/1", "ClickObj", null));
        Play.Steps("Square OnClick;Star OnClick");
        Host.Wait(1.1f);
        // Cell 1 is tapped once before the ten cells 0, 11, 22 up to 99 and once after. The
        // picture is incomplete after the first tap and clears after the second, so cell 1's
        // second state, the cross, counts as unfilled.
        Play.Tap("MiniGameLogic/Box/1", "ClickObj");
        for (int i = 0; i < 100; i += 11) Play.Tap("MiniGameLogic/Box/" + i, "ClickObj");
        Assert.False(Get<MiniGameLogic>("MiniGameLogic").isComplete);
        Play.Tap("MiniGameLogic/Box/1", "ClickObj");
        Host.Wait(1.6f);
        Assert.Equal(1, PlayerPrefs.GetInt("ClearMiniGameLogic"));
        Assert.True(GameManager.instance._inventoryManager.FindItem(1302));
        Assert.Equal(0f, Play.Alpha("MiniGameLogic"));
    }

    [Fact]
    public void PasswordOpensAtSixZeros()
    {
        Open("J_Room ClickObj;Room4/4200 OnClick");
        // The lambda captures i, but TapUntil calls it before the loop moves on, so it always
        // reads the wheel being turned.
        for (int i = 0; i < 6; i++) TapUntil("MiniGamePassword/" + i, "Up", () => Get<UILabel>("MiniGamePassword/" + i + "/Digit").text == "0");
        Host.Wait(1.6f);
        Assert.Equal(1, PlayerPrefs.GetInt("ClearMiniGamePassword"));
        Assert.Equal(0f, Play.Alpha("MiniGamePassword"));
    }

    [Fact]
    public void Password2BoxOpensAtFiveOfSix()
    {
        Open("C_Room ClickObj;Room3/4501 OnClick");
        MiniGamePassword2 box = Get<MiniGamePassword2>("MiniGamePassword2");
        // Only five of the six wheels are turned; once isCompleted is set, TapUntil stops tapping.
        for (int i = 0; i < 5; i++) TapUntil("MiniGamePassword2/" + i, "Up", () => box.isCompleted || Get<UISprite>("MiniGamePassword2/" + i).spriteName == "0");
        Host.Wait(1.6f);
        Assert.Equal(1, PlayerPrefs.GetInt("ClearMiniGamePassword2"));
        Assert.True(GameManager.instance._inventoryManager.FindItem(1309));
    }

    [Fact]
    public void PasswordsRefuseAWrongCode()
    {
        // Five of six wheels do not open the first lock.
        Open("J_Room ClickObj;Room4/4200 OnClick");
        // Wheel 5 is set to 1 and wheels 0 to 4 to 0, so the code differs from six zeros only at
        // the last wheel.
        TapUntil("MiniGamePassword/5", "Up", () => Get<UILabel>("MiniGamePassword/5/Digit").text == "1");
        for (int i = 0; i < 5; i++) TapUntil("MiniGamePassword/" + i, "Up", () => Get<UILabel>("MiniGamePassword/" + i + "/Digit").text == "0");
        Assert.False(Get<MiniGamePassword>("MiniGamePassword").isCompleted);
        // The lookup tells a wrong code and clears nothing; its close leaves it.
        Play.Steps("Control_Room ClickObj;Room6/4007 OnClick;SearchBtn OnClick");
        Assert.Equal("MiniGamePassword3Fail", Get<UILocalize>("MiniGamePassword3/Notice/label").key);
        Assert.False(Get<MiniGamePassword3>("MiniGamePassword3").isCompleted);
        Play.Tap("MiniGamePassword3/CloseBtn", "OnClick");
        Assert.Equal(0f, Play.Alpha("MiniGamePassword3"));
    }

    /// <summary>Turns the lookup's six wheels (each from 0) to the code and searches.</summary>
    static void Search(string code)
    {
        Play.Steps("Control_Room ClickObj;Room6/4007 OnClick");
        // code[i] - '0' turns each digit into a tap count: for 022406, wheel 0 gets none, wheels 1
        // and 2 get two each, wheel 3 gets four and wheel 5 six.
        for (int i = 0; i < 6; i++) TapTimes("MiniGamePassword3/" + i, "Up", code[i] - '0');
        Play.Tap("SearchBtn", "OnClick");
        Host.Wait(1.6f);
    }

    [Fact]
    public void Password3FindsTheFirstCode()
    {
        TimedMiniGameTests.Resume(111);
        Search("022406");
        Assert.Equal(1, PlayerPrefs.GetInt("ClearMiniGamePassword3"));
        Assert.True(GameManager.instance._inventoryManager.FindItem(1004));
        Assert.Equal(999, Chapter1Control.instance.state);
    }

    [Fact]
    public void Password3FindsTheSecondCodeInRouteD()
    {
        // Resumed at step 2010 with 1014 in the Item key, the lookup accepts the code 021806 and
        // sets HiddenBRoute.
        TimedMiniGameTests.Resume(2010, () => PlayerPrefs.SetString("Item", "1014"));
        Search("021806");
        Assert.Equal(1, PlayerPrefs.GetInt("ClearMiniGameHiddenPassword"));
        Assert.True(GameManager.instance._inventoryManager.FindItem(1016));
        Assert.Equal(1, PlayerPrefs.GetInt("HiddenBRoute"));
    }

    [Fact]
    public void PeopleSpaceOpensTheFeedOnTheTenDigits()
    {
        // Step 2405 shows the D room PC with the keypad.
        TimedMiniGameTests.Resume(2405);
        // The ten taps end in 0; the feed stays hidden, and Erase takes off only that last digit,
        // since a single 3 then opens the feed and hides the room PC.
        foreach (char c in "4013204210") Play.Tap("MiniGamePeopleSpace/" + c, "ClickObj");
        Assert.Equal(0f, Play.Alpha("SNS"));
        Play.Tap("EraseBtn", "OnClick");
        Play.Tap("MiniGamePeopleSpace/3", "ClickObj");
        Assert.Equal(1f, Play.Alpha("SNS"));
        Assert.Equal(0f, Chapter1Control.instance.DRoomPC.alpha);
    }

    [Fact]
    public void PanelOpensAfterFourMarks()
    {
        Open("B_Room ClickObj;Room2/4408 OnClick");
        // Three of the four marks are tapped; a tapped mark is no longer active, and the panel
        // tapped at three marks leaves the game hidden.
        for (int i = 0; i < 3; i++) Play.Tap("MiniGamePanel/Nasa" + i, "ClickNasa");
        Assert.Equal("MiniGamePanel/Nasa0 is not active", Host.Send("MiniGamePanel/Nasa0", "ClickNasa", null));
        Play.Tap("MiniGamePanel", "OnClick");
        Assert.Equal(0f, Play.Alpha("Room2/Game"));
        // The marks stay in room B: out of it they are neither shown nor tapped.
        Play.Steps("MapIcon OnClick;GoControl_Room OnClick");
        Assert.DoesNotContain("MiniGamePanel", Host.Show());
        Assert.Equal("MiniGamePanel/Nasa3 is not visible", Host.Send("MiniGamePanel/Nasa3", "ClickNasa", null));
        Play.Steps("MapIcon OnClick;GoB_Room OnClick");
        // Back in room B, the fourth mark takes its tap, and the panel then opens.
        Play.Tap("MiniGamePanel/Nasa3", "ClickNasa");
        Play.Tap("MiniGamePanel", "OnClick");
        // The marks' panel fades out; the opened panel stays in room B.
        Host.Wait(1.5f);
        Assert.Equal(0f, Play.Alpha("MiniGamePanel"));
        Play.Steps("clear;MapIcon OnClick;GoControl_Room OnClick");
        Assert.DoesNotContain("Room2/Game", Host.Show());
        Play.Steps("MapIcon OnClick;GoB_Room OnClick");
        Assert.Contains("panel UI Root/Information/Room2/Game", Host.Show());
    }

    [Fact]
    public void ToysSortedBySwapping()
    {
        Open("C_Room ClickObj;Room3/4500 OnClick");
        // Two taps on the same toy select and deselect it; 0 then 1 swaps the two, putting t_0 in
        // slot 0, and that swap sorts the toys.
        Play.Tap("MiniGameToy/0", "ClickObj");
        Play.Tap("MiniGameToy/0", "ClickObj");
        Assert.False(Get<MiniGameToy>("MiniGameToy").isSelect);
        Play.Tap("MiniGameToy/0", "ClickObj");
        Play.Tap("MiniGameToy/1", "ClickObj");
        Assert.Equal("t_0", Get<UISprite>("MiniGameToy/0").spriteName);
        Host.Wait(1.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("ClearMiniGameToy"));
        Assert.Equal(0f, Play.Alpha("MiniGameToy"));
    }

    [Fact]
    public void SentenceInOrderChangesTheNote()
    {
        Open("My_Room ClickObj;Room0/4608 OnClick", () => PlayerPrefs.SetString("Item", "1010"));
        // Buttons 1, 3, 4, 2 in this order clear the game; with 1010 in the Item key, the clear
        // adds item 1011.
        foreach (char c in "1342") Play.Tap("MiniGameSentance/Btn" + c, "BtnClicked");
        Assert.Equal(1, PlayerPrefs.GetInt("ClearMiniGameSentence"));
        Assert.True(GameManager.instance._inventoryManager.FindItem(1011));
    }

    [Fact]
    public void SentenceOutOfOrderStartsAgain()
    {
        Open("My_Room ClickObj;Room0/4608 OnClick");
        // The order 1, 3, 2, 4 goes wrong at the third tap: nothing clears, the first answer line
        // is blank again and the first label shows at full alpha.
        foreach (char c in "1324") Play.Tap("MiniGameSentance/Btn" + c, "BtnClicked");
        Assert.Equal(0, PlayerPrefs.GetInt("ClearMiniGameSentence"));
        Assert.Equal("", Get<UILabel>("MiniGameSentance/Master0").text);
        Assert.Equal(1f, Get<UISprite>("MiniGameSentance/Label0").alpha);
    }
}
