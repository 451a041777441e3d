/*
 * Resume is the shared start for these tests and MiniGameTests: it restarts the game, writes a
 * save with a story state, the Word prefix and any extra keys from the callback, and then
 * continues from the title. Until advances frames until a condition holds or game time runs out,
 * and Hold keeps a key pressed only for that long. Each game has an opener that resumes at its
 * step and closes its instructions. The tests then play by clicks, keys or typed touches and read
 * PlayerPrefs clear flags and Chapter1Control's state.
 */
using System;
using UnityEngine;
using Xunit;

// The minigames on the clock, touch and collisions, played through the example's game scene.
public class TimedMiniGameTests
{
    // Continues a save at the given story step (prefix "Chapter1_") and the keys save sets.
    internal static void Resume(int step, Action save = null)
    {
        Play.Start();
        // The save is written after Start and before the ten-second wait and Continue, so the
        // title continues from this state.
        PlayerPrefs.SetInt("State", step);
        PlayerPrefs.SetString("Word", "Chapter1_");
        // save runs after State and Word are set, so it can add keys or overwrite those two.
        if (save != null) save();
        Host.Wait(10);
        Play.Tap("Continue", "TitleButtonClick");
        Host.Wait(4);
    }

    static void Click(float x, float y) { Host.Click(x, y); }

    static bool Until(Func<bool> done, float seconds)
    {
        // The condition is checked before each frame and once more when time is up, so a condition
        // met on the last frame still counts; with zero seconds it is checked only once.
        for (float end = Time.time + seconds; Time.time < end; Engine.Frame()) if (done()) return true;
        return done();
    }

    static void Hold(KeyCode key, Func<bool> done)
    {
        Input.PressKey(key);
        // Hold gives up after 3 s but always releases the key, so no key stays pressed into the
        // next step.
        Until(done, 3);
        Input.ReleaseKey(key);
    }

    static T Game<T>(string name) { return Host.Find(name).GetComponent<T>(); }

    static void CloseMessage()
    {
        // Two TouchBG taps 0.2 s apart get past the system message, and the waits around them give
        // it time to show and to go.
        Host.Wait(1);
        Play.Tap("SystemMessage", "TouchBG");
        Host.Wait(0.2f);
        Play.Tap("SystemMessage", "TouchBG");
        Host.Wait(1.5f);
    }

    static void Guitar()
    {
        Resume(111);
        Play.Steps("My_Room ClickObj;Room0/4601 OnClick");
    }

    [Fact]
    public void GuitarClearsWhenEveryNoteIsTappedOnItsLane()
    {
        Guitar();
        Host.Wait(7);
        foreach (int lane in Game<MiniGameGuitar>("Guitar").nodes)
        {
            // Lanes count from 1 and sit 150 pixels apart from x 135: lane 1 is clicked at 135 and
            // lane 3 at 435.
            Click(135 + 150 * (lane - 1), 220);
            Host.Wait(0.97f);
        }
        Host.Wait(45);
        Assert.Equal(1, PlayerPrefs.GetInt("ClearMiniGameGuitar"));
        Assert.Contains("label UI Root/SystemMessage/Label: system_4602", Host.Show());
    }

    [Fact]
    public void GuitarFailsOnAWrongLaneOrAMissedNote()
    {
        Guitar();
        Host.Wait(7);
        // x 285 clicks lane 2, used here as a wrong lane for the first note, and the game closes
        // at once.
        Click(285, 220);
        Assert.False(Host.Find("Guitar").activeSelf);
        Host.Wait(3);
        Assert.Contains("label UI Root/SystemMessage/Label: system_4601", Host.Show());

        Play.Clear();
        // Reopened and left untouched, the game is up 7.5 s later and closed a second after that,
        // with the clear flag still 0.
        Play.Tap("Room0/4601", "OnClick");
        Host.Wait(7.5f);
        Assert.True(Host.Find("Guitar").activeSelf);
        Host.Wait(1);
        Assert.False(Host.Find("Guitar").activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("ClearMiniGameGuitar"));
    }

    static MiniGamePuzzle Puzzle(Action save = null)
    {
        // A fixed seed set before Resume gives the same starting board on every run.
        UnityEngine.Random.InitState(8);
        Resume(2101, save);
        Play.Tap("Puzzle/information/CloseBtn", "OnClick");
        return Game<MiniGamePuzzle>("Puzzle");
    }

