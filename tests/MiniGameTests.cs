// The minigames without timing (J20-J32, J36): each opened and cleared in the game scene, then the
// rules they rest on (a wrong answer is not a clear).
using System;
using UnityEngine;
using Xunit;

public class MiniGameTests
{
    /// <summary>A new game from the title, in the game scene; the story runs under the "Chapter1_" steps.</summary>
    static void InGame()
    {
        Play.ToTitle();
        Play.Tap("New", "TitleButtonClick");
        Host.Wait(4);
        PlayerPrefs.SetString("Word", "Chapter1_");
        UnityEngine.Random.InitState(7);
    }

    static T Get<T>(string path) where T : Component { return Host.Find(path).GetComponent<T>(); }

    static float Alpha(string panel) { return Get<UIPanel>(panel).alpha; }

    static void TapTimes(string target, string method, int times) { for (int i = 0; i < times; i++) Play.Tap(target, method); }

    /// <summary>Taps until the game's own test says the piece is right (at most ten taps).</summary>
    static void TapUntil(string target, string method, Func<bool> right)
    {
        for (int i = 0; i < 10 && !right(); i++) Play.Tap(target, method);
        Assert.True(right());
    }

    /// <summary>Shows the game's panel as its hotspot would, then starts it with the game's own method.</summary>
    static void Open(string game, string method = null)
    {
        Assert.Equal("ok", Host.Open(game));
        if (method != null) Play.Tap(game, method);
    }

    static void Enter(string game, string method, string code)
    {
        foreach (char c in code) Play.Tap(game, method, c.ToString());
    }

    [Fact]
    public void MainComputerCodeAdvancesTheStory()
    {
        InGame();
        int state = Chapter1Control.instance.state;
        Open("MainComputer", "OpenMiniGame");
        int[] code = { 0, 4, 0, 1, 0, 3, 0, 2, 1 };
        for (int i = 0; i < 9; i++) TapTimes("MainComputer/" + i, "ClickObj", code[i]);
        Host.Wait(2.5f);
        Assert.Equal("light_green", Get<MainComputerInControlRoom>("MainComputer").clearNoticeSprite.spriteName);
        Assert.True(Host.Find("MainComputerNext").activeSelf);
        Assert.False(Host.Find("MainComputer").activeSelf);
        Assert.True(Chapter1Control.instance.state > state);
    }

    [Fact]
    public void SelectWithTheCardStartsRouteC()
    {
        InGame();
        GameManager.instance._inventoryManager.InputItem(1305, false);
        Open("MiniGameSelect", "OpenMiniGame");
        int[] code = { 4, 0, 1, 2, 3, 2, 1, 0, 1 };
        for (int i = 0; i < 9; i++) TapTimes("MiniGameSelect/" + i, "ClickObj", code[i]);
        Host.Wait(2.5f);
        Assert.Equal(1, PlayerPrefs.GetInt("ClearMiniGameSelect"));
        Assert.Equal(1, PlayerPrefs.GetInt("CRoute"));
        Assert.True(GameManager.instance._inventoryManager.FindItem(1003));
        Assert.Equal(449, Chapter1Control.instance.state);
        Assert.Equal(0f, Alpha("MiniGameSelect"));
    }

    [Fact]
    public void ColourBoardsClearOnlyOnTheFullCode()
    {
        InGame();
        // Eight of nine on the console is not a clear.
        Open("MainComputer", "OpenMiniGame");
        TapTimes("MainComputer/1", "ClickObj", 4);
        TapTimes("MainComputer/3", "ClickObj", 1);
        TapTimes("MainComputer/5", "ClickObj", 3);
        TapTimes("MainComputer/7", "ClickObj", 2);
        Host.Wait(2.5f);
        Assert.False(Get<MainComputerInControlRoom>("MainComputer").ReturnComplete());
        // Reopening the select game puts its buttons back to black, then a wrong colour keeps it open.
        Open("MiniGameSelect");
        TapTimes("MiniGameSelect/0", "ClickObj", 3);
        Open("MiniGameSelect", "OpenMiniGame");
        Assert.Equal("BlackButtonInMiniGame", Get<UISprite>("MiniGameSelect/0").spriteName);
        int[] code = { 3, 0, 1, 2, 3, 2, 1, 0, 1 };
        for (int i = 0; i < 9; i++) TapTimes("MiniGameSelect/" + i, "ClickObj", code[i]);
        Host.Wait(2.5f);
        Assert.Equal(0, PlayerPrefs.GetInt("ClearMiniGameSelect"));
    }

