using UnityEngine;
using Xunit;

public class RoomTests
{
    /// <summary>Taps through the open message boxes until the story reaches the step.</summary>
    static void Reach(int state) { Play.Steps(state.ToString()); }

    static void NewGame()
    {
        Play.ToTitle();
        Random.InitState(1);
        Play.Tap("New", "TitleButtonClick");
        Host.Wait(4);
    }

    [Fact]
    public void TutorialHotspotsOpenTheComputerAndEndTheTutorial()
    {
        NewGame();
        Reach(4);
        // Before step 6 the other hotspot only tells what it is.
        Play.Tap("Information/0001", "OnClick");
        Host.Wait(3);
        Play.Tap("SystemMessage", "TouchBG");
        Host.Wait(2);
        Assert.Equal(4, Chapter1Control.instance.state);
        Play.Tap("Information/0000", "OnClick");
        Host.Wait(0.5f);
        Assert.Equal("0000/CloseBtn is not active", Host.Send("0000/CloseBtn", "OnClick", null));
        Host.Wait(2.5f);
        Assert.Contains("panel UI Root/Popups/0000", Host.Show());
        Assert.Contains("label UI Root/Popups/0000/nameLabel: system_62", Host.Show());
        Play.Tap("0000/CloseBtn", "OnClick");
        Reach(6);
        Play.Tap("Information/0001", "OnClick");
        Reach(0);
        Assert.Equal("Chapter1_", PlayerPrefs.GetString("Word"));
        Assert.Empty(Debug.errors);
    }

    [Fact]
    public void MapMovesToARoomAndSaves()
    {
        NewGame();
        // Step 16 turns the map icon on and opens the control room.
        Play.Steps(Play.ToStep17);
        Play.Tap("MapIcon", "OnClick");
        Assert.Contains("panel UI Root/Map/MapPanel", Host.Show());
        Play.Tap("GoControl_Room", "OnClick");
        string shown = Host.Show();
        Assert.Contains("panel UI Root/Room6", shown);
        Assert.DoesNotContain("MapPanel", shown);
        Assert.Equal(6, PlayerPrefs.GetInt("Position"));
        Play.Tap("MapIcon", "OnClick");
        Play.Tap("MapPanel/CloseBtn", "OnClick");
        Assert.Contains("panel UI Root/Room6", Host.Show());
        Assert.Empty(Debug.errors);
    }

    [Fact]
    public void TapsReachOnlyVisibleUncoveredButtons()
    {
        NewGame();
        Reach(4);
        // The diary's left arrow is hidden on its first page.
        Host.Open("4604");
        Assert.Equal("4604/Left is not visible", Host.Send("4604/Left", "OnClick", null));
        // A locked room's padlock lies over its button on the map.
        GameManager.instance._mapManager.LockRoom(8);
        UIManager.instance.ShowMapPanel();
        Play.Tap("MapIcon", "OnClick");
        Assert.Equal("GoToilet lies under UI Root/Map/MapPanel/Lock8", Host.Send("GoToilet", "OnClick", null));
        Assert.Equal(6, GameManager.instance._mapManager.ReturnCurrentPosition());
    }

    [Fact]
    public void DoorsKeepLocksAndStepsWaitOnRooms()
    {
        NewGame();
        Reach(4);
        // Before step 5 doors do nothing; a locked door shows message 8; the lab is where step 6 waits.
        Play.Tap("Doors/Lab", "ClickObj");
        Assert.Equal(6, GameManager.instance._mapManager.ReturnCurrentPosition());
        Chapter1Control.instance.state = 6;
        PlayerPrefs.SetString("Word", "Chapter1_");
        GameManager.instance._mapManager.LockRoom(5);
        Play.Tap("Doors/Lab", "ClickObj");
        Host.Wait(3);
        Assert.Contains("Label: system_8", Host.Show());
        GameManager.instance._mapManager.UnlockRoom(5);
        Play.Tap("Doors/Lab", "ClickObj");
        Assert.Equal(5, GameManager.instance._mapManager.ReturnCurrentPosition());
        Assert.Equal(7, Chapter1Control.instance.state);
        // A locked information panel keeps the map buttons still.
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._mapManager.UnlockRoom(7);
        Play.Tap("Map", "ShowMap");
        Play.Tap("GoGarden", "Select");
        Assert.Equal(5, GameManager.instance._mapManager.ReturnCurrentPosition());
        Play.Tap("Map", "CloseMap");
        // Some steps keep the map shut: 300 with message 43; at 414 opening it locks the lab and moves on.
        GameManager.instance._informationManager.isLock = false;
        Chapter1Control.instance.state = 300;
        Play.Tap("Map", "ShowMap");
        Host.Wait(3);
        Assert.Contains("Label: system_43", Host.Show());
        Assert.DoesNotContain("MapPanel", Host.Show());
        GameManager.instance._mapManager.UnlockRoom(5);
        Chapter1Control.instance.state = 413;
        Play.Tap("Map", "ShowMap");
        Play.Tap("GoGarden", "Select");
        Assert.Equal(1, PlayerPrefs.GetInt("LockLab"));
        Assert.Equal(5, GameManager.instance._mapManager.ReturnCurrentPosition());
        // All rooms lock, the warehouse too.
        GameManager.instance._mapManager.AllRoomLock();
        Assert.Equal(1, PlayerPrefs.GetInt("LockWarehouse"));
        Assert.Empty(Debug.errors);
    }