    [Fact]
    public void PuzzleClearsOnlyWithEveryPieceUprightInItsPlace()
    {
        MiniGamePuzzle puzzle = Puzzle(() => PlayerPrefs.SetString("Item", "1010"));
        for (int i = 0; i < 16; i++)
        {
            // The first pass only turns pieces upright: each tilted piece is selected, turned
            // right until its z angle is 0 and deselected. With pieces still out of place, nothing
            // clears.
            if (puzzle.pieces[i].transform.localEulerAngles.z == 0) continue;
            Play.Tap("Piece" + i, "SelectItem");
            while (puzzle.pieces[i].transform.localEulerAngles.z != 0) Play.Tap("TurnRight", "OnClick");
            Play.Tap("Piece" + i, "SelectItem");
        }
        Host.Wait(2);
        Assert.Equal(0, PlayerPrefs.GetInt("ClearMiniGamePuzzle"));
        for (int i = 0; i < 16; i++)
        {
            // The second pass swaps by name: slot i should hold MiniGamePuzzle(i + 1), so for i 0
            // the piece named MiniGamePuzzle1 is found at j and swapped into slot 0.
            int j = Array.FindIndex(puzzle.pieces, p => p.name == "MiniGamePuzzle" + (i + 1));
            if (j == i) continue;
            Play.Tap("Piece" + i, "SelectItem");
            Play.Tap("Piece" + j, "SelectItem");
        }
        // A tile swapped with itself in the clear's delay clears it no second time: the note is changed once.
        Play.Tap("Piece0", "SelectItem");
        Play.Tap("Piece0", "SelectItem");
        Host.Wait(2);
        Assert.Equal(1, PlayerPrefs.GetInt("ClearMiniGamePuzzle"));
        Assert.True(GameManager.instance._inventoryManager.FindItem(1011));
        Assert.Equal(2103, Chapter1Control.instance.state);
    }

    [Fact]
    public void PuzzleTimeOutGoesToStep2149()
    {
        Puzzle();
        // With 90 s left the hint button shows its popup, which a tap closes.
        Host.Wait(91);
        Play.Tap("hintBtn", "OnClick");
        Assert.Equal(1f, Game<UISprite>("hintPopup").alpha);
        Play.Tap("hintPopup", "OnClick");
        // The puzzle is still up at 179 s and closed by 183 s, with the story moved to 2150.
        Host.Wait(88);
        Assert.True(Host.Find("Puzzle").activeSelf);
        Host.Wait(4);
        Assert.False(Host.Find("Puzzle").activeSelf);
        Assert.Equal(2150, Chapter1Control.instance.state);
    }

    static void Receive()
    {
        Resume(2301);
        // The instructions lie over the game: J takes no word before they are closed.
        Assert.Equal("TalkJ lies under UI Root/Receive/information", Host.Send("TalkJ", "Talk", null));
        Play.Tap("Receive/information/CloseBtn", "OnClick");
    }

    /// <summary>The receive game's answers in order, each told to J.</summary>
    internal static void AnswerJ()
    {
        // The answers must be told to J in the order 0, 3, 1, 4, each chosen and then told, with a
        // second between them.
        foreach (int answer in new[] { 0, 3, 1, 4 })
        {
            Play.Tap("Answer" + answer, "ClickBtn");
            Play.Tap("TalkJ", "Talk");
            Host.Wait(1);
        }
        Host.Wait(2);
    }

    [Fact]
    public void ReceiveClearsWithTheAnswersInOrder()
    {
        Receive();
        // The popup opens from its button and closes on a tap, before any answer is given.
        Play.Tap("PopupBtn", "OnClick");
        Assert.Equal(1f, Game<UISprite>("Receive/popup").alpha);
        Play.Tap("Receive/popup", "OnClick");
        AnswerJ();
        Assert.Equal(4, PlayerPrefs.GetInt("AfterJDialog"));
        Assert.Equal(2302, Chapter1Control.instance.state);
    }

    [Fact]
    public void ReceiveFailsOnAWrongAnswerOrTheTimeOut()
    {
        Receive();
        // These four answer taps, with nothing told to J, move the story to 2270 within a second.
        Play.Tap("Answer0", "ClickBtn");
        Play.Tap("Answer0", "ClickBtn");
        Play.Tap("Answer1", "ClickBtn");
        Play.Tap("Answer1", "ClickBtn");
        Host.Wait(1);
        Assert.Equal(2270, Chapter1Control.instance.state);

        Receive();
        // The receive clock ends between 59 s and 61 s: the state is still 2301 at 59 and 2260 by
        // 61.
        Host.Wait(59);
        Assert.Equal(2301, Chapter1Control.instance.state);
        Host.Wait(2);
        Assert.Equal(2260, Chapter1Control.instance.state);
    }

    static MiniGameTiming Timing()
    {
        // Step 216 shows a message before the game; after it and the instructions are closed, the
        // state is 219.
        Resume(216);
        Host.Wait(5);
        CloseMessage();
        Play.Tap("Timing/information/CloseBtn", "OnClick");
        Assert.Equal(219, Chapter1Control.instance.state);
        return Game<MiniGameTiming>("Timing");
    }

    [Fact]
    public void TimingClearsWhenEveryBlockIsHitUnderItsCursor()
    {
        MiniGameTiming timing = Timing();
        for (int part = 0; part < 5; part++)
        {
            Play.Tap("Part" + part, "ClickObj");
            for (int round = 0; round < 2; round++)
            {
                // Each of the two hits per part waits up to 3 s for isIn and for ReturnDamage,
                // then clicks at 360, 640.
                Assert.True(Until(() => timing.isIn && timing.hpObj.ReturnDamage(), 3));
                Click(360, 640);
                Host.Wait(1.2f);
            }
        }
        Assert.Equal(1, PlayerPrefs.GetInt("ClearMiniGameTiming"));
        Assert.Equal(220, Chapter1Control.instance.state);
    }