    [Fact]
    public void RotateBoardIsReadWhenOpenedAndClears()
    {
        InGame();
        Open("MiniGameRotate", "OpenMiniGame");
        MiniGameRotate rotate = Get<MiniGameRotate>("MiniGameRotate");
        Assert.Equal(36, rotate.blocks.Length);
        Assert.Equal(RotateMiniGameBlockType.Clamp, rotate.blocks[5 * 6 + 2].type);
        foreach (Chapter2MiniGameBlock b in rotate.blocks) TapUntil("MiniGameRotate/Box/" + b.name, "ClickObj", b.ReturnValue);
        Assert.True(rotate.ReturnComplete());
        Host.Wait(1.6f);
        Assert.Equal(1, PlayerPrefs.GetInt("ClearMiniGameRotateA"));
        Assert.Equal(0f, Alpha("MiniGameRotate"));
    }

    /// <summary>Paints the colour game's ten dots and waits for its clear.</summary>
    static void PaintColour(string pallet)
    {
        Open("MiniGameColor", "OpenMiniGame");
        Play.Tap("MiniGameColor/" + pallet, "ClickObj");
        for (int i = 0; i < 10; i++) Play.Tap("MiniGameColor/Paper/" + i, "ClickObj");
        Host.Wait(1.6f);
    }

    [Fact]
    public void ColourPictureStartsRouteB()
    {
        InGame();
        PaintColour("Black");
        Assert.Equal(1, PlayerPrefs.GetInt("ClearMiniGameColor"));
        Assert.Equal(1, PlayerPrefs.GetInt("BRoute"));
        Assert.True(GameManager.instance._inventoryManager.FindItem(1002));
        Assert.Equal(350, Chapter1Control.instance.state);
        Assert.Equal(0f, Alpha("MiniGameColor"));
    }

    [Fact]
    public void ColourAnswerFollowsTheStoredLanguage()
    {
        InGame();
        PlayerPrefs.SetString("Language", "Japanese");
        PaintColour("Black");
        Assert.False(Get<MiniGameColor>("MiniGameColor").isComplete);
        PaintColour("Red");
        Assert.Equal(1, PlayerPrefs.GetInt("ClearMiniGameColor"));
    }

    /// <summary>Route B at 60 percent: the colour game readies the timed board (or step 298's save is
    /// continued), opened with its instructions.</summary>
    static MiniGameRotateB OpenRotateB(bool resumed = false)
    {
        InGame();
        PlayerPrefs.SetInt("BProfilePercent", 60);
        PaintColour("Black");
        if (resumed)
        {
            PlayerPrefs.Save();
            Host.Start(PlayerPrefs.FilePath);
            Host.Wait(10);
            Play.Tap("Continue", "TitleButtonClick");
            Host.Wait(4);
        }
        Assert.Equal(298, Chapter1Control.instance.state);
        Open("MiniGameRotateB", "OpenMiniGame");
        Play.Tap("MiniGameRotateB", "HideInformation");
        return Get<MiniGameRotateB>("MiniGameRotateB");
    }

