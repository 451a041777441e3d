using UnityEngine;
using Xunit;

public class RoomTests
{
    /// <summary>Taps through the open message boxes until the story reaches the step.</summary>
    static void Reach(int state)
    {
        for (int i = 0; i < 60 && Chapter1Control.instance.state != state; i++)
        {
            foreach (string box in new[] { "GuideMessage", "SystemMessage" })
                if (Host.Find(box).GetComponent<UIPanel>().alpha > 0) Host.Send(box, "TouchBG", null);
            Host.Wait(1);
        }
        Assert.Equal(state, Chapter1Control.instance.state);
    }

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
        Play.Tap("Information/0000", "OnClick");
        Host.Wait(3);
        Assert.Contains("panel UI Root/Popups/0000", Host.Show());
        Play.Tap("Popups/0000", "Close");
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
        Reach(4);
        Play.Tap("Map", "ShowMap");
        Assert.Contains("panel UI Root/Map/MapPanel", Host.Show());
        Play.Tap("GoLab", "Select");
        string shown = Host.Show();
        Assert.Contains("panel UI Root/Room5", shown);
        Assert.DoesNotContain("MapPanel", shown);
        Assert.Equal(5, PlayerPrefs.GetInt("Position"));
        Play.Tap("Map", "ShowMap");
        Play.Tap("Map", "CloseMap");
        Assert.Contains("panel UI Root/Room5", Host.Show());
        Assert.Empty(Debug.errors);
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
        Play.Tap("GoGarden", "Select");
        Assert.Equal(5, GameManager.instance._mapManager.ReturnCurrentPosition());
        // All rooms lock, the warehouse too.
        GameManager.instance._mapManager.AllRoomLock();
        Assert.Equal(1, PlayerPrefs.GetInt("LockWarehouse"));
        Assert.Empty(Debug.errors);
    }

    static InventoryManager Inventory { get { return GameManager.instance._inventoryManager; } }

    static bool Active(string code) { return Host.Find("Information/" + code).activeSelf; }

    /// <summary>Gives a hotspot another row of the information data.</summary>
    static void Row(string code, InformationType type, int use, int change, string next)
    {
        InformationManager m = GameManager.instance._informationManager;
        int i = m.informList.FindIndex(x => x.informationCode == code);
        InformationStruct r = m.informList[i];
        r.type = type; r.interactionItemCode = use; r.changeItemCode = change; r.next = next;
        m.informList[i] = r;
        Host.Find("Information/" + code).GetComponent<InformationControl>().Init();
    }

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
        Assert.Contains("label UI Root/EvidenceAlarm/name: item_name_1106", Host.Show());
        Assert.Contains("panel UI Root/EvidenceAlarm/panel", Host.Show());
        Host.Wait(3);
        Assert.DoesNotContain("panel UI Root/EvidenceAlarm/panel", Host.Show());
        Play.Tap("Information/4104", "OnClick");
        Host.Wait(3);
        Assert.Equal("1106_1204", PlayerPrefs.GetString("Item"));
        Play.Tap("Slot0", "SelectItem");
        Play.Tap("Slot0", "SelectItem");
        Assert.Contains("panel UI Root/Evidence/panel", Host.Show());
        Assert.Contains("label UI Root/Evidence/name: item_name_1106", Host.Show());
        Play.Tap("Evidence", "ShowDetail");
        Assert.True(FlagManager.instance.isItemDetailView);
        Assert.Contains("sprite UI Root/Evidence/DetailSprite: evidence_1106_Detail", Host.Show());
        Play.Tap("Evidence", "HidePanel");
        Assert.False(FlagManager.instance.isItemDetailView);
        Assert.Contains("panel UI Root/Evidence/panel", Host.Show());
        Play.Tap("Evidence", "Return");
        Assert.False(Inventory.FindItem(1106));
        Assert.Equal(1204, Inventory.Inventory[0]);
        Assert.True(Active("4204"));
        Host.Wait(3);
        Assert.Contains("Label: system_6", Host.Show());
        Play.Tap("GoLab", "Select");
        PlayerPrefs.Save();

        // Continue loads the saved inventory and room.
        Host.Start(prefs);
        Host.Wait(10);
        Play.Tap("Continue", "TitleButtonClick");
        Host.Wait(4);
        Assert.Equal(1204, Inventory.Inventory[0]);
        Assert.Equal(-1, Inventory.Inventory[1]);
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
        Row("4108", InformationType.ChangeItem, 1204, 1205, null);
        Play.Tap("Information/4108", "OnClick");
        Host.Wait(3);
        Assert.Contains("Label: system_4108", Host.Show());
        Assert.True(Inventory.FindItem(1204));
        Play.Tap("Slot0", "SelectItem");
        Play.Tap("Information/4108", "OnClick");
        Assert.Equal(1205, Inventory.Inventory[0]);

        Row("4110", InformationType.ChangeInformation, 0, 0, "4112");
        Play.Tap("Information/4110", "OnClick");
        Assert.False(Active("4110"));
        Assert.True(Active("4112"));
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
        // The new game began with one (a profile at 60 %), two more were found.
        Assert.Equal("3", Inventory.InventoryLabel[0].text);
        Assert.Empty(Debug.errors);
    }
}