    [Fact]
    public void TimingFailsWhenTheClockRunsOut()
    {
        MiniGameTiming timing = Timing();
        Play.Tap("Part0", "ClickObj");
        Click(360, 640);
        // The miss took 3 s of the 70.
        Host.Wait(66.5f);
        Assert.Equal(219, Chapter1Control.instance.state);
        // The state is still 219 at 66.5 s and 290 at 68.1 s, which brackets the 67 s left after
        // the miss.
        Host.Wait(1.6f);
        Assert.Equal(290, Chapter1Control.instance.state);
        Assert.Equal(0, PlayerPrefs.GetInt("ClearMiniGameTiming"));
    }

    static MiniGameBullet Bullet()
    {
        Resume(418);
        Play.Tap("Bullet/information/CloseBtn", "OnClick");
        return Game<MiniGameBullet>("Bullet");
    }

    [Fact]
    public void BulletClearsWhenTheFiveSwitchesArePressed()
    {
        MiniGameBullet bullet = Bullet();
        // Even-numbered switches take the right arrow and odd ones the left; each Hold ends once
        // ReturnLevel passes the loop index, at 1 after the first switch and 5 after the fifth.
        for (int i = 0; i < 5; i++)
            Hold(i % 2 == 0 ? KeyCode.RightArrow : KeyCode.LeftArrow, () => bullet.ReturnLevel() > i);
        Host.Wait(1);
        Assert.Equal(1, PlayerPrefs.GetInt("ClearMiniGameBullet"));
        Assert.Equal(419, Chapter1Control.instance.state);
        Assert.Empty(Debug.errors);
    }

    [Fact]
    public void BulletPlayerSteersByATypedTouch()
    {
        MiniGameBullet bullet = Bullet();
        float x = bullet.player.transform.localPosition.x;
        // The typed touch starts at 360, 640, then moves five times, each 10 pixels further right,
        // and the player must end further right than it began.
        Host.Command("touch Began 360 640 0 0");
        for (int i = 1; i <= 5; i++) Host.Command("touch Moved " + (360 + 10 * i) + " 640 10 0");
        Assert.True(bullet.player.transform.localPosition.x > x);
    }

    [Fact]
    public void BulletFailsOnTheSecondHitOrTheTimeOut()
    {
        MiniGameBullet bullet = Bullet();
        // Once steered past x -10 the player is left there, and the second hit must end the game
        // at 490 in under 30 s.
        Hold(KeyCode.RightArrow, () => bullet.player.transform.localPosition.x > -10);
        float start = Time.time;
        Assert.True(Until(() => Chapter1Control.instance.state == 490, 35));
        Assert.True(Time.time - start < 30);

        bullet = Bullet();
        // Left alone, the game is still at 418 at 34.8 s and at 490 by 35.2 s.
        Host.Wait(34.8f);
        Assert.Equal(418, Chapter1Control.instance.state);
        Host.Wait(0.4f);
        Assert.Equal(490, Chapter1Control.instance.state);
        Assert.Equal(0, PlayerPrefs.GetInt("ClearMiniGameBullet"));
    }

    static void Breathe()
    {
        // The same fixed seed as Puzzle; three system messages come before the instructions.
        UnityEngine.Random.InitState(8);
        Resume(2201);
        CloseMessage();
        CloseMessage();
        CloseMessage();
        Play.Tap("Breathe/information/CloseBtn", "OnClick");
    }

    [Fact]
    public void BreatheClearsWhenEveryWaveIsBreathedIn()
    {
        Breathe();
        // 310 clicks 0.1 s apart keep breathing through the whole game, about 31 s.
        for (int i = 0; i < 31 * 10; i++)
        {
            Click(360, 640);
            Host.Wait(0.1f);
        }
        Host.Wait(2);
        Assert.Equal(1, PlayerPrefs.GetInt("ClearMiniGameBreathe"));
        Assert.Empty(Debug.errors);
        Assert.Equal(2206, Chapter1Control.instance.state);
    }

    [Fact]
    public void BreatheMissedOnlyInTheClearsDelayStillClears()
    {
        // Breathed for 17.5 s, then left: the heartbeat passes its limit on a miss after the 30 s.
        Breathe();
        for (float end = Time.time + 17.5f; Time.time < end; Host.Wait(0.1f)) Click(360, 640);
        Host.Wait(16);
        Assert.Equal(1, PlayerPrefs.GetInt("ClearMiniGameBreathe"));
        Assert.Equal(2206, Chapter1Control.instance.state);
    }

    [Fact]
    public void BreatheFailsWhenTheWavesAreMissed()
    {
        Breathe();
        Host.Wait(30);
        Assert.Equal(Chapter1State.NEW_WORLD_2249 + 1, Chapter1Control.instance.state);
        Assert.Equal(0, PlayerPrefs.GetInt("ClearMiniGameBreathe"));
    }
}