    static InventoryManager Inventory { get { return GameManager.instance._inventoryManager; } }

    static bool Active(string code) { return Host.Find("Information/" + code).activeSelf; }

    [Fact]
    public void PickedItemIsViewedAndReturned()
    {
        string prefs = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "rooms-" + System.Guid.NewGuid() + ".prefs");
        Debug.quiet = true;
        Host.Start(prefs);
        Host.Wait(10);
        Play.Tap("New", "TitleButtonClick");
        Host.Wait(4);
        Reach(4);
        Play.Tap("Information/4204", "OnClick");
        Assert.Contains("label UI Root/EvidenceAlarm/panel/name: item_name_1106", Host.Show());
        Assert.Contains("panel UI Root/EvidenceAlarm/panel", Host.Show());
        Host.Wait(3);
        Assert.DoesNotContain("panel UI Root/EvidenceAlarm/panel", Host.Show());
        Play.Tap("Information/4104", "OnClick");
        Host.Wait(3);
        Assert.Equal("1106_1204", PlayerPrefs.GetString("Item"));
        Play.Tap("Slot0", "SelectItem");
        Play.Tap("Slot0", "SelectItem");
        Assert.Contains("panel UI Root/Evidence/panel", Host.Show());
        Assert.Contains("label UI Root/Evidence/panel/name: item_name_1106", Host.Show());
        Play.Tap("viewBtn", "OnClick");
        Assert.Contains("sprite UI Root/Evidence/panel/Detail/DetailSprite: evidence_1106_Detail", Host.Show());
        Play.Tap("Evidence/panel/closeBtn", "OnClick");
        Assert.DoesNotContain("DetailSprite", Host.Show());
        Assert.Contains("panel UI Root/Evidence/panel", Host.Show());
        Play.Tap("returnBtn", "OnClick");
        Assert.False(Inventory.FindItem(1106));
        Assert.Equal(1204, Inventory.Inventory[0]);
        Assert.True(Active("4204"));
        Host.Wait(3);
        Assert.Contains("Label: system_6", Host.Show());
        GameManager.instance._mapManager.UnlockRoom(5);
        Play.Tap("Map", "ShowMap");
        Play.Tap("GoLab", "Select");
        Play.Tap("Information/4109", "OnClick");
        PlayerPrefs.Save();

