/*
 * Checks the game's start: the splash scenes lead to the title with its New_kr sprite, and New
 * loads level 3 at tutorial state 0 with no logged errors. The assembly attribute makes every test
 * class run one at a time.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
    [Fact]
    public void SplashScenesReachTheTitle()
    {
        Play.Start();
        // At two seconds level 0 is still loaded, at four level 1 is, and by eleven the title has
        // loaded.
        Host.Wait(2);
        Assert.Equal(0, Application.loadedLevel);
        Host.Wait(2);
        Assert.Equal(1, Application.loadedLevel);
        Host.Wait(7);
        Assert.Equal("Title", Application.loadedLevelName);
        Assert.Contains("sprite UI Root/BasePanel/New: New_kr", Host.Show());
    }

    [Fact]
    public void NewGameStartsTheTutorial()
    {
        Play.ToTitle();
        Play.Tap("New", "TitleButtonClick");
        Host.Wait(4);
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal("Chapter1_Tutorial", PlayerPrefs.GetString("Word"));
        Assert.Equal(0, Chapter1Control.instance.state);
        Assert.Contains("label UI Root/GuideMessage/Label: guide_100", Host.Show());
        Assert.Empty(Debug.errors);
    }
}
