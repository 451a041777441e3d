// The story: steps and messages (J11), dialogs (J12), save, checkpoint, game over and revival (J17).
using System;
using UnityEngine;
using Xunit;

public class StoryTests
{
    static Chapter1Control Story { get { return Chapter1Control.instance; } }

    static void Until(Func<bool> done, float max = 20f)
    {
        for (float t = 0; !done(); t += 0.1f)
        {
            Assert.True(t < max, "waited in vain; shown:\n" + Host.Show() + string.Join("\n", Debug.errors));
            Host.Wait(0.1f);
        }
    }

    static bool Shown(string text) { return Host.Show().Contains(text); }

    /// <summary>Waits for a system message to be typed out, then taps it closed.</summary>
    static void Read(string key)
    {
        Until(() => Shown("SystemMessage/Label: system_" + key + "\n"));
        Play.Tap("SystemMessage", "TouchBG");
    }

    /// <summary>Taps through the open dialog, then closes it.</summary>
    static void Talk()
    {
        Until(() => Host.Send("Dialog", "TypingEnd", null) == "ok" && Host.Find("Dialog/closeBtn").activeSelf);
        Play.Clear();
        Play.Tap("Dialog/closeBtn", "OnClick");
    }

    /// <summary>A fresh program whose save holds these keys (as play leaves them; one checkpoint item), run into the game scene.</summary>
    static void Resume(int state, int aProfilePercent = 0, string items = null)
    {
        Play.Start();
        PlayerPrefs.SetInt("AProfilePercent", aProfilePercent);
        if (items != null) PlayerPrefs.SetString("Item", items);
        PlayerPrefs.SetInt("GetCheckPointItemCount", 1);
        PlayerPrefs.SetInt("State", state);
        PlayerPrefs.SetString("Word", "Chapter1_");
        Host.Wait(10);
        Play.Tap("Continue", "TitleButtonClick");
        Until(() => Application.loadedLevel == 3 && Story != null && Story.state >= state);
    }

    [Fact]
    public void NewGamePlaysTheTutorialIntoTheStory()
    {
        Play.ToTitle();
        Play.Tap("New", "TitleButtonClick");
        // Guide messages 100 and 101 close by themselves and go on; system message 60 waits for taps.
        Read("60");
        Until(() => Story.state == 4);
        Assert.Equal("guide_102", PlayerPrefs.GetString("Quest"));
        // The tutorial computer's popup types its name, then its text as slowly; it closes (its close at state 4 goes on).
        Play.Tap("Room6/0000", "OnClick");
        Until(() => Shown("contextLabel: s"));
        Host.Wait(0.4f);
        Assert.DoesNotContain("contextLabel: system_63\n", Host.Show());
        Play.Steps("wait 3;Popups/0000/CloseBtn OnClick");
        // A tap while typing shows the whole message at once, the next one closes it.
        Until(() => Shown("SystemMessage/Label: sy"));
        Play.Tap("SystemMessage", "TouchBG");
        Assert.Contains("SystemMessage/Label: system_64[-]\n", Host.Show());
        Host.Wait(0.2f);
        Play.Tap("SystemMessage", "TouchBG");
        Until(() => Story.state == 6 && Story.DRoomTutorial[1].activeSelf);
        Assert.Equal("0", PlayerPrefs.GetString("Quest"));
        // The hotspot that sets the tutorial flag ends the tutorial once its message closes.
        Play.Tap("Room6/0001", "OnClick");
        Read("0001");
        Until(() => Shown("GuideMessage/Label: guide_0"));
        Assert.Equal("Chapter1_", PlayerPrefs.GetString("Word"));
        Assert.Equal(0, Story.state);
        Until(() => Story.state == 1);
        Assert.Empty(Debug.errors);
    }

    [Fact]
    public void TutorialTapsReachTheRecordsViewAtStep33()
    {
        Play.ToTitle();
        Play.Tap("New", "TitleButtonClick");
        Host.Wait(4);
        Play.Steps(Play.ToStep17 + ";Control_Room ClickObj;wait 6;Slot0 SelectItem;Room6/4002 OnClick;"
            + "20;Lab ClickObj;23;J_Room ClickObj;25;Room4/4203 OnClick;wait 1;EvidenceAlarm/panel OnClick;"
            + "27;Slot1 SelectItem;Slot1 SelectItem;viewBtn OnClick;Evidence/panel/closeBtn OnClick;Evidence/panel/closeBtn OnClick;29;Control_Room ClickObj;"
            + "31;" + MiniGameTests.Console + ";33;Slot0 SelectItem;Slot0 SelectItem");
        // The record's view button shows; its view is dialog 6, whose close moves the story on.
        Play.Tap("viewBtn", "OnClick");
        Until(() => Shown("dialog_6_0"));
        Talk();
        Until(() => Story.state > 33);
        Assert.Empty(Debug.errors);
    }

