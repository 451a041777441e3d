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
}
