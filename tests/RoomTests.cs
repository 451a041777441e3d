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

    /// <summary>Continues the save from the title, these keys (name, int value) written into it first.</summary>
    static void Continue(params object[] keys)
    {
        PlayerPrefs.SetString("Word", "Chapter1_");
        for (int i = 0; i < keys.Length; i += 2) PlayerPrefs.SetInt((string)keys[i], (int)keys[i + 1]);
        PlayerPrefs.Save();
        Host.Start(PlayerPrefs.FilePath);
        Host.Wait(10);
        Play.Tap("Continue", "TitleButtonClick");
        Host.Wait(4);
    }

    static MapManager Map { get { return GameManager.instance._mapManager; } }

    [Fact]
    public void TutorialHotspotsOpenTheComputerAndEndTheTutorial()
    {
        NewGame();
        Reach(4);
        // Before step 6 the other hotspot only tells what it is.
        Play.Tap("Room6/0001", "OnClick");
        Host.Wait(3);
        Play.Tap("SystemMessage", "TouchBG");
        Host.Wait(2);
        Assert.Equal(4, Chapter1Control.instance.state);
        Play.Tap("Room6/0000", "OnClick");
        Host.Wait(0.5f);
        Assert.Equal("0000/CloseBtn is not active", Host.Send("0000/CloseBtn", "OnClick", null));
        Host.Wait(2.5f);
        Assert.Contains("panel UI Root/Popups/0000", Host.Show());
        Assert.Contains("label UI Root/Popups/0000/nameLabel: system_62", Host.Show());
        Play.Tap("0000/CloseBtn", "OnClick");
        Reach(6);
        Play.Tap("Room6/0001", "OnClick");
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
        Assert.Contains("panel UI Root/Information/Room6", shown);
        Assert.DoesNotContain("MapPanel", shown);
        Assert.Equal(6, PlayerPrefs.GetInt("Position"));
        Play.Tap("MapIcon", "OnClick");
        Play.Tap("MapPanel/CloseBtn", "OnClick");
        Assert.Contains("panel UI Root/Information/Room6", Host.Show());
        Assert.Empty(Debug.errors);
    }

    [Fact]
    public void TapsReachOnlyVisibleUncoveredButtons()
    {
        NewGame();
        Play.Steps(Play.ToStep17);
        // In the lab the control room's hotspots are hidden with their room.
        Assert.Equal("Room6/0001 is not visible", Host.Send("Room6/0001", "OnClick", null));
        // A locked room's padlock lies over its button on the map.
        Play.Tap("MapIcon", "OnClick");
        Assert.Equal("GoToilet lies under UI Root/Map/MapPanel/Lock8", Host.Send("GoToilet", "OnClick", null));
        Assert.Equal(5, Map.ReturnCurrentPosition());
    }

    [Fact]
    public void DoorsKeepLocksAndStepsWaitOnRooms()
    {
        NewGame();
        // Before step 5 doors do nothing; a locked door shows message 8; the lab is where step 6 waits.
        Play.Steps("4;Lab ClickObj");
        Assert.Equal(6, Map.ReturnCurrentPosition());
        Play.Steps(Play.ToStep6 + ";Garden ClickObj;wait 3");
        Assert.Contains("Label: system_8", Host.Show());
        Play.Clear();
        Play.Tap("Lab", "ClickObj");
        Assert.Equal(5, Map.ReturnCurrentPosition());
        Assert.Equal(7, Chapter1Control.instance.state);
        // Step 16's message keeps the map out of reach.
        Play.Steps("13;CCTV ClickCCTV;EvidenceAlarm/panel OnClick;16;wait 0.5");
        Assert.Equal("MapIcon lies under UI Root/GuideMessage", Host.Send("MapIcon", "OnClick", null));
        // Some steps keep the map shut: 300 (every room locked, the warehouse too) with message 43; at
        // 414 opening it locks the lab and moves on.
        Continue("State", 300, "LockWarehouse", 0);
        Assert.Equal(1, PlayerPrefs.GetInt("LockWarehouse"));
        Play.Steps("clear;MapIcon OnClick;wait 3");
        Assert.Contains("Label: system_43", Host.Show());
        Assert.DoesNotContain("MapPanel", Host.Show());
        Continue("State", 414, "LockLab", 0);
        Play.Steps("clear;MapIcon OnClick");
        Assert.Equal(1, PlayerPrefs.GetInt("LockLab"));
        Assert.Equal(415, Chapter1Control.instance.state);
        Assert.Empty(Debug.errors);
    }

    static InventoryManager Inventory { get { return GameManager.instance._inventoryManager; } }

    static bool Active(string path) { return Host.Find(path).activeSelf; }

    [Fact]
    public void PickedItemIsViewedAndReturned()
    {
        NewGame();
        Play.Steps(Play.ToStep13);
        Play.Tap("Room5/4104", "OnClick");
        Assert.Contains("label UI Root/EvidenceAlarm/panel/name: item_name_1204", Host.Show());
        Assert.Contains("panel UI Root/EvidenceAlarm/panel", Host.Show());
        Host.Wait(3);
        Assert.DoesNotContain("panel UI Root/EvidenceAlarm/panel", Host.Show());
        Play.Tap("Room5/4109", "OnClick");
        Host.Wait(3);
        Assert.Equal("1204_1208", PlayerPrefs.GetString("Item"));
        Play.Tap("Slot0", "SelectItem");
        Play.Tap("Slot0", "SelectItem");
        Assert.Contains("panel UI Root/Evidence/panel", Host.Show());
        Assert.Contains("label UI Root/Evidence/panel/name: item_name_1204", Host.Show());
        // The record's view is its popup.
        Play.Tap("viewBtn", "OnClick");
        Assert.Contains("panel UI Root/Popups/1204", Host.Show());
        Play.Tap("1204/CloseBtn", "OnClick");
        Assert.DoesNotContain("Popups/1204", Host.Show());
        Play.Tap("returnBtn", "OnClick");
        Assert.False(Inventory.FindItem(1204));
        Assert.Equal(1208, Inventory.Inventory[0]);
        Assert.True(Active("Room5/4104"));
        Host.Wait(3);
        Assert.Contains("Label: system_6", Host.Show());

        // Continue loads the saved inventory and room.
        Continue();
        Assert.Equal("1208", PlayerPrefs.GetString("Item"));
        // A taken item's hotspot stays off; a returned one is there again.
        Assert.False(Active("Room5/4109"));
        Assert.True(Active("Room5/4104"));
        Assert.Equal(5, Map.ReturnCurrentPosition());
        Assert.Contains("panel UI Root/Information/Room5", Host.Show());

        // In Japanese the paper from room J shows its own detail picture.
        Continue("State", 17, "LockRoomJ", 0);
        Assert.Equal("ok", Host.Device("NativeManager", "CallReceive", "kim_ja"));
        Play.Steps("J_Room ClickObj;Room4/4204 OnClick;clear;Slot1 SelectItem;Slot1 SelectItem");
        Assert.Contains("label UI Root/Evidence/panel/name: item_name_1106", Host.Show());
        Assert.Equal("evidence_1106_Detail_jp", Sprite("DetailSprite"));
        Assert.Empty(Debug.errors);
    }

    [Fact]
    public void HotspotsActByTheirRow()
    {
        NewGame();
        // At step 7 the story holds the hotspots; at 13 they act.
        Play.Steps(Play.ToStep6 + ";Lab ClickObj;Room5/4104 OnClick");
        Assert.False(Inventory.FindItem(1204));
        Play.Steps("13;Room5/4104 OnClick");
        Assert.True(Inventory.FindItem(1204));
        Assert.False(Active("Room5/4104"));

        // Using an item: none selected (a tap on the room's background lets it go) is refused with the
        // hotspot's message, the right one changes.
        Play.Steps("Slot0 SelectItem;Room5/BG OnClick;Room5/4108 OnClick;wait 3");
        Assert.Contains("Label: system_4108", Host.Show());
        Assert.True(Inventory.FindItem(1204));
        Play.Steps("clear;Slot0 SelectItem;Room5/4108 OnClick");
        Assert.Equal(1205, Inventory.Inventory[0]);

        // The other rows in rooms B and C, in a save with every room open; a minigame's hotspot opens
        // the game its pattern names and starts it.
        Play.Start();
        Continue("State", 17);
        Play.Steps("B_Room ClickObj;Room2/4413 OnClick");
        Assert.False(Active("Room2/4413"));
        Assert.True(Active("Room2/4414"));
        // The opened box only tells of itself: its key came with the password's clear.
        Play.Steps("C_Room ClickObj;Room3/4502 OnClick");
        Assert.False(Inventory.FindItem(1309));
        Play.Tap("Room3/4501", "OnClick");
        Assert.Equal(1f, Host.Find("MiniGamePassword2").GetComponent<UIPanel>().alpha);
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
        Play.Steps(Play.ToStep13);
        string[] lab = { "4104", "4108", "4109", "4110", "4112" };
        string first = lab[PlayerPrefs.GetInt("SaveItemLabRoom")];
        string other = new[] { "4000", "4001", "4002", "4004", "4005" }[PlayerPrefs.GetInt("SaveItemControlRoom")];
        Play.Tap("Room5/" + first, "OnClick");
        Assert.Equal(1, Inventory.Inventory[0]);
        Host.Wait(3);
        Play.Clear();
        int count = CheckPointItemControl.instance.ReturnGetItem();
        Play.Tap("Room5/" + first, "OnClick");
        Assert.Equal(count, CheckPointItemControl.instance.ReturnGetItem());
        Play.Steps("CCTV ClickCCTV;EvidenceAlarm/panel OnClick;17;MapIcon OnClick;GoControl_Room OnClick;Room6/" + other + " OnClick");
        Assert.Equal(count + 1, CheckPointItemControl.instance.ReturnGetItem());
        Assert.Equal(1, Inventory.Inventory[0]);
        Assert.NotEqual(1, Inventory.Inventory[1]);
        // The new game began with one (a profile at 60 %), two more were found, once each.
        Assert.Equal("3", Inventory.InventoryLabel[0].text);
        Assert.Equal(1, PlayerPrefs.GetInt("GetCheckPointItemInLab"));
        Assert.Empty(Debug.errors);
    }

    [Fact]
    public void CheckpointItemCountFollowsItsStack()
    {
        // A save holding none: the first found starts the stack at one, the second makes two.
        Play.Start();
        PlayerPrefs.SetInt("AProfilePercent", 60);
        PlayerPrefs.SetString("Item", "1204");
        Continue("State", 17, "Position", 1);
        CheckPointItemControl check = CheckPointItemControl.instance;
        Play.Steps("Room1/" + check.aRoom[PlayerPrefs.GetInt("SaveItemARoom")].name + " OnClick;clear;B_Room ClickObj");
        Play.Steps("Room2/" + check.bRoom[PlayerPrefs.GetInt("SaveItemBRoom")].name + " OnClick;clear");
        Assert.Equal(1, Inventory.Inventory[1]);
        Assert.Equal("2", Inventory.InventoryLabel[1].text);
        // The record returned from the slot before it, the stack moves up with its count.
        Play.Steps("Slot0 SelectItem;Slot0 SelectItem;returnBtn OnClick;clear");
        Assert.Equal(1, Inventory.Inventory[0]);
        Assert.Equal("2", Inventory.InventoryLabel[0].text);
        Assert.Equal("", Inventory.InventoryLabel[1].text);
        // After a Continue the next one found adds to the saved count.
        Continue();
        Play.Steps("C_Room ClickObj;Room3/" + CheckPointItemControl.instance.cRoom[PlayerPrefs.GetInt("SaveItemCRoom")].name + " OnClick");
        Assert.Equal(3, PlayerPrefs.GetInt("GetCheckPointItemCount"));
        Assert.Equal(3, CheckPointItemControl.instance.ReturnGetItem());
        Assert.Equal("3", Inventory.InventoryLabel[0].text);
        Assert.Empty(Debug.errors);
    }

    static string Sprite(string path) { return Host.Find(path).GetComponent<UISprite>().spriteName; }

    [Fact]
    public void DiaryPopupTurnsPagesAndAdvancesOnce()
    {
        // Route D starts in D's own room, where the diary lies.
        Play.Start();
        foreach (string k in new[] { "AClearCount", "BClearCount", "CClearCount" }) PlayerPrefs.SetInt(k, 1);
        Host.Wait(10);
        Play.Tap("D", "TitleButtonClick");
        Host.Wait(4);
        Reach(2003);
        Play.Tap("Room0/4604", "OnClick");
        Assert.Contains("panel UI Root/Popups/4604", Host.Show());
        // The left arrow is hidden on the first page, the close button until the last.
        Assert.Equal("4604/Left is not visible", Host.Send("4604/Left", "OnClick", null));
        Assert.False(Host.Find("Popups/4604/CloseBtn").activeSelf);
        Play.Tap("4604/Right", "OnClick");
        Assert.True(Host.Find("Popups/4604/Page1").activeSelf);
        Assert.Equal("Digital_On_Switch", Sprite("Popups/4604/Dot1"));
        Assert.Equal("Digital_Off_Switch", Sprite("Popups/4604/Dot0"));
        Play.Tap("4604/Right", "OnClick");
        Play.Tap("4604/Right", "OnClick");
        Assert.True(Host.Find("Popups/4604/CloseBtn").activeSelf);
        Assert.Equal(0f, Host.Find("Popups/4604/Right").GetComponent<UISprite>().alpha);
        Play.Tap("4604/Left", "OnClick");
        Assert.True(Host.Find("Popups/4604/Page2").activeSelf);
        Play.Tap("4604/CloseBtn", "OnClick");
        Assert.DoesNotContain("Popups/4604", Host.Show());
        Assert.Equal(2004, Chapter1Control.instance.state);
        Assert.Equal(1, PlayerPrefs.GetInt("WriteDDiary"));
        Assert.Empty(Debug.errors);
    }

    [Fact]
    public void LabCameraAndRoomCComputerMoveTheirSteps()
    {
        NewGame();
        Play.Steps(Play.ToStep6 + ";Lab ClickObj;12;wait 0.5");
        Assert.Equal("CCTV lies under UI Root/GuideMessage", Host.Send("CCTV", "ClickCCTV", null));
        Play.Steps("13;CCTV ClickCCTV");
        Assert.True(Inventory.FindItem(1306));
        Assert.Equal(14, Chapter1Control.instance.state);

        // Room C's computer: closed, it moves the story on only once the diary is written, and once.
        Continue("Position", 3);
        int state = Chapter1Control.instance.state;
        Play.Steps("PCBtn OnClick;PC/CloseBtn OnClick");
        Assert.Equal(state, Chapter1Control.instance.state);
        Continue("WriteDiary", 1);
        Play.Tap("PCBtn", "OnClick");
        Assert.Contains("panel UI Root/Information/Room3/PC", Host.Show());
        Play.Tap("PC/CloseBtn", "OnClick");
        Assert.DoesNotContain("Room3/PC", Host.Show());
        Assert.True(Chapter1Control.instance.state > state);
        state = Chapter1Control.instance.state;
        Play.Steps("PCBtn OnClick;PC/CloseBtn OnClick");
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
        Host.Key(KeyCode.S);
        Assert.Equal(0.95f, camera.orthographicSize, 3);
        Assert.True(CameraControl.instance.ReturnLock());
        Host.Key(KeyCode.W);
        Host.Key(KeyCode.W);
        Assert.False(CameraControl.instance.ReturnLock());

        // A drag on the room's background moves it; two fingers spreading zoom in.
        Transform bg = Host.Find("Room6/BG").transform;
        Host.Click(100, 100);
        Play.Tap("Room6/BG", "OnPress");
        Host.Click(150, 100);
        Assert.True(bg.localPosition.x > 0);
        Host.Touch("Began 0 0 0 0 Began 100 0 0 0");
        Host.Touch("Moved 0 0 0 0 Moved 200 0 100 0");
        Play.Tap("Room6/BG", "OnRelease");
        Assert.True(camera.orthographicSize < 1f);
        // Zoomed in, one finger pans the camera; two fingers closing zoom out to the centred view.
        Host.Touch("Moved 0 0 -50 0");
        Assert.Equal(50f, camera.transform.localPosition.x);
        Host.Touch("Began 0 0 0 0 Began 200 0 0 0");
        Host.Touch("Moved 0 0 0 0 Moved 100 0 -100 0");
        Host.Touch("Moved 0 0 0 0 Moved 50 0 -50 0");
        Assert.Equal(1f, camera.orthographicSize);
        Assert.Equal(Vector3.zero, camera.transform.localPosition);
        // A second finger landing a frame after the first starts a pinch from its own distance.
        Host.Touch("Began 0 0 0 0");
        Host.Touch("Stationary 0 0 0 0 Began 300 0 0 0");
        Host.Touch("Stationary 0 0 0 0 Moved 300 0 0 0");
        Assert.Equal(1f, camera.orthographicSize);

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
        Play.Steps(Play.ToStep13);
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

    [Fact]
    public void WarehouseWaitsOnTheFindGameAndTheAirlockOpensTheTimingGame()
    {
        // Step 204 opens the warehouse; until the find game is cleared the map shows the garden with it.
        Play.Start();
        Continue("State", 204);
        Chapter1Control chapter = Chapter1Control.instance;
        Play.Steps("clear;MapIcon OnClick;GoWarehouse OnClick");
        Assert.Equal(7, Map.ReturnCurrentPosition());
        Assert.Equal(1f, chapter.miniGameFind.GetComponent<UIPanel>().alpha);
        Continue("ClearMiniGameFind", 1);
        chapter = Chapter1Control.instance;
        Play.Steps("clear;MapIcon OnClick;GoWarehouse OnClick");
        Assert.Equal(9, Map.ReturnCurrentPosition());
        Assert.Contains("panel UI Root/Information/Room9", Host.Show());

        // The airlock's door leads to the control room with the timing game, and on in the story.
        Play.Tap("AirLock", "ClickObj");
        Assert.Equal(6, Map.ReturnCurrentPosition());
        Assert.True(chapter.miniGameTiming.gameObject.activeSelf);
        Assert.Equal(1f, chapter.miniGameTiming.GetComponent<UIPanel>().alpha);
        Assert.Equal(205, chapter.state);
        Assert.Empty(Debug.errors);
    }
}