    [Fact]
    public void RotateBClearsInTime()
    {
        MiniGameRotateB game = OpenRotateB();
        Assert.Equal(54, game.blocks.Length);
        int state = Chapter1Control.instance.state;
        foreach (MiniGameRotateBlock b in game.blocks) TapUntil("MiniGameRotateB/Box/" + b.name, "ClickObj", b.ReturnValue);
        Host.Wait(2f);
        Assert.Equal(1, PlayerPrefs.GetInt("SetBFact8"));
        Assert.False(game.gameObject.activeSelf);
        Assert.True(Chapter1Control.instance.state > state);
    }

    [Fact]
    public void RotateBHasItsBoardAfterAContinueFromStep298()
    {
        MiniGameRotateB game = OpenRotateB(true);
        Host.Wait(1);
        Assert.Equal("119", game.timerLabel.text);
        foreach (MiniGameRotateBlock b in game.blocks) TapUntil("MiniGameRotateB/Box/" + b.name, "ClickObj", b.ReturnValue);
        Host.Wait(2f);
        Assert.Equal(1, PlayerPrefs.GetInt("SetBFact8"));
        Assert.Empty(Debug.errors);
    }

    [Fact]
    public void RotateBTimeOutGoesToStep389()
    {
        MiniGameRotateB game = OpenRotateB();
        Host.Wait(60);
        Assert.Equal("60", game.timerLabel.text);
        Host.Wait(61.5f);
        Assert.Equal(1, PlayerPrefs.GetInt("BGameOverCount"));
        Assert.Equal(390, Chapter1Control.instance.state);
        Assert.Equal(0, PlayerPrefs.GetInt("SetBFact8"));
    }

    [Fact]
    public void FindTwoLayersThenThePoison()
    {
        InGame();
        PlayerPrefs.SetInt("ARoute", 1);
        Play.Tap("Map", "Move", "9");
        Assert.Equal(1f, Alpha("MiniGameFind"));
        // The second layer and the poison take no tap before their layers fade in.
        Assert.Equal("Layer2/Toy0 is not visible", Host.Send("Layer2/Toy0", "ClickObj", null));
        Assert.Equal("Layer3/Poison is not visible", Host.Send("Layer3/Poison", "ClickObj", null));
        foreach (string name in new[] { "Shoes0", "Shoes1", "Label0", "Label1", "Mask" }) Play.Tap("MiniGameFind/" + name, "ClickObj");
        Assert.True(Host.Find("ToyLabel").activeSelf);
        Host.Wait(1);
        foreach (string name in new[] { "Toy0", "Toy1", "Toy2", "Toy3", "Toy4", "Girl0", "Girl1", "Bird", "Bug" }) Play.Tap("Layer2/" + name, "ClickObj");
        Assert.False(Host.Find("PoisonLabel").activeSelf);
        Play.Tap("Layer2/Air", "ClickObj");
        Assert.True(Host.Find("PoisonLabel").activeSelf);
        Host.Wait(1);
        Play.Tap("Layer3/Poison", "ClickObj");
        Host.Wait(0.6f);
        Assert.Equal(1, PlayerPrefs.GetInt("ClearMiniGameFind"));
        Assert.Equal(204, Chapter1Control.instance.state);
        Host.Wait(1);
        Assert.True(Chapter1Control.instance.state > 204);
        Assert.Equal(0f, Alpha("MiniGameFind"));
    }

    [Fact]
    public void FindCountsAFoundItemOnce()
    {
        InGame();
        Open("MiniGameFind");
        Play.Tap("MiniGameFind/Shoes0", "ClickObj");
        Host.Wait(0.1f);
        Play.Tap("MiniGameFind/Shoes0", "ClickObj");
        Assert.Equal("Find_Shoes X 1", Get<UILabel>("ShoesLabel").text);
    }