        // Continue loads the saved inventory and room.
        Host.Start(prefs);
        Host.Wait(10);
        Play.Tap("Continue", "TitleButtonClick");
        Host.Wait(4);
        Assert.Equal("1204_1208", PlayerPrefs.GetString("Item"));
        // A taken item's hotspot stays off; a returned one is there again.
        Assert.False(Active("4109"));
        Assert.False(Active("4104"));
        Assert.True(Active("4204"));
        Assert.Equal(5, GameManager.instance._mapManager.ReturnCurrentPosition());
        Assert.Contains("panel UI Root/Room5", Host.Show());
        Assert.Empty(Debug.errors);
    }

    [Fact]
    public void HotspotsActByTheirRow()
    {
        NewGame();
        Reach(4);
        PlayerPrefs.SetString("Word", "Chapter1_");
        GameManager.instance._informationManager.isLock = true;
        Play.Tap("Information/4104", "OnClick");
        Assert.False(Inventory.FindItem(1204));
        GameManager.instance._informationManager.isLock = false;
        Play.Tap("Information/4104", "OnClick");
        Assert.True(Inventory.FindItem(1204));
        Assert.False(Active("4104"));

        // Using an item: the wrong one is refused with the hotspot's message, the right one changes.
        Play.Tap("Information/4108", "OnClick");
        Host.Wait(3);
        Assert.Contains("Label: system_4108", Host.Show());
        Assert.True(Inventory.FindItem(1204));
        Play.Tap("Slot0", "SelectItem");
        Play.Tap("Information/4108", "OnClick");
        Assert.Equal(1205, Inventory.Inventory[0]);

        Play.Tap("Information/4413", "OnClick");
        Assert.False(Active("4413"));
        Assert.True(Active("4414"));
        // The opened box only tells of itself: its key came with the password's clear.
        Play.Tap("Information/4502", "OnClick");
        Assert.False(Inventory.FindItem(1309));

        // A minigame hotspot opens the game its pattern names and starts it; the colour game by name.
        string[] games = { "4200 MiniGamePassword", "4501 MiniGamePassword2", "4007 MiniGamePassword3", "4500 MiniGameToy",
            "4408 MiniGamePanel", "4608 MiniGameSentance", "4513 MiniGameLogic", "4912 MiniGameFind", "4302 MiniGameRotate",
            "4005 MiniGameSelect", "4405 MiniGameColor", "4601 Guitar" };
        foreach (string game in games)
        {
            Play.Tap("Information/" + game.Split(' ')[0], "OnClick");
            Assert.Equal(1f, Host.Find(game.Split(' ')[1]).GetComponent<UIPanel>().alpha);
        }
        Host.Wait(1);
        Assert.Equal(1, PlayerPrefs.GetInt("ShowMiniGameBoxInformation"));
        Assert.Empty(Debug.errors);
    }

    [Fact]
    public void CheckpointItemStacksWhereItWasPlaced()
    {
        Play.ToTitle();
        PlayerPrefs.SetInt("AProfilePercent", 60);
        Random.InitState(1);
        Play.Tap("New", "TitleButtonClick");
        Host.Wait(4);
        Reach(4);
        string[] lab = { "4104", "4108", "4109", "4110", "4112" };
        string first = lab[PlayerPrefs.GetInt("SaveItemLabRoom")];
        string other = new[] { "4000", "4001", "4002", "4004", "4005" }[PlayerPrefs.GetInt("SaveItemControlRoom")];
        Play.Tap("Information/" + first, "OnClick");
        Assert.Equal(1, Inventory.Inventory[0]);
        Host.Wait(3);
        int count = CheckPointItemControl.instance.ReturnGetItem();
        Play.Tap("Information/" + other, "OnClick");
        Assert.Equal(count + 1, CheckPointItemControl.instance.ReturnGetItem());
        Assert.Equal(1, Inventory.Inventory[0]);
        Assert.NotEqual(1, Inventory.Inventory[1]);
        // The new game began with one (a profile at 60 %), two more were found, once each.
        Assert.Equal("3", Inventory.InventoryLabel[0].text);
        Assert.Equal(1, PlayerPrefs.GetInt("GetCheckPointItemInLab"));
        Play.Tap("Information/" + first, "OnClick");
        Assert.Equal(count + 1, CheckPointItemControl.instance.ReturnGetItem());
        Assert.Empty(Debug.errors);
    }

    static string Sprite(string path) { return Host.Find(path).GetComponent<UISprite>().spriteName; }

    [Fact]
    public void DiaryPopupTurnsPagesAndAdvancesOnce()
    {
        NewGame();
        Reach(4);
        Play.Tap("Information/4604", "OnClick");
        Assert.Contains("panel UI Root/Popups/4604", Host.Show());
        Assert.False(Host.Find("Popups/4604/CloseBtn").activeSelf);
        Play.Tap("Popups/4604", "ClickRight");
        Assert.True(Host.Find("Popups/4604/Page1").activeSelf);
        Assert.Equal("Digital_On_Switch", Sprite("Popups/4604/Dot1"));
        Assert.Equal("Digital_Off_Switch", Sprite("Popups/4604/Dot0"));
        Play.Tap("Popups/4604", "ClickRight");
        Play.Tap("Popups/4604", "ClickRight");
        Assert.True(Host.Find("Popups/4604/CloseBtn").activeSelf);
        Assert.Equal(0f, Host.Find("Popups/4604/Right").GetComponent<UISprite>().alpha);
        Play.Tap("Popups/4604", "ClickLeft");
        Assert.True(Host.Find("Popups/4604/Page2").activeSelf);
        Play.Tap("Popups/4604", "Close");
        Assert.DoesNotContain("Popups/4604", Host.Show());
        Assert.Equal(5, Chapter1Control.instance.state);
        Assert.Equal(1, PlayerPrefs.GetInt("WriteDDiary"));
        Assert.Empty(Debug.errors);
    }

    [Fact]
    public void LabCameraAndRoomCComputerMoveTheirSteps()
    {
        NewGame();
        Reach(4);
        PlayerPrefs.SetString("Word", "Chapter1_");
        Chapter1Control.instance.state = 12;
        Play.Tap("Map", "Move", "5");
        Play.Tap("CCTV", "ClickCCTV");
        Assert.False(GameManager.instance._inventoryManager.FindItem(1306));
        Chapter1Control.instance.state = 13;
        Play.Tap("CCTV", "ClickCCTV");
        Assert.True(GameManager.instance._inventoryManager.FindItem(1306));
        Assert.Equal(14, Chapter1Control.instance.state);

        Play.Tap("Map", "Move", "3");
        Host.Open("PC");
        Chapter1Control.instance.state = 300;
        Play.Tap("PC", "Hide");
        Assert.Equal(300, Chapter1Control.instance.state);
        PlayerPrefs.SetInt("WriteDiary", 1);
        Host.Open("PC");
        Play.Tap("PC", "Hide");
        int state = Chapter1Control.instance.state;
        Assert.True(state > 300);
        Play.Tap("Map", "Move", "3");
        Host.Open("PC");
        Play.Tap("PC", "Hide");
        Assert.Equal(state, Chapter1Control.instance.state);
        Assert.Empty(Debug.errors);
    }

    [Fact]
    public void QuestAndHintPanels()
    {
        NewGame();
        Reach(4);
        Assert.DoesNotContain("quest: guide_102", Host.Show());
        Play.Tap("QuestIcon", "OnClick");
        Assert.Contains("label UI Root/UIManager/questPanel/quest: guide_102", Host.Show());
        Assert.Contains("panel UI Root/UIManager/questPanel", Host.Show());
        Play.Tap("QuestIcon", "OnClick");
        Assert.DoesNotContain("panel UI Root/UIManager/questPanel", Host.Show());
        Play.Steps("HinBtn OnClick;HintBicBtn OnClick");
        Assert.Contains("panel UI Root/UIManager/HintBicPanel", Host.Show());
        Play.Steps("HintBicCloseBtn OnClick;HintLinkBtn OnClick");
        Assert.Contains("http://blog.studio.example/hint", Application.openedURLs);
        Assert.DoesNotContain("panel UI Root/UIManager/Hint", Host.Show());
        Play.Steps("HinBtn OnClick;HintCloseBtn OnClick");
        Assert.DoesNotContain("panel UI Root/UIManager/Hint", Host.Show());
        Assert.Empty(Debug.errors);
    }

    [Fact]
    public void PauseZoomPanAndExitToTitle()
    {
        NewGame();
        Reach(4);
        Play.Tap("OptionIcon", "OnClick");
        Assert.Contains("panel UI Root/GameManager/optionPanel", Host.Show());
        Host.Key(KeyCode.Escape);
        Assert.DoesNotContain("optionPanel", Host.Show());
        Host.Key(KeyCode.Escape);
        Assert.Contains("panel UI Root/UIManager/exitPanel", Host.Show());
        Host.Key(KeyCode.Escape);
        Assert.DoesNotContain("exitPanel", Host.Show());

        Camera camera = Host.Find("Camera").GetComponent<Camera>();
        Input.PressKey(KeyCode.S);
        Host.Wait(0.05f);
        Input.ReleaseKey(KeyCode.S);
        Assert.Equal(0.95f, camera.orthographicSize, 3);
        Assert.True(CameraControl.instance.ReturnLock());
        Input.PressKey(KeyCode.W);
        Host.Wait(0.05f);
        Input.ReleaseKey(KeyCode.W);
        Input.PressKey(KeyCode.W);
        Host.Wait(0.05f);
        Input.ReleaseKey(KeyCode.W);
        Assert.False(CameraControl.instance.ReturnLock());

        // A drag on the room moves its background; two fingers spreading zoom in.
        Play.Tap("Map", "Move", "6");
        Transform bg = Host.Find("Room6/BG").transform;
        Input.mousePosition = new Vector3(100, 100, 0);
        Play.Tap("Room6", "Press");
        Input.mousePosition = new Vector3(150, 100, 0);
        Host.Wait(0.05f);
        Assert.True(bg.localPosition.x > 0);
        Input.SetTouches(new Touch { position = new Vector2(0, 0), phase = TouchPhase.Began }, new Touch { fingerId = 1, position = new Vector2(100, 0), phase = TouchPhase.Began });
        Host.Wait(0.05f);
        Input.SetTouches(new Touch { position = new Vector2(0, 0), phase = TouchPhase.Moved }, new Touch { fingerId = 1, position = new Vector2(200, 0), phase = TouchPhase.Moved });
        Host.Wait(0.05f);
        Input.SetTouches();
        Play.Tap("Room6", "Release");
        Assert.True(camera.orthographicSize < 1f);

        Host.Key(KeyCode.Escape);
        Play.Tap("ExitYes", "OnClick");
        Host.Wait(3);
        Assert.Equal("Title", Application.loadedLevelName);
        Assert.Equal(4, PlayerPrefs.GetInt("State"));
        Assert.Empty(Debug.errors);
    }

    [Fact]
    public void ItemInTheRoomIsPutInWhenItsMessageCloses()
    {
        NewGame();
        Reach(4);
        PlayerPrefs.SetString("Word", "Chapter1_");
        Chapter1Control.instance.state = 13;
        Play.Tap("Map", "Move", "5");
        Play.Tap("evidence1004", "ShowSystemPopup");
        Host.Wait(3);
        Assert.Contains("Label: system_2004", Host.Show());
        Play.Tap("SystemMessage", "TouchBG");
        Assert.Equal(1004, Inventory.Inventory[0]);
        Assert.Contains("label UI Root/EvidenceAlarm/panel/name: item_name_1004", Host.Show());
        Assert.DoesNotContain("evidence1004: evidence_1004", Host.Show());
        Assert.NotEqual("ok", Host.Send("evidence1004", "ShowSystemPopup", null));
        Host.Wait(1);
        Assert.Equal(14, Chapter1Control.instance.state);
        Assert.Empty(Debug.errors);
    }

    /// <summary>The scene's minigame of this kind, or a bare inactive one where the scene has none.</summary>
    static T MiniGame<T>(T found) where T : MonoBehaviour
    {
        if (found != null) return found;
        GameObject g = new GameObject(typeof(T).Name);
        g.SetActive(false);
        g.AddComponent<UIPanel>().alpha = 0;
        return g.AddComponent<T>();
    }

    [Fact]
    public void WarehouseWaitsOnTheFindGameAndTheAirlockOpensTheTimingGame()
    {
        NewGame();
        Reach(4);
        PlayerPrefs.SetString("Word", "Chapter1_");
        Chapter1Control chapter = Chapter1Control.instance;
        chapter.miniGameFind = MiniGame(chapter.miniGameFind);
        chapter.miniGameTiming = MiniGame(chapter.miniGameTiming);
        if (chapter.miniGameTiming.timerLabel == null) chapter.miniGameTiming.timerLabel = new UILabel[0];
        GameManager.instance._mapManager.UnlockRoom(9);
        Play.Tap("Map", "ShowMap");
        Play.Tap("GoWarehouse", "Select");
        Assert.Equal(7, GameManager.instance._mapManager.ReturnCurrentPosition());
        Assert.Equal(1f, chapter.miniGameFind.GetComponent<UIPanel>().alpha);
        PlayerPrefs.SetInt("ClearMiniGameFind", 1);
        Play.Tap("Map", "ShowMap");
        Play.Tap("GoWarehouse", "Select");
        Assert.Equal(9, GameManager.instance._mapManager.ReturnCurrentPosition());
        Assert.Contains("panel UI Root/Room9", Host.Show());

        chapter.state = 22;
        Play.Tap("Doors/AirLock", "ClickObj");
        Assert.Equal(6, GameManager.instance._mapManager.ReturnCurrentPosition());
        Assert.True(chapter.miniGameTiming.gameObject.activeSelf);
        Assert.Equal(1f, chapter.miniGameTiming.GetComponent<UIPanel>().alpha);
        Assert.Equal(23, chapter.state);
        Assert.Empty(Debug.errors);
    }
}