    [Fact]
    public void DialogShowsBubblesAndGoesOnWhenClosed()
    {
        // A's portrait follows A's profile percent (30 to 59: the second one); J's never changes.
        Resume(1, 45);
        Until(() => Shown("dialog_0/leftLabel: dialog_0_0[55][-]\n"));
        string shown = Host.Show();
        Assert.Contains("leftSprtie: J-1", shown);
        Assert.Contains("leftName: J", shown);
        Assert.Equal("OptionIcon lies under UI Root/Dialog", Host.Send("OptionIcon", "OnClick", null));
        // The back key's exit panel is drawn over the dialog and answered there.
        Host.Key(KeyCode.Escape);
        Play.Tap("ExitNo", "OnClick");
        Assert.DoesNotContain("exitPanel", Host.Show());
        Host.Wait(0.1f);
        Play.Tap("Dialog", "TypingEnd");
        Until(() => Shown("dialog_1/rightLabel: dialog_0_1[55][-]\n"));
        Assert.Contains("rightSprite: A-2", Host.Show());
        Host.Wait(0.1f);
        Play.Tap("Dialog", "TypingEnd");
        Assert.True(GameObject.Find("closeBtn").activeSelf);
        Play.Tap("Dialog/closeBtn", "OnClick");
        Read("0");
        Until(() => Story.state == 3);
        Assert.Equal("Dialog does not take taps", Host.Send("Dialog", "TypingEnd", null));
        Assert.Empty(Debug.errors);
    }

    [Fact]
    public void SomeDialogsOnlyClose()
    {
        Resume(111, 0, "1003");
        // Dialog 15 replayed from the evidence panel is a flashback over the CCTV picture.
        Play.Steps("Slot0 SelectItem;Slot0 SelectItem;viewBtn OnClick");
        Until(() => Shown("rememberanceBGSprite: CCTV1_BG"));
        Talk();
        Host.Wait(3);
        Assert.Equal(111, Story.state);
        Assert.DoesNotContain("Dialog/DialogPanel", Host.Show());
        Assert.DoesNotContain("CCTV1_BG", Host.Show());
        Assert.Empty(Debug.errors);
    }

    [Fact]
    public void CheckpointGameOverAndRevival()
    {
        Resume(110, 0, "1");
        Until(() => Story.state == 111);
        // The player uses up the one checkpoint item with the save button of its evidence panel.
        Play.Steps("Slot0 SelectItem;Slot0 SelectItem;saveBtn OnClick");
        Assert.Equal(111, PlayerPrefs.GetInt("TempState"));
        Assert.False(GameManager.instance._inventoryManager.FindItem(1));
        Read("6201");
        // Later on, a game saved on the way to route A's game over (step 292) offers the revival.
        Play.Clear();
        Host.Key(KeyCode.Escape);
        Play.Tap("ExitYes", "OnClick");
        Until(() => Application.loadedLevelName == "Title");
        PlayerPrefs.SetInt("State", 291);
        PlayerPrefs.SetString("Quest", "0");
        Play.Tap("Continue", "TitleButtonClick");
        Read("601");
        Read("6202");
        Until(() => Shown("SystemMessage/Label: system_6203"));
        Assert.Equal(111, Story.state);
        Assert.Equal("guide_17", UIManager.instance.quest.key);
        Assert.False(PlayerPrefs.HasKey("TempState"));
        Assert.Empty(Debug.errors);
    }

    [Fact]
    public void GameOverWithoutCheckpointEndsTheGame()
    {
        Resume(292);
        Until(() => Shown("sprite UI Root/GameOver: GameOver_A"));
        Until(() => Application.loadedLevelName == "Title");
        Assert.False(PlayerPrefs.HasKey("State"));
    }

    [Fact]
    public void SavesAndTheCheckpointRefusal()
    {
        Resume(1, 0, "1");
        // Each dialog saves the step it starts at.
        Talk();
        Read("0");
        Until(() => Story.state == 3);
        Assert.Equal(3, PlayerPrefs.GetInt("State"));
        // Below step 99 a checkpoint is refused with message 50 and no item is used.
        Play.Steps("Slot0 SelectItem;Slot0 SelectItem;saveBtn OnClick");
        Assert.False(PlayerPrefs.HasKey("TempState"));
        Until(() => Shown("SystemMessage/Label: system_50"));
        // A room move saves the position.
        Play.Steps("6;Lab ClickObj");
        Assert.Equal(5, PlayerPrefs.GetInt("Position"));
    }

    [Fact]
    public void ReturningPlayerMaySkipTheTutorial()
    {
        Play.Start();
        PlayerPrefs.SetInt("AClearCount", 1);
        Host.Wait(10);
        Play.Tap("New", "TitleButtonClick");
        Until(() => Shown("panel UI Root/GameManager/skip"));
        Assert.Contains("panel UI Root/GameManager/NewPanel", Host.Show());
        Assert.Equal("Room6/0000 lies under UI Root/GameManager/NewPanel", Host.Send("Room6/0000", "OnClick", null));
        Assert.Equal(-1, Story.state);
        // Declined, the tutorial starts and the skip offer stays; a message over it takes the tap.
        Play.Tap("SkipNoBtn", "OnClick");
        Until(() => Shown("GuideMessage/Label: guide_100"));
        Assert.DoesNotContain("GameManager/NewPanel", Host.Show());
        Assert.Equal("skip lies under UI Root/GuideMessage", Host.Send("skip", "OnClick", null));
        Assert.Equal("Chapter1_Tutorial", PlayerPrefs.GetString("Word"));
        Read("60");
        Until(() => Story.state == 4);
        Play.Tap("skip", "OnClick");
        Until(() => Shown("GuideMessage/Label: guide_17"));
        Assert.Equal(110, Story.state);
        Assert.Equal("guide_17", PlayerPrefs.GetString("Quest"));
        Assert.Equal(7, PlayerPrefs.GetInt("Position"));
        Assert.DoesNotContain("UI Root/GameManager/skip", Host.Show());
        Assert.Empty(Debug.errors);
    }
}