    [Fact]
    public void LogicPictureClearsAndCrossesAreOnlyMarks()
    {
        InGame();
        Open("MiniGameLogic");
        Play.Tap("MiniGameLogic", "CleanSquare");
        Play.Tap("MiniGameLogic", "CleanStar");
        Host.Wait(1.1f);
        Assert.True(Host.Find("MiniGameLogic/information").activeSelf);
        Play.Tap("MiniGameLogic", "HideInformation");
        Host.Wait(1);
        Assert.Equal(1f, Alpha("MiniGameLogic/Box"));
        Play.Tap("MiniGameLogic/Box/1", "ClickObj");
        for (int i = 0; i < 100; i += 11) Play.Tap("MiniGameLogic/Box/" + i, "ClickObj");
        Assert.False(Get<MiniGameLogic>("MiniGameLogic").isComplete);
        Play.Tap("MiniGameLogic/Box/1", "ClickObj");
        Host.Wait(1.6f);
        Assert.Equal(1, PlayerPrefs.GetInt("ClearMiniGameLogic"));
        Assert.True(GameManager.instance._inventoryManager.FindItem(1302));
        Assert.Equal(0f, Alpha("MiniGameLogic"));
    }

    [Fact]
    public void PasswordOpensAtSixZeros()
    {
        InGame();
        Open("MiniGamePassword", "Show");
        for (int i = 0; i < 6; i++) TapUntil("MiniGamePassword/" + i, "Up", () => Get<UILabel>("MiniGamePassword/" + i + "/Digit").text == "0");
        Host.Wait(1.6f);
        Assert.Equal(1, PlayerPrefs.GetInt("ClearMiniGamePassword"));
        Assert.Equal(0f, Alpha("MiniGamePassword"));
    }

    [Fact]
    public void Password2BoxOpensAtFiveOfSix()
    {
        InGame();
        Open("MiniGamePassword2", "Show");
        MiniGamePassword2 box = Get<MiniGamePassword2>("MiniGamePassword2");
        for (int i = 0; i < 5; i++) TapUntil("MiniGamePassword2/" + i, "Up", () => box.isCompleted || Get<UISprite>("MiniGamePassword2/" + i).spriteName == "0");
        Host.Wait(1.6f);
        Assert.Equal(1, PlayerPrefs.GetInt("ClearMiniGamePassword2"));
        Assert.True(GameManager.instance._inventoryManager.FindItem(1309));
    }

    [Fact]
    public void PasswordsRefuseAWrongCode()
    {
        InGame();
        // Five of six wheels do not open the first lock.
        Open("MiniGamePassword");
        TapUntil("MiniGamePassword/5", "Up", () => Get<UILabel>("MiniGamePassword/5/Digit").text == "1");
        for (int i = 0; i < 5; i++) TapUntil("MiniGamePassword/" + i, "Up", () => Get<UILabel>("MiniGamePassword/" + i + "/Digit").text == "0");
        Assert.False(Get<MiniGamePassword>("MiniGamePassword").isCompleted);
        // The lookup tells a wrong code and clears nothing.
        Open("MiniGamePassword3");
        Play.Tap("MiniGamePassword3", "Search");
        Assert.Equal("MiniGamePassword3Fail", Get<UILocalize>("MiniGamePassword3/Notice/label").key);
        Assert.False(Get<MiniGamePassword3>("MiniGamePassword3").isCompleted);
    }

    /// <summary>Turns the lookup's six wheels (each from 0) to the code and searches.</summary>
    static void Search(string code)
    {
        Open("MiniGamePassword3", "Show");
        for (int i = 0; i < 6; i++) TapTimes("MiniGamePassword3/" + i, "Up", code[i] - '0');
        Play.Tap("MiniGamePassword3", "Search");
        Host.Wait(1.6f);
    }

    [Fact]
    public void Password3FindsTheFirstCode()
    {
        InGame();
        Host.Wait(3);
        Search("022406");
        Assert.Equal(1, PlayerPrefs.GetInt("ClearMiniGamePassword3"));
        Assert.True(GameManager.instance._inventoryManager.FindItem(1004));
        Assert.Equal(999, Chapter1Control.instance.state);
    }

