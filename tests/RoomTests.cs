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
}