    [Fact]
    public void Password3FindsTheSecondCodeFromStep1500()
    {
        Play.ToTitle();
        Play.Tap("New", "TitleButtonClick");
        for (int i = 0; i < 40 && Application.loadedLevel != 3; i++) Host.Wait(0.1f);
        Host.Wait(0.1f);
        Chapter1Control.instance.state = 1500;
        Host.Wait(3);
        GameManager.instance._inventoryManager.InputItem(1014, false);
        Search("021806");
        Assert.Equal(1, PlayerPrefs.GetInt("ClearMiniGameHiddenPassword"));
        Assert.True(GameManager.instance._inventoryManager.FindItem(1016));
        Assert.Equal(1, PlayerPrefs.GetInt("HiddenBRoute"));
    }

    [Fact]
    public void PeopleSpaceOpensTheFeedOnTheTenDigits()
    {
        InGame();
        Open("DRoomPC");
        Enter("MiniGamePeopleSpace", "InputPassword", "4013204210");
        Assert.Equal(0f, Alpha("SNS"));
        Play.Tap("MiniGamePeopleSpace", "Erase");
        Play.Tap("MiniGamePeopleSpace/3", "ClickObj");
        Assert.Equal(1f, Alpha("SNS"));
        Assert.Equal(0f, Chapter1Control.instance.DRoomPC.alpha);
    }

    [Fact]
    public void PanelOpensAfterFourMarks()
    {
        InGame();
        Open("MiniGamePanel");
        for (int i = 0; i < 3; i++) Play.Tap("MiniGamePanel/Nasa" + i, "ClickNasa");
        Assert.Equal("MiniGamePanel/Nasa0 is not active", Host.Send("MiniGamePanel/Nasa0", "ClickNasa", null));
        Play.Tap("MiniGamePanel", "OpenPanel");
        Assert.Equal(0f, Alpha("MiniGamePanel/Game"));
        Play.Tap("MiniGamePanel/Nasa3", "ClickNasa");
        Play.Tap("MiniGamePanel", "OpenPanel");
        Assert.Equal(1f, Alpha("MiniGamePanel/Game"));
    }

    [Fact]
    public void ToysSortedBySwapping()
    {
        InGame();
        Open("MiniGameToy", "Show");
        Play.Tap("MiniGameToy/0", "ClickObj");
        Play.Tap("MiniGameToy/0", "ClickObj");
        Assert.False(Get<MiniGameToy>("MiniGameToy").isSelect);
        Play.Tap("MiniGameToy/0", "ClickObj");
        Play.Tap("MiniGameToy/1", "ClickObj");
        Assert.Equal("t_0", Get<UISprite>("MiniGameToy/0").spriteName);
        Host.Wait(1.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("ClearMiniGameToy"));
        Assert.Equal(0f, Alpha("MiniGameToy"));
    }

    [Fact]
    public void SentenceInOrderChangesTheNote()
    {
        InGame();
        GameManager.instance._inventoryManager.InputItem(1010, false);
        Open("MiniGameSentance");
        foreach (char c in "1342") Play.Tap("MiniGameSentance/Btn" + c, "BtnClicked");
        Assert.Equal(1, PlayerPrefs.GetInt("ClearMiniGameSentence"));
        Assert.True(GameManager.instance._inventoryManager.FindItem(1011));
    }

    [Fact]
    public void SentenceOutOfOrderStartsAgain()
    {
        InGame();
        Open("MiniGameSentance");
        foreach (char c in "1324") Play.Tap("MiniGameSentance/Btn" + c, "BtnClicked");
        Assert.Equal(0, PlayerPrefs.GetInt("ClearMiniGameSentence"));
        Assert.Equal("", Get<UILabel>("MiniGameSentance/Master0").text);
        Assert.Equal(1f, Get<UISprite>("MiniGameSentance/Label0").alpha);
    }
}
