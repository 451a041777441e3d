/*
 * Drives chapter one as a numbered script. StartProcess adds one to state and starts the coroutine
 * named by the PlayerPrefs "Word" prefix plus that number, so "Chapter1_" with state 100 runs
 * Chapter1_100. A step either advances by itself or shows a message, dialog or minigame and then
 * waits for a later NextProcess call; some steps rewrite state so that the next advance jumps, as
 * state = 499 leads to step 500. Chapter1Start begins or resumes the chain, Skip jumps past the
 * tutorial, and SaveState with LoadState let a detour return. Update runs a playtime timer and two
 * repeating timers whose room flags are read through the Return getters.
 */
using System.Text;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

/// <summary>
/// Scene controller for the chapter. Awake registers it as the static instance, and the step
/// coroutines below are found by name at run time through StartCoroutine(string), so a step exists
/// only if a method with the exact name prefix-plus-number is declared here.
/// </summary>
public class Chapter1Control : MonoBehaviour
{
    /// <summary>
    /// Backing field of the instance property, written by Awake; if more than one of these
    /// components wakes, the last one to run Awake is the one returned.
    /// </summary>
    static Chapter1Control _instance;
    /// <summary>
    /// Guide overlays that steps switch on and off by index (0, 1, 2, 3, 5, 6 and 8 are used); Skip
    /// and Chapter1_50 switch every entry off, so each slot must hold an assigned object.
    /// </summary>
    public GameObject[] tutorials;
    public TweenAlpha[] ta;
    /// <summary>
    /// Shared full-screen fade tween. Every fade sets from and to, calls ResetToBeginning and then
    /// enables it: 0 to 1 darkens the screen, 1 to 0 reveals it, and 0.5 to 1 darkens from
    /// half-dark in the game-over steps.
    /// </summary>
    public TweenAlpha black;
    public Chapter1GuideArrowTutorial _Chapter1GuideArrowTutorial;
    public MiniGameTiming miniGameTiming;
    public MiniGameRotateB miniGameRotateB;
    public MiniGameFind miniGameFind;
    /// <summary>
    /// Number of the step that last ran. It starts at -1 so that the first StartProcess runs step
    /// 0; it is public, so other components can set it before calling NextProcess to choose the
    /// next step.
    /// </summary>
    public int state = -1;
    /// <summary>
    /// Step number kept by SaveState and put back by LoadState; it holds one value, so a second
    /// SaveState before LoadState overwrites the first.
    /// </summary>
    int prevState;

    public UIPanel NewPanel;
    public GameObject inventorySpot;
    public GameObject mainComputerSpot;
    public GameObject evidenceSpot;
    public UIPanel[] miniGameList;
    public TweenPosition CameraTween;
    /// <summary>
    /// Name of the coroutine most recently started by StartProcess, such as "Chapter1_Tutorial3".
    /// </summary>
    string str;
    public TweenAlpha GameOverTA;
    public TweenAlpha GameOverBG;
    public UILabel GameOverLabel;
    public MainComputerInControlRoom script;
    public TweenAlpha redAlert;

    public AProfile aProfile;
    public BProfile bProfile;
    public CProfile cProfile;

    public UIPanel BRoomTimer;
    public UIPanel skip;
    public UILabel testLabel;
    /// <summary>
    /// Set only by Skip, to record that the tutorial was jumped over in this session.
    /// </summary>
    public bool isSkipped;
    /// <summary>
    /// Static access to the controller; several steps go through instance.black instead of black
    /// directly.
    /// </summary>
    public static Chapter1Control instance
    {
        get { return _instance; }
        set { _instance = value; }
    }

    /// <summary>
    /// Guide objects for the tutorial: entry 0 is shown by Chapter1_Tutorial4 and entry 1 by
    /// Chapter1_Tutorial6, and entry 1 is hidden again once Chapter1_Tutorial7 sees the tutorial
    /// flag.
    /// </summary>
    public GameObject[] DRoomTutorial;
    public float aTime; // Hidden Event A
    public float bTime; // Hidden Event B
    /// <summary>
    /// While true, Update advances aTime and, when "HiddenBRoute" is 0, bTime. It is set on resume
    /// for steps above 1500, cleared by the hidden minigame steps while they run, and set again
    /// when they finish or through StartHiddenFlag.
    /// </summary>
    bool isHiddenChapterStart;
    bool isHiddenChapterPause;
    /// <summary>
    /// isCheckTime turns on the playtime counter in Update; isTenMin makes sure the ten-minute
    /// event is sent only once.
    /// </summary>
    bool isCheckTime;
    bool isTenMin;
    /// <summary>
    /// Seconds counted since Chapter1_100 turned on the playtime check; it is zeroed only in Awake.
    /// </summary>
    float checkTime;

    /// <summary>
    /// Room-entry flags written each frame by Update from aTime and bTime while the hidden timers
    /// run; other code reads them only through the Return getters, and the PreEntry flags rise a
    /// few seconds before a room closes.
    /// </summary>
    bool isARoomNoEntry;
    bool isBRoomNoEntry;
    bool isJRoomNoEntry;
    bool isARoomNoPreEntry;
    bool isJRoomNoPreEntry;
    bool isBRoomNoPreEntry;

    public GameObject DRoomPCCloseBtn;
    public UIPanel DRoomPC;
    public HiddenItem hiddenItemControl;

    /// <summary>
    /// Registers the singleton before any Start or coroutine can use instance, and clears the
    /// playtime counter.
    /// </summary>
    private void Awake()
    {
        _instance = this;
        checkTime = 0.0f;
    }
    /// <summary>
    /// Removes the saved step, items and position. With "State" gone, PlayerPrefs.GetInt returns 0,
    /// so a later Chapter1Start(true) decrements that to -1 and begins at step 0.
    /// </summary>
    public void Reset()
    {
        PlayerPrefs.DeleteKey("State");
        PlayerPrefs.DeleteKey("Item");
        PlayerPrefs.DeleteKey("Position");
    }
    /// <summary>
    /// Anchors the pointer object to inventory slot i of the UI and shows it; i must be a valid
    /// index into uiInventory.
    /// </summary>
    public void ShowTutorialImage(int i)
    {
        inventorySpot.GetComponent<UIAnchor>().container = GameManager.instance._inventoryManager.uiInventory[i].gameObject;
        inventorySpot.GetComponent<UIAnchor>().enabled = true;
        inventorySpot.SetActive(true);
    }
    public void HideTutorialImage()
    {
        inventorySpot.SetActive(false);
    }
    /// <summary>
    /// Public way to advance the script by one step; identical to StartProcess.
    /// </summary>
    public void NextProcess()
    {
        StartProcess();
    }

    /// <summary>
    /// Stores the current step number. On resume Chapter1Start subtracts one before StartProcess
    /// adds it back, so the stored step itself runs again.
    /// </summary>
    public void Save()
    {
        PlayerPrefs.SetInt("State", state);
    }

    /// <summary>
    /// Entry point for the chapter. With isLoaded true it resumes from the saved "State" and "Word"
    /// keys. With isLoaded false it starts fresh from the tutorial, or, if any route has been
    /// cleared before, waits on the skip panel without starting a step.
    /// </summary>
    public IEnumerator Chapter1Start(bool isLoaded)
    {
        yield return new WaitForEndOfFrame();
        if (isLoaded)
        {
            // Reads the saved step; with no "State" key this is 0, which resumes at step 0.
            state = PlayerPrefs.GetInt("State");
            // A saved quest string other than "0" puts the quest panel back as it was before the
            // save.
            if (PlayerPrefs.HasKey("Quest"))
            {
                if (PlayerPrefs.GetString("Quest") != "0")
                {
                    UIManager.instance.SetQuestPanel(PlayerPrefs.GetString("Quest"));
                }
            }
            // StartProcess adds one before dispatching, so subtracting one here makes the saved
            // step replay: saved 110 becomes 109, and StartProcess then runs Chapter1_110.
            state = state - 1;

            // Keeps the lowest start at -1, so a saved 0 or a negative value still begins at step
            // 0 rather than at a missing negative step.
            if (state < -1)
            {
                state = -1;
            }

            // Room map stays hidden for resumes of early tutorial steps, since Chapter1_16 is the
            // first step of this chain to show it.
            if (state <= 15)
            {
                UIManager.instance.HideMapPanel();
            }

            // Undoes the CCTV card interaction for resumes up to step 17, because Chapter1_19 is
            // where it is set to 1.
            if (state <= 17)
            {
                PlayerPrefs.SetInt("InteractionCCTVCard", 0);
            }

            // Resumes inside the profile steps (1001 to 1099 after the decrement) need the profile
            // panel that Chapter1_1003 opened; resumes above 1500 restart the hidden-chapter
            // timers in Update instead.
            if (state > 1000 && state < 1100)
            {
                UIManager.instance.ShowProfilePanel();
            }
            else if (state > 1500)
            {
                isHiddenChapterStart = true;
            }

            // Resuming anywhere in the timing-minigame stretch restarts it from one place: a saved
            // 216 to 220 becomes 215 to 219 here, is forced to 215, and StartProcess runs
            // Chapter1_216, which locks the rooms again; the minigame panel is shown at full alpha
            // first.
            if (state == 215 || state == 216 || state == 217 || state == 218 || state == 219)
            {
                state = 215;
                miniGameTiming.gameObject.SetActive(true);
                miniGameTiming.gameObject.GetComponent<UIPanel>().alpha = 1.0f;
            }

            // A pending "Timer" flag of 1 is removed and reported once as system message "6203".
            if (PlayerPrefs.HasKey("Timer"))
            {
                if (PlayerPrefs.GetInt("Timer") == 1)
                {
                    PlayerPrefs.DeleteKey("Timer");
                    GameManager.instance._systemMessageManager.Init("6203");
                }
            }

            // Players who have cleared any route get the skip button back, but only while the
            // resumed step is below 80, which covers the tutorial part of the chain.
            if (PlayerPrefs.GetInt("AClearCount") > 0 || PlayerPrefs.GetInt("BClearCount") > 0 || PlayerPrefs.GetInt("CClearCount") > 0)
            {
                if (state < 80)
                {
                    skip.alpha = 1.0f;
                }
            }

            // Restores the saved phase of both hidden timers so the room open and close cycle
            // continues where it stopped.
            if (state > 1500)
            {
                aTime = PlayerPrefs.GetFloat("ATime");
                bTime = PlayerPrefs.GetFloat("BTime");
            }

            // Fades in from black, waits for the fade to finish and then starts the resumed step.
            black.from = 1f;
            black.to = 0f;
            black.ResetToBeginning();
            black.enabled = true;
            yield return new WaitForSeconds(1f);
            StartProcess();
        }
        else
        {
            // A fresh start still reloads saved items if the "Item" key exists, before the
            // tutorial begins.
            if (PlayerPrefs.HasKey("Item"))
            {
                GameManager.instance._inventoryManager.Load();
                GameManager.instance._inventoryManager.SetSaveItemCount();
            }
            // Fresh starts run the tutorial chain; Chapter1_Tutorial7 switches the prefix to
            // "Chapter1_" when it ends.
            PlayerPrefs.SetString("Word", "Chapter1_Tutorial");
            UIManager.instance.HideMapPanel();
            // After any earlier clear, the new-game panel and skip button are shown and this
            // routine ends without starting a step; play goes on only once Skip or SkipClose is
            // called.
            if (PlayerPrefs.GetInt("AClearCount") > 0 || PlayerPrefs.GetInt("BClearCount") > 0 || PlayerPrefs.GetInt("CClearCount") > 0)
            {
                NewPanel.alpha = 1.0f;
                skip.alpha = 1.0f;
            }
            else
            {
                black.from = 1f;
                black.to = 0f;
                black.ResetToBeginning();
                black.enabled = true;
                yield return new WaitForSeconds(1f);
                StartProcess();
            }
        }
    }
    /// <summary>
    /// Core of the script: advances state by one and starts the coroutine whose name is the current
    /// "Word" prefix joined to the new number. With "Chapter1_Tutorial" and state 2 this starts
    /// Chapter1_Tutorial3. Numbers without a method, such as 40, are skipped over by steps that set
    /// state directly.
    /// </summary>
    void StartProcess()
    {
        state = state + 1;
        str = PlayerPrefs.GetString("Word") + state;
        StartCoroutine(str);
    }

    /// <summary>
    /// Records the current step so that LoadState can come back to it after a detour such as
    /// Chapter1_250 and Chapter1_251.
    /// </summary>
    public void SaveState()
    {
        prevState = state;
    }

    /// <summary>
    /// Puts back the step recorded by SaveState; the next advance then runs the step after it.
    /// </summary>
    public void LoadState()
    {
        state = prevState;
    }
    /// <summary>
    /// Leaves the new-game panel and resumes through Chapter1Start(true), which reads the step from
    /// "State" again and keeps the "Word" prefix that the fresh start set.
    /// </summary>
    public void SkipClose()
    {
        NewPanel.alpha = 0.0f;
        state = state - 1;
        StartCoroutine(Chapter1Start(true));
    }

    /// <summary>
    /// Jumps over the tutorial. It does nothing while the camera is locked or input is locked, so a
    /// skip cannot cut into a running message or move.
    /// </summary>
    public void Skip()
    {
        if (GameManager.instance.ReturnCameraLock())
        {
            return;
        }

        if (GameManager.instance._informationManager.isLock)
        {
            return;
        }
        // Switches to the main chain and stops every running step coroutine, so no tutorial step
        // can advance once the jump begins.
        PlayerPrefs.SetString("Word", "Chapter1_");
        NewPanel.alpha = 0.0f;
        StopAllCoroutines();
        skip.alpha = 0.0f;
        isSkipped = true;
        // Chooses the next free inventory slot: 0 when slot 2 is empty (-1), otherwise 1, and 1
        // whenever slot 0 holds item 1. For example, item 1 in slot 0 with slot 2 empty ends at 1.
        if (GameManager.instance._inventoryManager.Inventory[2] == -1)
        {
            GameManager.instance._inventoryManager.emptyPointer = 0;
        }
        else
        {
            GameManager.instance._inventoryManager.emptyPointer = 1;
        }

        if (GameManager.instance._inventoryManager.Inventory[0] == 1)
        {
            GameManager.instance._inventoryManager.emptyPointer = 1;
        }

        // Removes item 1300 and the listed information entries, the same cleanup that Chapter1_36
        // and Chapter1_100 do when the tutorial is played through.
        GameManager.instance._inventoryManager.DeleteItemIndex(1300);
        GameManager.instance._informationManager.UnactiveInformation("2106");
        GameManager.instance._informationManager.UnactiveInformation("4203");
        GameManager.instance._informationManager.UnactiveInformation("4000");
        GameManager.instance._informationManager.UnactiveInformation("4001");
        GameManager.instance._informationManager.UnactiveInformation("4002");
        // Marks the CCTV card as used so that later steps treat it as done.
        PlayerPrefs.SetInt("JCCTVCard", 1);
        GAv3Control.instance.ThrowData("Tutorial Skip");
        for (int i = 0; i < tutorials.Length; i++)
        {
            tutorials[i].SetActive(false);
        }

        // Starts Chapter1_50 by name without touching state; that step sets state itself.
        StartCoroutine("Chapter1_50");

        UIManager.instance.ShowMapPanel();
    }

    /// <summary>
    /// Tutorial steps 0 to 3 each lock input and show one guide or system message, then wait for a
    /// NextProcess call to move on.
    /// </summary>
    IEnumerator Chapter1_Tutorial0()
    {
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._guideMessageManager.Init("100", true);
        yield return 0;
    }
    IEnumerator Chapter1_Tutorial1()
    {
        GameManager.instance._informationManager.ActiveInformation("0000");
        GameManager.instance._informationManager.ActiveInformation("0001");
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._guideMessageManager.Init("101", true);
        yield return 0;
    }
    IEnumerator Chapter1_Tutorial2()
    {
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._systemMessageManager.Init("60", true);
        yield return 0;
    }
    IEnumerator Chapter1_Tutorial3()
    {
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._guideMessageManager.Init("102", true);
        yield return 0;
    }
    /// <summary>
    /// Gives the player control, sets the quest text and shows the first room guide; the chain
    /// waits here for the next advance.
    /// </summary>
    IEnumerator Chapter1_Tutorial4()
    {
        UIManager.instance.SetQuestPanel("guide_102");
        GameManager.instance._informationManager.ActiveInformation("0000");
        GameManager.instance._informationManager.ActiveInformation("0001");
        DRoomTutorial[0].SetActive(true);
        GameManager.instance._informationManager.isLock = false;
        yield return 0;
    }
    /// <summary>
    /// Locks input and hides the quest while message "64" is shown.
    /// </summary>
    IEnumerator Chapter1_Tutorial5()
    {
        GameManager.instance._informationManager.isLock = true;
        UIManager.instance.DeleteQuestPanel();
        GameManager.instance._systemMessageManager.Init("64", true);
        yield return 0;
    }
    /// <summary>
    /// Unlocks input and shows the second room guide.
    /// </summary>
    IEnumerator Chapter1_Tutorial6()
    {
        GameManager.instance._informationManager.isLock = false;
        DRoomTutorial[1].SetActive(true);
        yield return 0;
    }
    /// <summary>
    /// Ends the tutorial when the information manager's tutorialFlag is set: the guide is hidden,
    /// state goes to -1 and the prefix becomes "Chapter1_", so StartProcess runs Chapter1_0.
    /// Otherwise state is set back to 6, so the next advance runs this step again (6 + 1 = 7) and
    /// checks the flag once more.
    /// </summary>
    IEnumerator Chapter1_Tutorial7()
    {
        if (GameManager.instance._informationManager.tutorialFlag)
        {
            DRoomTutorial[1].SetActive(false);
            state = -1;
            PlayerPrefs.SetString("Word", "Chapter1_");
            StartProcess();
        }
        else
        {
            state = 6;
        }
        yield return 0;
    }
    /// <summary>
    /// First step of the main chain, reached from Chapter1_Tutorial7 with state -1.
    /// </summary>
    IEnumerator Chapter1_0()
    {
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._guideMessageManager.Init("0", true);
        yield return 0;
    }

    IEnumerator Chapter1_1()
    {
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._dialogManager.StartDialog(0, false);
        yield return 0;
    }

    IEnumerator Chapter1_2()
    {
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._systemMessageManager.Init("0", true);
        yield return 0;
    }

    IEnumerator Chapter1_3()
    {
        GameManager.instance._dialogManager.StartDialog(1, false);
        yield return 0;
    }

    IEnumerator Chapter1_4()
    {
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._systemMessageManager.Init("1", true);
        yield return 0;
    }

    IEnumerator Chapter1_5()
    {
        GameManager.instance._guideMessageManager.Init("1", true);
        UIManager.instance.SetQuestPanel("guide_1");
        yield return 0;
    }

    /// <summary>
    /// Shows the first guide overlay and opens room 5 as the only place to go.
    /// </summary>
    IEnumerator Chapter1_6()
    {
        tutorials[0].SetActive(true);
        GameManager.instance._mapManager.UnlockRoom(5);
        GameManager.instance._informationManager.isLock = false;
        yield return 0;
    }

    /// <summary>
    /// Clears the quest and the guide overlay from step 6 before the next guide message.
    /// </summary>
    IEnumerator Chapter1_7()
    {
        GameManager.instance._informationManager.isLock = true;
        UIManager.instance.DeleteQuestPanel();
        tutorials[0].SetActive(false);
        GameManager.instance._guideMessageManager.Init("2", true);
        yield return 0;
    }

    IEnumerator Chapter1_8()
    {
        GameManager.instance._dialogManager.StartDialog(2, false);
        yield return 0;
    }

    /// <summary>
    /// Closes rooms 5 and 6 again before the alert sequence of step 10.
    /// </summary>
    IEnumerator Chapter1_9()
    {
        GameManager.instance._mapManager.LockRoom(6);
        GameManager.instance._mapManager.LockRoom(5);
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._guideMessageManager.Init("3", true);
        yield return 0;
    }

    /// <summary>
    /// Shows the red alert for about three seconds with three alarm sounds one second apart, then
    /// hides it and advances by itself to step 11.
    /// </summary>
    IEnumerator Chapter1_10()
    {
        redAlert.gameObject.SetActive(true);
        redAlert.enabled = true;
        EffectSoundManager.instance.PlaySound(EffectSound.Grrr);
        EffectSoundManager.instance.PlaySound(EffectSound.redAlert);
        yield return new WaitForSeconds(1f);
        EffectSoundManager.instance.PlaySound(EffectSound.redAlert);
        yield return new WaitForSeconds(1f);
        EffectSoundManager.instance.PlaySound(EffectSound.redAlert);
        yield return new WaitForSeconds(1f);
        redAlert.enabled = false;
        redAlert.gameObject.SetActive(false);
        StartProcess();
    }


    IEnumerator Chapter1_11()
    {
        GameManager.instance._dialogManager.StartDialog(3, false);
        yield return 0;
    }

    /// <summary>
    /// Locks input while guide message "4" plays and sets the matching quest text.
    /// </summary>
    IEnumerator Chapter1_12()
    {
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._guideMessageManager.Init("4", true);
        UIManager.instance.SetQuestPanel("guide_4");
        yield return 0;
    }

    /// <summary>
    /// Shows guide overlay 1 and gives control back; step 14 removes both.
    /// </summary>
    IEnumerator Chapter1_13()
    {
        tutorials[1].SetActive(true);
        GameManager.instance._informationManager.isLock = false;
        yield return 0;
    }

    /// <summary>
    /// Cleans up and stops without advancing; the next NextProcess runs step 15.
    /// </summary>
    IEnumerator Chapter1_14()
    {
        UIManager.instance.DeleteQuestPanel();
        tutorials[1].SetActive(false);
        yield return 0;
    }

    IEnumerator Chapter1_15()
    {
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._dialogManager.StartDialog(4, false);
        yield return 0;
    }

    /// <summary>
    /// Shows the map for the first time, with guide overlay 2, and opens rooms 5 and 6; a resume at
    /// or below 15 keeps the map hidden until this step runs.
    /// </summary>
    IEnumerator Chapter1_16()
    {
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._guideMessageManager.Init("5", true);
        UIManager.instance.SetQuestPanel("guide_5");
        UIManager.instance.ShowMapPanel();
        tutorials[2].SetActive(true);
        GameManager.instance._mapManager.UnlockRoom(6);
        GameManager.instance._mapManager.UnlockRoom(5);
        yield return 0;
    }

    IEnumerator Chapter1_17()
    {
        GameManager.instance._informationManager.isLock = false;
        GameManager.instance._mapManager.UnlockRoom(6);
        yield return 0;
    }

    /// <summary>
    /// Hides overlays 2 and 3, waits one frame and then moves on to step 19 by itself.
    /// </summary>
    IEnumerator Chapter1_18()
    {

        tutorials[2].SetActive(false);
        Chapter1Control.instance.tutorials[3].SetActive(false);
        GameManager.instance._informationManager.isLock = false;
        yield return 0;
        NextProcess();
    }

    /// <summary>
    /// Marks the CCTV card interaction as done; a resume at or below step 17 resets it to 0. Input
    /// ends locked for guide message "7".
    /// </summary>
    IEnumerator Chapter1_19()
    {
        GameManager.instance._informationManager.isLock = false;
        PlayerPrefs.SetInt("InteractionCCTVCard", 1);
        GameManager.instance._informationManager.isLock = true;
        UIManager.instance.DeleteQuestPanel();
        tutorials[2].SetActive(false);
        GameManager.instance._guideMessageManager.Init("7", true);
        UIManager.instance.SetQuestPanel("guide_7");
        yield return 0;
    }

    IEnumerator Chapter1_20()
    {
        GameManager.instance._mapManager.UnlockRoom(5);
        GameManager.instance._mapManager.UnlockRoom(6);
        GameManager.instance._informationManager.isLock = false;
        yield return 0;
    }

    IEnumerator Chapter1_21()
    {
        GameManager.instance._informationManager.isLock = true;
        UIManager.instance.DeleteQuestPanel();
        GameManager.instance._dialogManager.StartDialog(5, false);
        yield return 0;
    }
    /// <summary>
    /// Opens room 4 and closes room 5, leaving the route the guide message points to.
    /// </summary>
    IEnumerator Chapter1_22()
    {
        GameManager.instance._mapManager.UnlockRoom(4);
        GameManager.instance._mapManager.LockRoom(5);
        GameManager.instance._guideMessageManager.Init("8", true);
        UIManager.instance.SetQuestPanel("guide_8");
        GameManager.instance._informationManager.isLock = false;
        yield return 0;
    }

    /// <summary>
    /// Empty step that only waits for the next advance.
    /// </summary>
    IEnumerator Chapter1_23()
    {
        yield return 0;
    }

    IEnumerator Chapter1_24()
    {
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._mapManager.LockRoom(6);
        GameManager.instance._guideMessageManager.Init("9", true);
        UIManager.instance.SetQuestPanel("guide_9");
        yield return 0;
    }

    IEnumerator Chapter1_25()
    {
        GameManager.instance._informationManager.isLock = false;
        yield return 0;
    }

    /// <summary>
    /// Saves the game and shows guide overlay 8 when item 1 is held, otherwise overlay 6.
    /// </summary>
    IEnumerator Chapter1_26()
    {
        GlobalMethod.instance.Save();
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._guideMessageManager.Init("10", true);
        UIManager.instance.SetQuestPanel("guide_10");

        if (GameManager.instance._inventoryManager.FindItem(1))
        {
            tutorials[8].SetActive(true);
        }
        else
        {
            tutorials[6].SetActive(true);
        }

        yield return 0;
    }

    IEnumerator Chapter1_27()
    {
        GameManager.instance._informationManager.isLock = false;
        yield return 0;
    }

    IEnumerator Chapter1_28()
    {
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._mapManager.UnlockRoom(6);
        GameManager.instance._mapManager.LockRoom(4);
        GameManager.instance._guideMessageManager.Init("11", true);
        UIManager.instance.SetQuestPanel("guide_11");
        yield return 0;
    }

    IEnumerator Chapter1_29()
    {
        GameManager.instance._informationManager.isLock = false;
        yield return 0;
    }

    IEnumerator Chapter1_30()
    {
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._guideMessageManager.Init("12", true);
        UIManager.instance.SetQuestPanel("guide_12");
        GameManager.instance._mapManager.LockRoom(6);
        yield return 0;
    }

    /// <summary>
    /// Opens the control room and frees input while the console is available.
    /// </summary>
    IEnumerator Chapter1_31()
    {
        // The control room's computer spot opens the console, whose clear moves the story on.
        mainComputerSpot.SetActive(true);
        GameManager.instance._mapManager.UnlockRoom(6);
        GameManager.instance._informationManager.isLock = false;
        yield return 0;
    }

    /// <summary>
    /// Hides the console spot and replaces item 1306 with item 1000 before message "4002a".
    /// </summary>
    IEnumerator Chapter1_32()
    {
        mainComputerSpot.SetActive(false);
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._inventoryManager.ChangeItem(1306, 1000, false);
        GameManager.instance._systemMessageManager.Init("4002a", true);
        yield return 0;
    }

    /// <summary>
    /// Shows overlay 6 when item 1 is held, else overlay 3, locks every room and frees input; the
    /// guide message is shown without the extra true argument used elsewhere.
    /// </summary>
    IEnumerator Chapter1_33()
    {
        if (GameManager.instance._inventoryManager.FindItem(1))
        {
            tutorials[6].SetActive(true);
        }
        else
        {
            tutorials[3].SetActive(true);
        }
        GameManager.instance._mapManager.AllRoomLock();
        GameManager.instance._guideMessageManager.Init("13");
        UIManager.instance.SetQuestPanel("guide_13");
        GameManager.instance._informationManager.isLock = false;
        yield return 0;
    }

    /// <summary>
    /// Hides overlay 3 when slot 2 is empty (-1) and overlay 6 otherwise, together with overlay 5,
    /// then opens rooms 4, 5 and 6 again.
    /// </summary>
    IEnumerator Chapter1_34()
    {
        if (GameManager.instance._inventoryManager.Inventory[2] == -1)
        {
            tutorials[3].SetActive(false);
        }
        else
        {
            tutorials[6].SetActive(false);
        }
        tutorials[5].SetActive(false);

        UIManager.instance.DeleteQuestPanel();
        GameManager.instance._mapManager.UnlockRoom(6);
        GameManager.instance._mapManager.UnlockRoom(4);
        GameManager.instance._mapManager.UnlockRoom(5);
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._guideMessageManager.Init("7", true);
        UIManager.instance.SetQuestPanel("guide_7");
        yield return 0;
    }

    IEnumerator Chapter1_35()
    {
        GameManager.instance._informationManager.isLock = false;
        yield return 0;
    }

    /// <summary>
    /// Takes away item 1300 together with message "16"; Skip removes the same item.
    /// </summary>
    IEnumerator Chapter1_36()
    {
        GameManager.instance._informationManager.isLock = true;
        UIManager.instance.DeleteQuestPanel();
        GameManager.instance._systemMessageManager.Init("16", true);
        GameManager.instance._inventoryManager.DeleteItemIndex(1300);
        yield return 0;
    }

    IEnumerator Chapter1_37()
    {
        GameManager.instance._dialogManager.StartDialog(7, false);
        yield return 0;
    }

    /// <summary>
    /// Last message of the tutorial part, sent to analytics as a completed tutorial.
    /// </summary>
    IEnumerator Chapter1_38()
    {
        GameManager.instance._guideMessageManager.Init("15", true);
        GAv3Control.instance.ThrowData("Tutorial Complete");
        yield return 0;
    }

    /// <summary>
    /// Fades to black, removes item 1000, moves to room 6 and fades back in. Setting state to 99
    /// makes StartProcess run Chapter1_100, jumping over the unused numbers between 40 and 99, and
    /// the skip button is hidden from here on.
    /// </summary>
    IEnumerator Chapter1_39()
    {
        UIManager.instance.DeleteQuestPanel();
        black.from = 0f;
        black.to = 1f;
        black.ResetToBeginning();
        black.enabled = true;
        yield return new WaitForSeconds(1.5f);
        GameManager.instance._inventoryManager.DeleteItemIndex(1000);
        GameManager.instance._mapManager.InstanceMove(6);
        black.from = 1f;
        black.to = 0f;
        black.ResetToBeginning();
        black.enabled = true;
        state = 99;
        skip.alpha = 0.0f;
        StartProcess();
        yield return 0;
    }

    /// <summary>
    /// Target of Skip. Fades to black only if the overlay is not already fully dark (0.5 s), then
    /// always waits another 0.5 s. A player holding item 1 has the saved item string replaced by
    /// "1" before reloading; otherwise the inventory is cleared and reloaded from the existing
    /// "Item" key.
    /// </summary>
    IEnumerator Chapter1_50()
    {
        UIManager.instance.DeleteQuestPanel();
        if (black.GetComponent<UISprite>().alpha < 1.0f)
        {
            black.from = 0f;
            black.to = 1f;
            black.ResetToBeginning();
            black.enabled = true;
            yield return new WaitForSeconds(0.5f);
        }

        yield return new WaitForSeconds(0.5f);
        if (GameManager.instance._inventoryManager.FindItem(1))
        {
            GameManager.instance._inventoryManager.Clear();
            PlayerPrefs.DeleteKey("Item");
            PlayerPrefs.SetString("Item", "1");
            GameManager.instance._inventoryManager.Load();
        }
        else
        {
            GameManager.instance._inventoryManager.Clear();
            GameManager.instance._inventoryManager.Load();
        }

        for (int i = 0; i < tutorials.Length; i++)
        {
            tutorials[i].SetActive(false);
        }


        // Fades in at room 7 with every main room open. Setting state to 109 makes StartProcess
        // run Chapter1_110, so a skipped game goes past the dialog of step 109.
        black.from = 1f;
        black.to = 0f;
        black.ResetToBeginning();
        black.enabled = true;
        GameManager.instance._mapManager.InstanceMove(7);
        GameManager.instance._mapManager.UnlockRoom(6);
        GameManager.instance._mapManager.UnlockRoom(5);
        GameManager.instance._mapManager.UnlockRoom(7);
        GameManager.instance._mapManager.UnlockRoom(1);
        GameManager.instance._mapManager.UnlockRoom(2);
        GameManager.instance._mapManager.UnlockRoom(3);
        GameManager.instance._mapManager.UnlockRoom(4);
        state = 109;
        skip.alpha = 0.0f;
        StartProcess();
        yield return 0;
    }

    /// <summary>
    /// Forwards to step 100. A resume whose saved step is 99 lands here, since it becomes 98 and is
    /// then advanced to 99.
    /// </summary>
    IEnumerator Chapter1_99()
    {
        NextProcess();
        yield return 0;
    }
    /// <summary>
    /// Starts the playtime counter in Update and swaps the information entries so that only "4004"
    /// of this group stays active.
    /// </summary>
    IEnumerator Chapter1_100()
    {
        isCheckTime = true;
        isTenMin = true;

        GameManager.instance._informationManager.UnactiveInformation("2106");
        GameManager.instance._informationManager.UnactiveInformation("4000");
        GameManager.instance._informationManager.UnactiveInformation("4001");
        GameManager.instance._informationManager.UnactiveInformation("4002");
        GameManager.instance._informationManager.ActiveInformation("4004");
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._guideMessageManager.Init("21", true);
        yield return 0;
    }

    /// <summary>
    /// Plays the scream, waits two seconds, moves to room 5 and after another half second shows
    /// message "100".
    /// </summary>
    IEnumerator Chapter1_101()
    {
        // Scream
        EffectSoundManager.instance.PlaySound(EffectSound.Scream);
        yield return new WaitForSeconds(2f);
        GameManager.instance._mapManager.InstanceMove(5);
        yield return new WaitForSeconds(0.5f);
        GameManager.instance._systemMessageManager.Init("100", true);
        yield return 0;
    }

    IEnumerator Chapter1_102()
    {
        GameManager.instance._dialogManager.StartDialog(8, false);
        yield return 0;
    }

    IEnumerator Chapter1_103()
    {
        GameManager.instance._systemMessageManager.Init("101", true);
        yield return 0;
    }

    IEnumerator Chapter1_104()
    {
        GameManager.instance._dialogManager.StartDialog(9, false);
        yield return 0;
    }

    IEnumerator Chapter1_105()
    {
        // Opens rooms 4 to 7 and shows the guide and quest for this part; step 106 then frees
        // input.
        GameManager.instance._mapManager.UnlockRoom(6);
        GameManager.instance._mapManager.UnlockRoom(5);
        GameManager.instance._mapManager.UnlockRoom(4);
        GameManager.instance._mapManager.UnlockRoom(7);
        GameManager.instance._guideMessageManager.Init("16", true);
        UIManager.instance.SetQuestPanel("guide_16");
        yield return 0;
    }

    IEnumerator Chapter1_106()
    {
        GameManager.instance._informationManager.isLock = false;
        yield return 0;
    }

    IEnumerator Chapter1_107()
    {
        UIManager.instance.DeleteQuestPanel();
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._systemMessageManager.Init("103", true);
        yield return 0;
    }
    IEnumerator Chapter1_108()
    {
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._systemMessageManager.Init("104", true);
        yield return 0;
    }

    /// <summary>
    /// Saves, locks input, opens rooms 1 to 4 and starts dialog 10. Skip goes past this step.
    /// </summary>
    IEnumerator Chapter1_109()
    {
        GlobalMethod.instance.Save();
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._mapManager.UnlockRoom(1);
        GameManager.instance._mapManager.UnlockRoom(2);
        GameManager.instance._mapManager.UnlockRoom(3);
        GameManager.instance._mapManager.UnlockRoom(4);
        GameManager.instance._dialogManager.StartDialog(10, false);
        yield return 0;
    }
    /// <summary>
    /// Saves again and shows guide "17" with its quest text; input is locked and then freed in the
    /// same step, so the player keeps control while the guide is up.
    /// </summary>
    IEnumerator Chapter1_110()
    {
        GlobalMethod.instance.Save();
        GameManager.instance._informationManager.isLock = true;

        GameManager.instance._guideMessageManager.Init("17", true);
        UIManager.instance.SetQuestPanel("guide_17");
        GameManager.instance._informationManager.isLock = false;
        yield return 0;
    }

    /// <summary>
    /// Empty step that waits for the next advance.
    /// </summary>
    IEnumerator Chapter1_111()
    {
        yield return 0;
    }
    /// <summary>
    /// Sets state back to 111, so each later advance runs this step again and the chain stays here
    /// until other code sets state.
    /// </summary>
    IEnumerator Chapter1_112()
    {
        state = 111;
        yield return 0;
    }

    /// <summary>
    /// Locks input and moves straight on to step 200.
    /// </summary>
    IEnumerator Chapter1_199()
    {
        GameManager.instance._informationManager.isLock = true;
        StartProcess();
        yield return 0;
    }
    IEnumerator Chapter1_200()
    {
        GameManager.instance._informationManager.isLock = true;
        UIManager.instance.DeleteQuestPanel();
        GameManager.instance._systemMessageManager.Init("4314", true);
        yield return 0;
    }
    /// <summary>
    /// Sets "Chapter2Event", shakes the camera with a 0.6 s tween and plays the earthquake sound,
    /// then stops the tween and puts the camera back at the origin before changing information
    /// entries and showing message "11". Steps 306 and 401 repeat this sequence.
    /// </summary>
    IEnumerator Chapter1_201()
    {

        PlayerPrefs.SetInt("Chapter2Event", 1);
        CameraTween.ResetToBeginning();
        CameraTween.enabled = true;
        EffectSoundManager.instance.PlaySound(EffectSound.Earthquake);
        yield return new WaitForSeconds(0.6f);
        CameraTween.enabled = false;
        CameraTween.gameObject.transform.localPosition = new Vector2(0f, 0f);
        GameManager.instance._informationManager.ActiveInformation("4913");
        GameManager.instance._informationManager.UnactiveInformation("4909");
        GameManager.instance._informationManager.ActiveInformation("4912");
        GameManager.instance._systemMessageManager.Init("11", true);
        yield return 0;
    }
    IEnumerator Chapter1_202()
    {
        GameManager.instance._informationManager.UnactiveInformation("4909");
        GameManager.instance._informationManager.ActiveInformation("4912");
        GameManager.instance._informationManager.ActiveInformation("4913");
        GameManager.instance._systemMessageManager.Init("13", true);
        yield return 0;
    }
    /// <summary>
    /// Starts the map warning, sets quest "system_13" and gives control back; the same entry
    /// changes as step 202 are applied again.
    /// </summary>
    IEnumerator Chapter1_203()
    {
        GameManager.instance._informationManager.UnactiveInformation("4909");
        GameManager.instance._informationManager.ActiveInformation("4912");
        GameManager.instance._informationManager.ActiveInformation("4913");
        GameManager.instance._mapManager.StartWarning();
        UIManager.instance.SetQuestPanel("system_13");
        GameManager.instance._informationManager.isLock = false;
        yield return 0;
    }

    /// <summary>
    /// Lock, warning off, message, room 9 open, then input is freed in the same step.
    /// </summary>
    IEnumerator Chapter1_204()
    {
        GameManager.instance._informationManager.isLock = true;
        UIManager.instance.DeleteQuestPanel();
        GameManager.instance._mapManager.Warning.SetActive(false);
        GameManager.instance._systemMessageManager.Init("105");
        GameManager.instance._mapManager.UnlockRoom(9);
        GameManager.instance._informationManager.isLock = false;
        yield return 0;
    }

    IEnumerator Chapter1_205()
    {
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._systemMessageManager.Init("18", true);
        yield return 0;
    }
    IEnumerator Chapter1_206()
    {
        GameManager.instance._systemMessageManager.Init("19", true);
        yield return 0;
    }
    /// <summary>
    /// Darkens over one second, then resets the tween to run from dark to clear but enables it only
    /// one second later; after a third second guide "23" is shown. Steps 311 and 408 use the same
    /// timing.
    /// </summary>
    IEnumerator Chapter1_207()
    {
        black.from = 0f;
        black.to = 1f;
        black.ResetToBeginning();
        black.enabled = true;
        yield return new WaitForSeconds(1f);
        black.from = 1f;
        black.to = 0f;
        black.ResetToBeginning();
        yield return new WaitForSeconds(1f);
        black.enabled = true;
        yield return new WaitForSeconds(1f);
        GameManager.instance._guideMessageManager.Init("23", true);
        yield return 0;
    }

    IEnumerator Chapter1_208()
    {
        GameManager.instance._systemMessageManager.Init("26", true);
        yield return 0;
    }
    IEnumerator Chapter1_209()
    {
        GameManager.instance._dialogManager.StartDialog(11, false);
        yield return 0;
    }

    /// <summary>
    /// Sends the A route analytics event along with guide "20".
    /// </summary>
    IEnumerator Chapter1_210()
    {
        GAv3Control.instance.ThrowData("A Route. Find MJ");
        GameManager.instance._guideMessageManager.Init("20", true);
        yield return 0;
    }

    IEnumerator Chapter1_211()
    {
        GameManager.instance._guideMessageManager.Init("25", true);
        yield return 0;
    }

    /// <summary>
    /// Branches on the A profile percentage: at 60 or more it swaps entries 4009 and 4010 and runs
    /// step 213; below 60 it sets state to 499 so that StartProcess runs step 500. For example, 59
    /// goes to 500 and 60 goes to 213.
    /// </summary>
    IEnumerator Chapter1_212()
    {
        GameManager.instance._informationManager.isLock = false;
        if (PlayerPrefs.GetInt("AProfilePercent") >= 60)
        {
            GameManager.instance._informationManager.ActiveInformation("4010");
            GameManager.instance._informationManager.UnactiveInformation("4009");
            StartProcess();
        }
        else
        {
            state = 499;
            StartProcess();
        }
        yield return 0;
    }

    IEnumerator Chapter1_213()
    {
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._systemMessageManager.Init("22", true);
        yield return 0;
    }

    IEnumerator Chapter1_214()
    {
        GameManager.instance._dialogManager.StartDialog(12, false);
        yield return 0;
    }

    /// <summary>
    /// Opens room 10 and sets "AirLock" before the guide and quest; step 216 is the resume point
    /// for this stretch.
    /// </summary>
    IEnumerator Chapter1_215()
    {
        GameManager.instance._mapManager.UnlockRoom(10);
        PlayerPrefs.SetInt("AirLock", 1);
        GameManager.instance._guideMessageManager.Init("22");
        GameManager.instance._informationManager.isLock = false;
        UIManager.instance.SetQuestPanel("guide_22");
        yield return 0;
    }

    /// <summary>
    /// Saves, plays the door lock sound and locks rooms 0 to 7, then plays three alarms one second
    /// apart and advances by itself to step 217 after a final second.
    /// </summary>
    IEnumerator Chapter1_216()
    {
        GameManager.instance._informationManager.isLock = true;

        GlobalMethod.instance.Save();
        EffectSoundManager.instance.PlaySound(EffectSound.DoorLock);
        GameManager.instance._mapManager.LockRoom(1);
        GameManager.instance._mapManager.LockRoom(2);
        GameManager.instance._mapManager.LockRoom(3);
        GameManager.instance._mapManager.LockRoom(6);
        GameManager.instance._mapManager.LockRoom(7);
        GameManager.instance._mapManager.LockRoom(4);
        GameManager.instance._mapManager.LockRoom(0);
        GameManager.instance._mapManager.LockRoom(5);
        yield return new WaitForSeconds(1f);
        EffectSoundManager.instance.PlaySound(EffectSound.guideAlram);
        yield return new WaitForSeconds(1f);
        EffectSoundManager.instance.PlaySound(EffectSound.guideAlram);
        yield return new WaitForSeconds(1f);
        EffectSoundManager.instance.PlaySound(EffectSound.guideAlram);
        yield return new WaitForSeconds(1f);
        NextProcess();
        yield return 0;
    }

    IEnumerator Chapter1_217()
    {
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._systemMessageManager.Init("23", true);
        yield return 0;
    }

    /// <summary>
    /// Frees input and opens the timing minigame's information; the minigame's result decides which
    /// step comes next.
    /// </summary>
    IEnumerator Chapter1_218()
    {
        GameManager.instance._informationManager.isLock = false;
        miniGameTiming.ShowInformation();
        yield return 0;
    }

    /// <summary>
    /// Empty step that waits while the minigame runs.
    /// </summary>
    IEnumerator Chapter1_219()
    {
        yield return 0;
    }

    /// <summary>
    /// Fades to black, swaps entries 4009 and 4010 back, opens rooms 1 to 7 and moves to room 6.
    /// After the fade back in, state is set to 499, so the advance after message "24" runs step
    /// 500.
    /// </summary>
    IEnumerator Chapter1_220()
    {
        GameManager.instance._informationManager.isLock = true;
        black.from = 0f;
        black.to = 1f;
        black.ResetToBeginning();
        black.enabled = true;
        yield return new WaitForSeconds(1.5f);

        GameManager.instance._informationManager.ActiveInformation("4009");
        GameManager.instance._informationManager.UnactiveInformation("4010");
        GameManager.instance._mapManager.UnlockRoom(1);
        GameManager.instance._mapManager.UnlockRoom(2);
        GameManager.instance._mapManager.UnlockRoom(3);
        GameManager.instance._mapManager.UnlockRoom(6);
        GameManager.instance._mapManager.UnlockRoom(7);
        GameManager.instance._mapManager.UnlockRoom(4);
        GameManager.instance._mapManager.UnlockRoom(5);
        GameManager.instance._mapManager.InstanceMove(6);

        yield return new WaitForSeconds(1f);
        black.from = 1f;
        black.to = 0f;
        black.ResetToBeginning();
        black.enabled = true;

        yield return new WaitForSeconds(1.5f);
        state = 499;
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._systemMessageManager.Init("24", true);
        UIManager.instance.DeleteQuestPanel();
        yield return 0;
    }
    IEnumerator Chapter1_240()
    {
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._systemMessageManager.Init("4314", true);
        yield return 0;
    }
    /// <summary>
    /// Shows message "25" with its quest, locks every room and gives control back.
    /// </summary>
    IEnumerator Chapter1_241()
    {
        GameManager.instance._systemMessageManager.Init("25");
        UIManager.instance.SetQuestPanel("system_25");
        GameManager.instance._mapManager.AllRoomLock();
        GameManager.instance._informationManager.isLock = false;

        yield return 0;
    }
    /// <summary>
    /// Steps 250 and 251 form a detour: message "4301a", then item 1106 is changed to 1107 and
    /// LoadState returns state to the step recorded by SaveState.
    /// </summary>
    IEnumerator Chapter1_250()
    {
        GameManager.instance._systemMessageManager.Init("4301a", true);
        yield return 0;
    }
    IEnumerator Chapter1_251()
    {
        GameManager.instance._inventoryManager.ChangeItem(1106, 1107, true);
        LoadState();
        yield return 0;
    }
    /// <summary>
    /// Locks input, fades in from black and shows message "600" after 1.5 s.
    /// </summary>
    IEnumerator Chapter1_290()
    {
        GameManager.instance._informationManager.isLock = true;
        instance.black.from = 1f;
        instance.black.to = 0f;
        instance.black.ResetToBeginning();
        instance.black.enabled = true;
        yield return new WaitForSeconds(1.5f);
        GameManager.instance._systemMessageManager.Init("600", true);
        yield return 0;
    }
    IEnumerator Chapter1_291()
    {
        GameManager.instance._systemMessageManager.Init("601", true);
        yield return 0;
    }
    /// <summary>
    /// Clears achievement A before the outcome is known, then darkens from half to full. With a
    /// "TempState" key present, state goes to 2998 and NextProcess runs step 2999, the path to
    /// Resurrection in step 3000. Without it, the A game-over image and the timing-failure text are
    /// shown for three seconds before GlobalMethod.GameOver, and input is then unlocked.
    /// </summary>
    IEnumerator Chapter1_292()
    {
        GameManager.instance._achievementManager.ClearAchievement("ACHIEVEMENT_ID_A");
        instance.black.from = 0.5f;
        instance.black.to = 1f;
        instance.black.ResetToBeginning();
        instance.black.enabled = true;
        yield return new WaitForSeconds(1f);
        if (PlayerPrefs.HasKey("TempState"))
        {
            state = 2998;
            NextProcess();
        }
        else
        {
            print("Game Over A");
            GameOverTA.GetComponent<UISprite>().spriteName = "GameOver_A";
            GameOverLabel.GetComponent<UILocalize>().key = Localization.Get("MiniGameTimingFail");
            GameOverLabel.GetComponent<UILocalize>().Localize();
            GameOverLabel.alpha = 1f;
            GameOverBG.enabled = true;
            GameOverTA.enabled = true;
            yield return new WaitForSeconds(3f);
            GlobalMethod.instance.GameOver();
            GameManager.instance._informationManager.isLock = false;
        }
        yield return 0;
    }
    /// <summary>
    /// Clears the quest, saves, locks input and shows the B room timer before message "4404b".
    /// </summary>
    IEnumerator Chapter1_298()
    {
        UIManager.instance.DeleteQuestPanel();
        GlobalMethod.instance.Save();
        GameManager.instance._informationManager.isLock = true;
        BRoomTimer.alpha = 1.0f;
        GameManager.instance._systemMessageManager.Init("4404b", true);
        yield return 0;
    }
    IEnumerator Chapter1_299()
    {
        GameManager.instance._systemMessageManager.Init("32", true);
        yield return 0;
    }

    IEnumerator Chapter1_300()
    {
        // The B minigame starts before the rooms are locked, and the timer stays visible until
        // Chapter1_301 hides it. The board is read here, as a Continue from 298 to 300 passes
        // no MiniGameColor.ChangePhaseB.
        miniGameRotateB.Setting();
        miniGameRotateB.StartGame();
        GameManager.instance._informationManager.UnactiveInformation("4413");
        BRoomTimer.alpha = 1.0f;
        UIManager.instance.DeleteQuestPanel();
        EffectSoundManager.instance.PlaySound(EffectSound.DoorLock);
        GameManager.instance._systemMessageManager.Init("34");
        GameManager.instance._mapManager.AllRoomLock();
        GameManager.instance._informationManager.ActiveInformation("4414");
        GameManager.instance._informationManager.isLock = false;
        yield return 0;
    }

    /// <summary>
    /// Resets "NotClearColorGame", hides the timer, shows the map, opens rooms 1 to 7 and moves to
    /// room 6; the step then waits.
    /// </summary>
    IEnumerator Chapter1_301()
    {
        PlayerPrefs.SetInt("NotClearColorGame", 0);
        BRoomTimer.alpha = 0.0f;
        UIManager.instance.ShowMapPanel();
        GameManager.instance._mapManager.UnlockRoom(1);
        GameManager.instance._mapManager.UnlockRoom(2);
        GameManager.instance._mapManager.UnlockRoom(3);
        GameManager.instance._mapManager.UnlockRoom(4);
        GameManager.instance._mapManager.UnlockRoom(6);
        GameManager.instance._mapManager.UnlockRoom(5);
        GameManager.instance._mapManager.UnlockRoom(7);
        GameManager.instance._mapManager.InstanceMove(6);
        yield return 0;
    }

    /// <summary>
    /// Locks input for message "35" and sets state to 305, so the next advance runs step 306 and
    /// steps 303 to 305 are skipped.
    /// </summary>
    IEnumerator Chapter1_302()
    {
        GameManager.instance._informationManager.isLock = true;
        state = 305;
        GameManager.instance._systemMessageManager.Init("35", true);
        yield return 0;
    }
    /// <summary>
    /// Sets state to 304, so the next advance runs step 305; no step 304 exists.
    /// </summary>
    IEnumerator Chapter1_303()
    {
        state = 304;
        yield return 0;
    }

    IEnumerator Chapter1_305()
    {
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._systemMessageManager.Init("4404b", true);
        yield return 0;
    }
    /// <summary>
    /// Same earthquake sequence as step 201, for the B route.
    /// </summary>
    IEnumerator Chapter1_306()
    {
        PlayerPrefs.SetInt("Chapter2Event", 1);
        CameraTween.ResetToBeginning();
        CameraTween.enabled = true;
        EffectSoundManager.instance.PlaySound(EffectSound.Earthquake);
        yield return new WaitForSeconds(0.6f);
        CameraTween.enabled = false;
        CameraTween.gameObject.transform.localPosition = new Vector2(0f, 0f);
        GameManager.instance._informationManager.ActiveInformation("4913");
        GameManager.instance._informationManager.UnactiveInformation("4909");
        GameManager.instance._informationManager.ActiveInformation("4912");
        GameManager.instance._systemMessageManager.Init("11", true);
        yield return 0;
    }
    /// <summary>
    /// Starts the map warning, shows message "13" and its quest, and gives control back.
    /// </summary>
    IEnumerator Chapter1_307()
    {
        GameManager.instance._informationManager.UnactiveInformation("4909");
        GameManager.instance._informationManager.ActiveInformation("4912");
        GameManager.instance._informationManager.ActiveInformation("4913");
        GameManager.instance._mapManager.StartWarning();
        GameManager.instance._systemMessageManager.Init("13");
        UIManager.instance.SetQuestPanel("system_13");

        GameManager.instance._informationManager.isLock = false;
        yield return 0;
    }

    /// <summary>
    /// Frees input, clears the quest, shows message "105" and opens room 9.
    /// </summary>
    IEnumerator Chapter1_308()
    {
        GameManager.instance._informationManager.isLock = false;
        UIManager.instance.DeleteQuestPanel();
        GameManager.instance._systemMessageManager.Init("105");
        GameManager.instance._mapManager.UnlockRoom(9);
        yield return 0;
    }
    IEnumerator Chapter1_309()
    {
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._systemMessageManager.Init("18", true);
        yield return 0;
    }
    IEnumerator Chapter1_310()
    {
        GameManager.instance._systemMessageManager.Init("19", true);
        yield return 0;
    }
    IEnumerator Chapter1_311()
    {
        black.from = 0f;
        black.to = 1f;
        black.ResetToBeginning();
        black.enabled = true;
        yield return new WaitForSeconds(1f);
        black.from = 1f;
        black.to = 0f;
        black.ResetToBeginning();
        yield return new WaitForSeconds(1f);
        black.enabled = true;
        yield return new WaitForSeconds(1f);
        GameManager.instance._guideMessageManager.Init("23", true);
        yield return 0;
    }

    IEnumerator Chapter1_312()
    {
        GameManager.instance._systemMessageManager.Init("37", true);
        yield return 0;
    }
    IEnumerator Chapter1_313()
    {
        GameManager.instance._dialogManager.StartDialog(11, false);
        yield return 0;
    }

    IEnumerator Chapter1_314()
    {
        GAv3Control.instance.ThrowData("B Route. Find MJ");
        GameManager.instance._guideMessageManager.Init("30", true);
        yield return 0;
    }

    IEnumerator Chapter1_315()
    {
        GameManager.instance._guideMessageManager.Init("31", true);
        yield return 0;
    }
    /// <summary>
    /// Sets state to 499 and advances at once to step 500, then frees input.
    /// </summary>
    IEnumerator Chapter1_316()
    {
        state = 499;
        NextProcess();
        GameManager.instance._informationManager.isLock = false;
        yield return 0;
    }
    /// <summary>
    /// Empty step that waits for the next advance.
    /// </summary>
    IEnumerator Chapter1_317()
    {
        yield return 0;
    }
    /// <summary>
    /// Steps 350 and 351 both save; 351 then locks every room with quest "system_36" and gives
    /// control back.
    /// </summary>
    IEnumerator Chapter1_350()
    {
        GlobalMethod.instance.Save();
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._systemMessageManager.Init("4404b", true);
        yield return 0;
    }
    IEnumerator Chapter1_351()
    {
        GlobalMethod.instance.Save();
        GameManager.instance._systemMessageManager.Init("36");
        UIManager.instance.SetQuestPanel("system_36");
        GameManager.instance._mapManager.AllRoomLock();

        GameManager.instance._informationManager.isLock = false;
        yield return 0;
    }

    /// <summary>
    /// Locks input for message "511" before the B failure step.
    /// </summary>
    IEnumerator Chapter1_390()
    {
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._systemMessageManager.Init("511", true);
        yield return 0;
    }
    /// <summary>
    /// B route failure: clears achievement B, darkens from half to full and takes the same
    /// "TempState" branch as step 292, with the B image and the gas-failure text.
    /// </summary>
    IEnumerator Chapter1_391()
    {

        GameManager.instance._achievementManager.ClearAchievement("ACHIEVEMENT_ID_B");
        instance.black.from = 0.5f;
        instance.black.to = 1f;
        instance.black.ResetToBeginning();
        instance.black.enabled = true;
        yield return new WaitForSeconds(1f);
        if (PlayerPrefs.HasKey("TempState"))
        {
            state = 2998;
            NextProcess();
        }
        else
        {
            print("Game Over B");
            GameOverTA.GetComponent<UISprite>().spriteName = "GameOver_B";
            GameOverLabel.GetComponent<UILocalize>().key = Localization.Get("MiniGameGasFail");
            GameOverLabel.GetComponent<UILocalize>().Localize();
            GameOverLabel.alpha = 1f;
            GameOverBG.enabled = true;
            GameOverTA.enabled = true;
            yield return new WaitForSeconds(3f);
            GlobalMethod.instance.GameOver();
            GameManager.instance._informationManager.isLock = false;
        }
        yield return 0;
    }

    /// <summary>
    /// Clears the quest and waits; the C route continues from step 401.
    /// </summary>
    IEnumerator Chapter1_400()
    {
        UIManager.instance.DeleteQuestPanel();
        yield return 0;
    }

    /// <summary>
    /// Earthquake sequence as in step 201, with input locked first.
    /// </summary>
    IEnumerator Chapter1_401()
    {
        GameManager.instance._informationManager.isLock = true;
        PlayerPrefs.SetInt("Chapter2Event", 1);
        CameraTween.ResetToBeginning();
        CameraTween.enabled = true;
        EffectSoundManager.instance.PlaySound(EffectSound.Earthquake);
        yield return new WaitForSeconds(0.6f);
        CameraTween.enabled = false;
        CameraTween.gameObject.transform.localPosition = new Vector2(0f, 0f);
        GameManager.instance._informationManager.ActiveInformation("4913");
        GameManager.instance._informationManager.UnactiveInformation("4909");
        GameManager.instance._informationManager.ActiveInformation("4912");
        GameManager.instance._systemMessageManager.Init("11", true);
        yield return 0;
    }
    /// <summary>
    /// Changes the same information entries as step 401 and sets quest "system_13" before message
    /// "13".
    /// </summary>
    IEnumerator Chapter1_402()
    {
        GameManager.instance._informationManager.UnactiveInformation("4909");
        GameManager.instance._informationManager.ActiveInformation("4912");
        UIManager.instance.SetQuestPanel("system_13");
        GameManager.instance._informationManager.ActiveInformation("4913");
        GameManager.instance._systemMessageManager.Init("13", true);
        yield return 0;
    }

    IEnumerator Chapter1_403()
    {
        GameManager.instance._informationManager.UnactiveInformation("4909");
        GameManager.instance._informationManager.ActiveInformation("4912");
        GameManager.instance._informationManager.ActiveInformation("4913");
        GameManager.instance._mapManager.StartWarning();
        UIManager.instance.SetQuestPanel("system_13");

        GameManager.instance._informationManager.isLock = false;
        yield return 0;
    }

    /// <summary>
    /// Clears the quest, locks input for message "105" and opens room 9; step 405 frees input.
    /// </summary>
    IEnumerator Chapter1_404()
    {
        UIManager.instance.DeleteQuestPanel();
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._systemMessageManager.Init("105", true);
        GameManager.instance._mapManager.UnlockRoom(9);
        yield return 0;
    }

    IEnumerator Chapter1_405()
    {
        GameManager.instance._informationManager.isLock = false;
        yield return 0;
    }

    IEnumerator Chapter1_406()
    {
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._systemMessageManager.Init("18", true);
        yield return 0;
    }
    IEnumerator Chapter1_407()
    {
        GameManager.instance._systemMessageManager.Init("19", true);
        yield return 0;
    }
    IEnumerator Chapter1_408()
    {
        black.from = 0f;
        black.to = 1f;
        black.ResetToBeginning();
        black.enabled = true;
        yield return new WaitForSeconds(1f);
        black.from = 1f;
        black.to = 0f;
        black.ResetToBeginning();
        yield return new WaitForSeconds(1f);
        black.enabled = true;
        yield return new WaitForSeconds(1f);
        GameManager.instance._guideMessageManager.Init("23", true);
        yield return 0;
    }

    IEnumerator Chapter1_409()
    {
        GameManager.instance._systemMessageManager.Init("26", true);
        yield return 0;
    }

    IEnumerator Chapter1_410()
    {
        GameManager.instance._dialogManager.StartDialog(11, false);
        yield return 0;
    }

    IEnumerator Chapter1_411()
    {
        GAv3Control.instance.ThrowData("C Route. Find MJ");
        GameManager.instance._guideMessageManager.Init("40", true);
        yield return 0;
    }

    IEnumerator Chapter1_412()
    {
        GameManager.instance._guideMessageManager.Init("41", true);
        yield return 0;
    }

    /// <summary>
    /// Branches on the C profile percentage: 60 or more runs step 414, below 60 sets state to 499
    /// so that StartProcess runs step 500.
    /// </summary>
    IEnumerator Chapter1_413()
    {
        if (PlayerPrefs.GetInt("CProfilePercent") >= 60)
        {
            StartProcess();
        }
        else
        {
            state = 499;
            StartProcess();
        }
        yield return 0;
    }

    /// <summary>
    /// Saves, deactivates entry 4912 and opens room 7 with message "42" while input stays free.
    /// </summary>
    IEnumerator Chapter1_414()
    {
        GlobalMethod.instance.Save();
        GameManager.instance._informationManager.UnactiveInformation("4912");

        GameManager.instance._mapManager.UnlockRoom(7);
        GameManager.instance._systemMessageManager.Init("42");
        GameManager.instance._informationManager.isLock = false;
        yield return 0;
    }

    /// <summary>
    /// Plays the hit sound, waits one second and advances by itself to step 416.
    /// </summary>
    IEnumerator Chapter1_415()
    {
        EffectSoundManager.instance.PlaySound(EffectSound.MiniGameBulletDamaged);
        yield return new WaitForSeconds(1f);
        NextProcess();
    }

    IEnumerator Chapter1_416()
    {
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._systemMessageManager.Init("43", true);
        yield return 0;
    }
    IEnumerator Chapter1_417()
    {
        GameManager.instance._systemMessageManager.Init("44", true);
        yield return 0;
    }

    /// <summary>
    /// Shows minigame panel 14 of the information manager and frees input for it.
    /// </summary>
    IEnumerator Chapter1_418()
    {
        GameManager.instance._informationManager.isLock = false;
        GameManager.instance._informationManager.miniGameList[14].alpha = 1f;
        GameManager.instance._informationManager.miniGameList[14].gameObject.SetActive(true);
        yield return 0;
    }
    /// <summary>
    /// Locks input, waits 1.5 s, hides minigame 14 and fades in; state 499 makes the advance after
    /// message "45" run step 500.
    /// </summary>
    IEnumerator Chapter1_419()
    {
        GameManager.instance._informationManager.isLock = true;
        yield return new WaitForSeconds(1.5f);
        GameManager.instance._informationManager.miniGameList[14].gameObject.SetActive(false);
        black.from = 1f;
        black.to = 0f;
        black.ResetToBeginning();
        black.enabled = true;
        yield return new WaitForSeconds(1.5f);
        state = 499;
        GameManager.instance._systemMessageManager.Init("45", true);
        yield return 0;
    }

    /// <summary>
    /// Shows message "46" with its quest, locks every room and marks "CRouteOnce".
    /// </summary>
    IEnumerator Chapter1_450()
    {
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._systemMessageManager.Init("46", true);
        UIManager.instance.SetQuestPanel("system_46");
        GameManager.instance._mapManager.AllRoomLock();
        PlayerPrefs.SetInt("CRouteOnce", 1);
        yield return 0;
    }

    IEnumerator Chapter1_451()
    {
        yield return 0;
    }

    /// <summary>
    /// Waits 1.5 s and then fades only to half dark before message "700".
    /// </summary>
    IEnumerator Chapter1_490()
    {
        GameManager.instance._informationManager.isLock = true;
        yield return new WaitForSeconds(1.5f);
        black.from = 1f;
        black.to = 0.5f;
        black.ResetToBeginning();
        black.enabled = true;
        yield return new WaitForSeconds(1f);
        GameManager.instance._systemMessageManager.Init("700", true);
        yield return 0;
    }
    IEnumerator Chapter1_491()
    {
        GameManager.instance._systemMessageManager.Init("701", true);
        yield return 0;
    }
    /// <summary>
    /// C route failure: clears achievement C, darkens to full and takes the "TempState" branch of
    /// step 292, with the C image and the bullet-failure text.
    /// </summary>
    IEnumerator Chapter1_492()
    {
        GameManager.instance._achievementManager.ClearAchievement("ACHIEVEMENT_ID_C");
        instance.black.from = 0.5f;
        instance.black.to = 1f;
        instance.black.ResetToBeginning();
        instance.black.enabled = true;
        yield return new WaitForSeconds(1f);

        if (PlayerPrefs.HasKey("TempState"))
        {
            state = 2998;
            NextProcess();
        }
        else
        {
            print("Game Over C");
            GameOverTA.GetComponent<UISprite>().spriteName = "GameOver_C";
            GameOverLabel.GetComponent<UILocalize>().key = Localization.Get("MiniGameBulletFail");
            GameOverLabel.GetComponent<UILocalize>().Localize();
            GameOverLabel.alpha = 1f;
            GameOverBG.enabled = true;
            GameOverTA.enabled = true;
            yield return new WaitForSeconds(3f);
            GlobalMethod.instance.GameOver();
            GameManager.instance._informationManager.isLock = false;
        }

        yield return 0;
    }
    /// <summary>
    /// Shared step after each route. The route checks form an else-if chain, so "ARoute" wins when
    /// several flags are 1 and nothing route-specific runs when none is. The C branch also
    /// activates "5004". Every route then swaps 4108 for 4109, activates 5005, opens rooms 1 to 7
    /// and frees input.
    /// </summary>
    IEnumerator Chapter1_500()
    {
        if (PlayerPrefs.GetInt("ARoute") == 1)
        {
            GameManager.instance._informationManager.ActiveInformation("4306");
            GameManager.instance._informationManager.ActiveInformation("4903");
            GameManager.instance._informationManager.UnactiveInformation("4904");
            GameManager.instance._informationManager.ActiveInformation("4905");
            GameManager.instance._informationManager.UnactiveInformation("4906");
            GameManager.instance._informationManager.ActiveInformation("5000");
            GameManager.instance._informationManager.UnactiveInformation("5001");
            GameManager.instance._informationManager.ActiveInformation("5002");
            GameManager.instance._informationManager.UnactiveInformation("5003");
        }
        else if (PlayerPrefs.GetInt("BRoute") == 1)
        {
            GameManager.instance._informationManager.UnactiveInformation("4903");
            GameManager.instance._informationManager.ActiveInformation("4904");
            GameManager.instance._informationManager.UnactiveInformation("4905");
            GameManager.instance._informationManager.ActiveInformation("4906");
            GameManager.instance._informationManager.UnactiveInformation("5000");
            GameManager.instance._informationManager.ActiveInformation("5001");
            GameManager.instance._informationManager.UnactiveInformation("5002");
            GameManager.instance._informationManager.ActiveInformation("5003");
        }
        else if (PlayerPrefs.GetInt("CRoute") == 1)
        {
            GameManager.instance._informationManager.ActiveInformation("4903");
            GameManager.instance._informationManager.UnactiveInformation("4904");
            GameManager.instance._informationManager.ActiveInformation("4905");
            GameManager.instance._informationManager.UnactiveInformation("4906");
            GameManager.instance._informationManager.ActiveInformation("5000");
            GameManager.instance._informationManager.UnactiveInformation("5001");
            GameManager.instance._informationManager.ActiveInformation("5002");
            GameManager.instance._informationManager.UnactiveInformation("5003");
            GameManager.instance._informationManager.ActiveInformation("5004");
        }

        GameManager.instance._informationManager.UnactiveInformation("4108");
        GameManager.instance._informationManager.ActiveInformation("4109");

        GameManager.instance._informationManager.ActiveInformation("5005");

        GameManager.instance._mapManager.UnlockRoom(1);
        GameManager.instance._mapManager.UnlockRoom(2);
        GameManager.instance._mapManager.UnlockRoom(3);
        GameManager.instance._mapManager.UnlockRoom(6);
        GameManager.instance._mapManager.UnlockRoom(7);
        GameManager.instance._mapManager.UnlockRoom(4);
        GameManager.instance._mapManager.UnlockRoom(5);
        GameManager.instance._informationManager.isLock = false;
        yield return 0;
    }
    /// <summary>
    /// Steps 501 to 505 are empty and only wait for the next advance.
    /// </summary>
    IEnumerator Chapter1_501()
    {
        yield return 0;
    }
    IEnumerator Chapter1_502()
    {
        yield return 0;
    }

    IEnumerator Chapter1_503()
    {
        yield return 0;
    }
    IEnumerator Chapter1_504()
    {
        yield return 0;
    }
    IEnumerator Chapter1_505()
    {
        yield return 0;
    }

    /// <summary>
    /// Locks input and forwards to step 1000.
    /// </summary>
    IEnumerator Chapter1_999()
    {
        GameManager.instance._informationManager.isLock = true;
        NextProcess();
        yield return 0;
    }

    /// <summary>
    /// Steps 1000 to 1002 show messages with input locked; step 1003 then frees input and opens the
    /// profile panel, which a resume between 1001 and 1099 restores too.
    /// </summary>
    IEnumerator Chapter1_1000()
    {
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._systemMessageManager.Init("500", true);
        yield return 0;
    }
    IEnumerator Chapter1_1001()
    {
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._systemMessageManager.Init("501", true);
        yield return 0;
    }
    IEnumerator Chapter1_1002()
    {
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._systemMessageManager.Init("502", true);
        yield return 0;
    }

    IEnumerator Chapter1_1003()
    {
        GameManager.instance._informationManager.isLock = false;
        UIManager.instance.ShowProfilePanel();
        yield return 0;
    }

    IEnumerator Chapter1_1004()
    {
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._guideMessageManager.Init("24", true);
        yield return 0;
    }

    /// <summary>
    /// Fades to black, activates the profile object for the first route flag that is 1, waits one
    /// frame end and fades in. After 1.5 s it sends the route event and starts that profile's
    /// ProfileProcess; with no route flag set, only the fades run.
    /// </summary>
    IEnumerator Chapter1_1005()
    {

        black.from = 0f;
        black.to = 1f;
        black.ResetToBeginning();
        black.enabled = true;
        yield return new WaitForSeconds(1f);
        if (PlayerPrefs.GetInt("ARoute") == 1)
        {
            aProfile.gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("BRoute") == 1)
        {
            bProfile.gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("CRoute") == 1)
        {
            cProfile.gameObject.SetActive(true);
        }
        yield return new WaitForEndOfFrame();
        black.from = 1f;
        black.to = 0f;
        black.ResetToBeginning();
        black.enabled = true;
        yield return new WaitForSeconds(1.5f);

        if (PlayerPrefs.GetInt("ARoute") == 1)
        {
            GAv3Control.instance.ThrowData("A Route. Open Profile");
            aProfile.ProfileProcess();
        }
        else if (PlayerPrefs.GetInt("BRoute") == 1)
        {
            GAv3Control.instance.ThrowData("B Route. Open Profile");
            bProfile.ProfileProcess();
        }
        else if (PlayerPrefs.GetInt("CRoute") == 1)
        {
            GAv3Control.instance.ThrowData("C Route. Open Profile");
            cProfile.ProfileProcess();
        }
        yield return 0;
    }
    /// <summary>
    /// Reached from the failure steps with state 2998; shows message "6202" before step 3000.
    /// </summary>
    IEnumerator Chapter1_2999()
    {
        GameManager.instance._systemMessageManager.Init("6202", true);
        yield return 0;
    }
    /// <summary>
    /// Calls GlobalMethod.Resurrection, the end of the retry path that opened when "TempState"
    /// existed.
    /// </summary>
    IEnumerator Chapter1_3000()
    {
        GlobalMethod.instance.Resurrection();
        yield return 0;
    }

    /// <summary>
    /// Dialog 22 for the first hidden-route failure; step 2901 follows.
    /// </summary>
    IEnumerator Chapter1_2900()
    {
        GameManager.instance._dialogManager.StartDialog(22, false);
        yield return 0;
    }
    /// <summary>
    /// Stops the hidden timers, then darkens from half to full and takes the "TempState" branch: a
    /// retry through step 2999, or the A image with the visit-A text and GameOver after three
    /// seconds.
    /// </summary>
    IEnumerator Chapter1_2901()
    {
        isHiddenChapterStart = false;
        instance.black.from = 0.5f;
        instance.black.to = 1f;
        instance.black.ResetToBeginning();
        instance.black.enabled = true;
        yield return new WaitForSeconds(1f);
        if (PlayerPrefs.HasKey("TempState"))
        {
            state = 2998;
            NextProcess();
        }
        else
        {
            print("Game Over Meet A");
            GameOverTA.GetComponent<UISprite>().spriteName = "GameOver_A";
            GameOverLabel.GetComponent<UILocalize>().key = Localization.Get("GameOverVisitA");
            GameOverLabel.GetComponent<UILocalize>().Localize();
            GameOverLabel.alpha = 1f;
            GameOverBG.enabled = true;
            GameOverTA.enabled = true;
            yield return new WaitForSeconds(3f);
            GlobalMethod.instance.GameOver();
            GameManager.instance._informationManager.isLock = false;
        }
        yield return 0;
    }

    IEnumerator Chapter1_2910()
    {
        GameManager.instance._dialogManager.StartDialog(21, false);
        yield return 0;
    }
    /// <summary>
    /// Like step 2901, with the B image and the visit-B text.
    /// </summary>
    IEnumerator Chapter1_2911()
    {
        isHiddenChapterStart = false;
        instance.black.from = 0.5f;
        instance.black.to = 1f;
        instance.black.ResetToBeginning();
        instance.black.enabled = true;
        yield return new WaitForSeconds(1f);
        if (PlayerPrefs.HasKey("TempState"))
        {
            state = 2998;
            NextProcess();
        }
        else
        {
            print("Game Over Meet A");
            GameOverTA.GetComponent<UISprite>().spriteName = "GameOver_B";
            GameOverLabel.GetComponent<UILocalize>().key = Localization.Get("GameOverVisitB");
            GameOverLabel.GetComponent<UILocalize>().Localize();
            GameOverLabel.alpha = 1f;
            GameOverBG.enabled = true;
            GameOverTA.enabled = true;
            yield return new WaitForSeconds(3f);
            GlobalMethod.instance.GameOver();
            GameManager.instance._informationManager.isLock = false;
        }
        yield return 0;
    }

    IEnumerator Chapter1_2920()
    {
        GameManager.instance._dialogManager.StartDialog(22, false);
        yield return 0;
    }
    /// <summary>
    /// Like step 2901, with the J image and the visit-J text.
    /// </summary>
    IEnumerator Chapter1_2921()
    {
        isHiddenChapterStart = false;
        instance.black.from = 0.5f;
        instance.black.to = 1f;
        instance.black.ResetToBeginning();
        instance.black.enabled = true;
        yield return new WaitForSeconds(1f);
        if (PlayerPrefs.HasKey("TempState"))
        {
            state = 2998;
            NextProcess();
        }
        else
        {
            print("Game Over Meet A");
            GameOverTA.GetComponent<UISprite>().spriteName = "GameOver_J";
            GameOverLabel.GetComponent<UILocalize>().key = Localization.Get("GameOverVisitJ");
            GameOverLabel.GetComponent<UILocalize>().Localize();
            GameOverLabel.alpha = 1f;
            GameOverBG.enabled = true;
            GameOverTA.enabled = true;
            yield return new WaitForSeconds(3f);
            GlobalMethod.instance.GameOver();
            GameManager.instance._informationManager.isLock = false;
        }
        yield return 0;
    }

    /// <summary>
    /// Locks every room and input before guide "50".
    /// </summary>
    IEnumerator Chapter1_2000()
    {
        GameManager.instance._mapManager.AllRoomLock();
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._guideMessageManager.Init("50", true);
        yield return 0;
    }
    IEnumerator Chapter1_2001()
    {
        GameManager.instance._systemMessageManager.Init("51", true);
        yield return 0;
    }
    /// <summary>
    /// Shows message "52" as a quest and gives control back; step 2003 waits.
    /// </summary>
    IEnumerator Chapter1_2002()
    {
        GameManager.instance._systemMessageManager.Init("52", true);
        UIManager.instance.SetQuestPanel("system_52");
        GameManager.instance._informationManager.isLock = false;
        yield return 0;
    }
    IEnumerator Chapter1_2003()
    {
        yield return 0;
    }
    /// <summary>
    /// Saves, then replaces the quest with "system_53".
    /// </summary>
    IEnumerator Chapter1_2004()
    {
        UIManager.instance.DeleteQuestPanel();
        GlobalMethod.instance.Save();
        GameManager.instance._systemMessageManager.Init("53", true);
        UIManager.instance.SetQuestPanel("system_53");
        yield return 0;
    }
    IEnumerator Chapter1_2005()
    {
        yield return 0;
    }
    /// <summary>
    /// Saves and opens rooms 0, 1, 2, 4, 5 and 6; rooms 3 and 7 stay as they were.
    /// </summary>
    IEnumerator Chapter1_2006()
    {
        GlobalMethod.instance.Save();
        GameManager.instance._systemMessageManager.Init("54", true);
        GameManager.instance._mapManager.UnlockRoom(1);
        GameManager.instance._mapManager.UnlockRoom(2);
        GameManager.instance._mapManager.UnlockRoom(4);
        GameManager.instance._mapManager.UnlockRoom(6);
        GameManager.instance._mapManager.UnlockRoom(0);
        GameManager.instance._mapManager.UnlockRoom(5);
        yield return 0;
    }
    /// <summary>
    /// Fades to black, activates entry 4607 and hides the D room computer and the quest, then fades
    /// back in before guide "51".
    /// </summary>
    IEnumerator Chapter1_2007()
    {
        black.from = 0f;
        black.to = 1f;
        black.ResetToBeginning();
        black.enabled = true;
        yield return new WaitForSeconds(1f);
        GameManager.instance._informationManager.ActiveInformation("4607");
        DRoomPC.alpha = 0.0f;
        UIManager.instance.DeleteQuestPanel();
        yield return new WaitForSeconds(0.5f);

        black.from = 1f;
        black.to = 0f;
        black.ResetToBeginning();
        black.enabled = true;
        yield return new WaitForSeconds(1f);

        GameManager.instance._guideMessageManager.Init("51", true);
        yield return 0;
    }
    IEnumerator Chapter1_2008()
    {
        GameManager.instance._systemMessageManager.Init("55", true);
        yield return 0;
    }
    /// <summary>
    /// Steps 2009 to 2012 are empty and only wait for the next advance.
    /// </summary>
    IEnumerator Chapter1_2009()
    {
        yield return 0;
    }
    IEnumerator Chapter1_2010()
    {
        yield return 0;
    }

    IEnumerator Chapter1_2011()
    {
        yield return 0;
    }

    IEnumerator Chapter1_2012()
    {
        yield return 0;
    }

    /// <summary>
    /// Saves before the puzzle part of the hidden chapter.
    /// </summary>
    IEnumerator Chapter1_2100()
    {
        GlobalMethod.instance.Save();
        GameManager.instance._systemMessageManager.Init("4209a", true);
        yield return 0;
    }

    /// <summary>
    /// Pauses the hidden timers, shows minigame panel 19 and forwards at once to step 2102, which
    /// starts the puzzle.
    /// </summary>
    IEnumerator Chapter1_2101()
    {
        isHiddenChapterStart = false;
        GameManager.instance._informationManager.miniGameList[19].alpha = 1f;
        GameManager.instance._informationManager.miniGameList[19].gameObject.SetActive(true);
        NextProcess();
        yield return 0;
    }
    IEnumerator Chapter1_2102()
    {
        GameManager.instance._informationManager.miniGameList[19].GetComponent<MiniGamePuzzle>().GameStart();
        yield return 0;
    }
    /// <summary>
    /// Restarts the hidden timers after the puzzle and shows message "4209b".
    /// </summary>
    IEnumerator Chapter1_2103()
    {
        isHiddenChapterStart = true;
        GameManager.instance._systemMessageManager.Init("4209b", true);
        yield return 0;
    }
    IEnumerator Chapter1_2104()
    {
        GlobalMethod.instance.Save();
        yield return 0;
    }

    /// <summary>
    /// Pauses the timers and forwards to step 2111, which turns them back on.
    /// </summary>
    IEnumerator Chapter1_2110()
    {
        isHiddenChapterStart = false;
        NextProcess();
        yield return 0;
    }

    /// <summary>
    /// Restarts the timers and marks the A part of the hidden chapter as ready.
    /// </summary>
    IEnumerator Chapter1_2111()
    {
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._systemMessageManager.Init("6011", true);
        if (!isHiddenChapterStart)
        {
            isHiddenChapterStart = true;
        }
        PlayerPrefs.SetInt("ClearAReadyInHidden", 1);
        yield return 0;
    }

    /// <summary>
    /// Moves on only when the A, B and C ready flags are all 1: fade out, move to room 6, set state
    /// to 2399 and fade in, so StartProcess runs step 2400. Otherwise input is freed and the game
    /// saved, leaving the other parts to be played. Steps 2213 and 2306 make the same check.
    /// </summary>
    IEnumerator Chapter1_2112()
    {
        if (PlayerPrefs.GetInt("ClearAReadyInHidden") == 1 && PlayerPrefs.GetInt("ClearBReadyInHidden") == 1 && PlayerPrefs.GetInt("ClearCReadyInHidden") == 1)
        {
            black.from = 0f;
            black.to = 1f;
            black.ResetToBeginning();
            black.enabled = true;
            yield return new WaitForSeconds(1f);
            GameManager.instance._mapManager.InstanceMove(6);
            state = 2399;
            yield return new WaitForSeconds(0.5f);
            black.from = 1f;
            black.to = 0f;
            black.ResetToBeginning();
            black.enabled = true;
            yield return new WaitForSeconds(1f);
            StartProcess();
        }
        else
        {
            GameManager.instance._informationManager.isLock = false;
            GlobalMethod.instance.Save();
        }
        yield return 0;
    }

    /// <summary>
    /// Forwards straight to step 2150.
    /// </summary>
    IEnumerator Chapter1_2149()
    {
        NextProcess();
        yield return 0;
    }
    IEnumerator Chapter1_2150()
    {
        GameManager.instance._systemMessageManager.Init("4209c", true);
        yield return 0;
    }

    IEnumerator Chapter1_2151()
    {
        GameManager.instance._dialogManager.StartDialog(22, false);
        yield return 0;
    }

    /// <summary>
    /// Failure after the puzzle: darkens from half to full, then a retry through step 2999 with
    /// "TempState", or the J image with the puzzle-failure text and GameOver.
    /// </summary>
    IEnumerator Chapter1_2152()
    {
        instance.black.from = 0.5f;
        instance.black.to = 1f;
        instance.black.ResetToBeginning();
        instance.black.enabled = true;
        yield return new WaitForSeconds(1f);
        if (PlayerPrefs.HasKey("TempState"))
        {
            state = 2998;
            NextProcess();
        }
        else
        {
            print("Game Over Breathe Mini Game");
            GameOverTA.GetComponent<UISprite>().spriteName = "GameOver_J";
            GameOverLabel.GetComponent<UILocalize>().key = Localization.Get("MiniGamePuzzleFail");
            GameOverLabel.GetComponent<UILocalize>().Localize();
            GameOverLabel.alpha = 1f;
            GameOverBG.enabled = true;
            GameOverTA.enabled = true;
            yield return new WaitForSeconds(3f);
            GlobalMethod.instance.GameOver();
            GameManager.instance._informationManager.isLock = false;
        }

        yield return 0;
    }

    /// <summary>
    /// Pauses the timers, locks every room and input and saves before the breathing minigame.
    /// </summary>
    IEnumerator Chapter1_2201()
    {
        isHiddenChapterStart = false;
        GameManager.instance._mapManager.AllRoomLock();
        GlobalMethod.instance.Save();
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._systemMessageManager.Init("6020", true);
        yield return 0;
    }
    /// <summary>
    /// Shows minigame panel 17 with message "6021"; step 2205 calls its GameInit.
    /// </summary>
    IEnumerator Chapter1_2202()
    {
        GameManager.instance._informationManager.miniGameList[17].alpha = 1f;
        GameManager.instance._informationManager.miniGameList[17].gameObject.SetActive(true);
        GameManager.instance._systemMessageManager.Init("6021", true);
        yield return 0;
    }

    IEnumerator Chapter1_2203()
    {
        GameManager.instance._systemMessageManager.Init("6022", true);
        yield return 0;
    }
    /// <summary>
    /// Forwards straight to step 2205.
    /// </summary>
    IEnumerator Chapter1_2204()
    {
        NextProcess();
        yield return 0;
    }
    IEnumerator Chapter1_2205()
    {
        GameManager.instance._informationManager.miniGameList[17].GetComponent<MiniGameBreathe>().GameInit();
        yield return 0;
    }

    /// <summary>
    /// Restarts the timers, opens rooms 0 to 6 and shows the map again.
    /// </summary>
    IEnumerator Chapter1_2206()
    {
        isHiddenChapterStart = true;
        GameManager.instance._systemMessageManager.Init("6025", true);
        GameManager.instance._mapManager.UnlockRoom(1);
        GameManager.instance._mapManager.UnlockRoom(2);
        GameManager.instance._mapManager.UnlockRoom(3);
        GameManager.instance._mapManager.UnlockRoom(4);
        GameManager.instance._mapManager.UnlockRoom(6);
        GameManager.instance._mapManager.UnlockRoom(0);
        GameManager.instance._mapManager.UnlockRoom(5);
        UIManager.instance.ShowMapPanel();
        yield return 0;
    }

    IEnumerator Chapter1_2207()
    {
        yield return 0;
    }


    IEnumerator Chapter1_2210()
    {
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._systemMessageManager.Init("6027", true);
        yield return 0;
    }

    /// <summary>
    /// Saves and sets "SleepB" with message "6028".
    /// </summary>
    IEnumerator Chapter1_2211()
    {
        GlobalMethod.instance.Save();
        GameManager.instance._systemMessageManager.Init("6028", true);
        PlayerPrefs.SetInt("SleepB", 1);
        yield return 0;
    }

    /// <summary>
    /// Opens room 2, marks the B part as ready and frees input; step 2213 then checks all three
    /// flags.
    /// </summary>
    IEnumerator Chapter1_2212()
    {
        GameManager.instance._mapManager.UnlockRoom(2);
        PlayerPrefs.SetInt("ClearBReadyInHidden", 1);
        GameManager.instance._informationManager.isLock = false;
        yield return 0;
    }

    /// <summary>
    /// Same three-flag check as step 2112, with input freed before the check.
    /// </summary>
    IEnumerator Chapter1_2213()
    {
        GameManager.instance._informationManager.isLock = false;
        if (PlayerPrefs.GetInt("ClearAReadyInHidden") == 1 && PlayerPrefs.GetInt("ClearBReadyInHidden") == 1 && PlayerPrefs.GetInt("ClearCReadyInHidden") == 1)
        {
            black.from = 0f;
            black.to = 1f;
            black.ResetToBeginning();
            black.enabled = true;
            yield return new WaitForSeconds(1f);
            GameManager.instance._mapManager.InstanceMove(6);
            state = 2399;
            yield return new WaitForSeconds(0.5f);
            black.from = 1f;
            black.to = 0f;
            black.ResetToBeginning();
            black.enabled = true;
            yield return new WaitForSeconds(1f);
            StartProcess();
        }
        else
        {
            GameManager.instance._informationManager.isLock = false;
            GlobalMethod.instance.Save();
        }
        yield return 0;
    }

    IEnumerator Chapter1_2250()
    {
        GameManager.instance._systemMessageManager.Init("6024", true);
        yield return 0;
    }

    /// <summary>
    /// Breathing-minigame failure: retry through step 2999 with "TempState", otherwise the J image
    /// and the breathing-failure text before GameOver.
    /// </summary>
    IEnumerator Chapter1_2251()
    {
        instance.black.from = 0.5f;
        instance.black.to = 1f;
        instance.black.ResetToBeginning();
        instance.black.enabled = true;
        yield return new WaitForSeconds(1f);
        if (PlayerPrefs.HasKey("TempState"))
        {
            state = 2998;
            NextProcess();
        }
        else
        {
            print("Game Over Breathe Mini Game");
            GameOverTA.GetComponent<UISprite>().spriteName = "GameOver_J";
            GameOverLabel.GetComponent<UILocalize>().key = Localization.Get("MiniGameBreatheFail");
            GameOverLabel.GetComponent<UILocalize>().Localize();
            GameOverLabel.alpha = 1f;
            GameOverBG.enabled = true;
            GameOverTA.enabled = true;
            yield return new WaitForSeconds(3f);
            GlobalMethod.instance.GameOver();
            GameManager.instance._informationManager.isLock = false;
        }

        yield return 0;
    }

    /// <summary>
    /// Forwards straight to step 2260.
    /// </summary>
    IEnumerator Chapter1_2259()
    {
        NextProcess();
        yield return 0;
    }

    
    IEnumerator Chapter1_2260()
    {
        GameManager.instance._systemMessageManager.Init("6031", true);
        yield return 0;
    }

    IEnumerator Chapter1_2261()
    {
        GameManager.instance._dialogManager.StartDialog(23, false);
        yield return 0;
    }

    /// <summary>
    /// Failure after dialog 23: retry through step 2999, or the J image and the first
    /// receive-failure text before GameOver.
    /// </summary>
    IEnumerator Chapter1_2262()
    {
        instance.black.from = 0.5f;
        instance.black.to = 1f;
        instance.black.ResetToBeginning();
        instance.black.enabled = true;
        yield return new WaitForSeconds(1f);
        if (PlayerPrefs.HasKey("TempState"))
        {
            state = 2998;
            NextProcess();
        }
        else
        {
            print("Game Over Receive Mini Game");
            GameOverTA.GetComponent<UISprite>().spriteName = "GameOver_J";
            GameOverLabel.GetComponent<UILocalize>().key = Localization.Get("MiniGameReceiveGameOver1");
            GameOverLabel.GetComponent<UILocalize>().Localize();
            GameOverLabel.alpha = 1f;
            GameOverBG.enabled = true;
            GameOverTA.enabled = true;
            yield return new WaitForSeconds(3f);
            GlobalMethod.instance.GameOver();
            GameManager.instance._informationManager.isLock = false;
        }

        yield return 0;
    }

    /// <summary>
    /// Forwards straight to step 2270.
    /// </summary>
    IEnumerator Chapter1_2269()
    {
        NextProcess();
        yield return 0;
    }

    IEnumerator Chapter1_2270()
    {
        GameManager.instance._systemMessageManager.Init("6031a", true);
        yield return 0;
    }

    /// <summary>
    /// Same outcome as step 2262, reached after message "6031a".
    /// </summary>
    IEnumerator Chapter1_2271()
    {
        instance.black.from = 0.5f;
        instance.black.to = 1f;
        instance.black.ResetToBeginning();
        instance.black.enabled = true;

        yield return new WaitForSeconds(1f);
        if (PlayerPrefs.HasKey("TempState"))
        {
            state = 2998;
            NextProcess();
        }
        else
        {
            print("Game Over Receive Mini Game");
            GameOverTA.GetComponent<UISprite>().spriteName = "GameOver_J";
            GameOverLabel.GetComponent<UILocalize>().key = Localization.Get("MiniGameReceiveGameOver1");
            GameOverLabel.GetComponent<UILocalize>().Localize();
            GameOverLabel.alpha = 1f;
            GameOverBG.enabled = true;
            GameOverTA.enabled = true;
            yield return new WaitForSeconds(3f);
            GlobalMethod.instance.GameOver();
            GameManager.instance._informationManager.isLock = false;
        }

        yield return 0;
    }

    IEnumerator Chapter1_2280()
    {
        GameManager.instance._systemMessageManager.Init("6027", true);
        yield return 0;
    }

    IEnumerator Chapter1_2281()
    {
        GameManager.instance._systemMessageManager.Init("6028a", true);
        yield return 0;
    }
    IEnumerator Chapter1_2282()
    {
        GameManager.instance._systemMessageManager.Init("6028b", true);
        yield return 0;
    }

    /// <summary>
    /// Failure after messages "6028a" and "6028b": retry through step 2999, or the B image and the
    /// carburetor-failure text before GameOver.
    /// </summary>
    IEnumerator Chapter1_2283()
    {
        instance.black.from = 0.5f;
        instance.black.to = 1f;
        instance.black.ResetToBeginning();
        instance.black.enabled = true;
        yield return new WaitForSeconds(1f);
        if (PlayerPrefs.HasKey("TempState"))
        {
            state = 2998;
            NextProcess();
        }
        else
        {
            print("Game Over");
            GameOverTA.GetComponent<UISprite>().spriteName = "GameOver_B";
            GameOverLabel.GetComponent<UILocalize>().key = Localization.Get("MiniGameCarburetorFail");
            GameOverLabel.GetComponent<UILocalize>().Localize();
            GameOverLabel.alpha = 1f;
            GameOverBG.enabled = true;
            GameOverTA.enabled = true;
            yield return new WaitForSeconds(3f);
            GlobalMethod.instance.GameOver();
            GameManager.instance._informationManager.isLock = false;
        }

        yield return 0;
    }

    /// <summary>
    /// Locks input before minigame panel 15 is shown in step 2301.
    /// </summary>
    IEnumerator Chapter1_2300()
    {
        GameManager.instance._informationManager.isLock = true;
        GameManager.instance._systemMessageManager.Init("6030", true);
        yield return 0;
    }

    IEnumerator Chapter1_2301()
    {
        GameManager.instance._informationManager.miniGameList[15].alpha = 1f;
        GameManager.instance._informationManager.miniGameList[15].gameObject.SetActive(true);
        yield return 0;
    }

    IEnumerator Chapter1_2302()
    {
        GameManager.instance._systemMessageManager.Init("6032", true);
        yield return 0;
    }

    IEnumerator Chapter1_2303()
    {
        GameManager.instance._dialogManager.StartDialog(18, false);
        yield return 0;
    }

    IEnumerator Chapter1_2304()
    {
        GameManager.instance._systemMessageManager.Init("6033", true);
        yield return 0;
    }
    /// <summary>
    /// Sets "AfterJDialog" to 4, swaps entry 4110 for 4112 and marks the C part as ready.
    /// </summary>
    IEnumerator Chapter1_2305()
    {
        PlayerPrefs.SetInt("AfterJDialog", 4);
        GameManager.instance._informationManager.UnactiveInformation("4110");
        GameManager.instance._informationManager.ActiveInformation("4112");
        GameManager.instance._systemMessageManager.Init("6034", true);
        PlayerPrefs.SetInt("ClearCReadyInHidden", 1);
        yield return 0;
    }

    /// <summary>
    /// Same three-flag check as step 2112.
    /// </summary>
    IEnumerator Chapter1_2306()
    {
        if (PlayerPrefs.GetInt("ClearAReadyInHidden") == 1 && PlayerPrefs.GetInt("ClearBReadyInHidden") == 1 && PlayerPrefs.GetInt("ClearCReadyInHidden") == 1)
        {
            black.from = 0f;
            black.to = 1f;
            black.ResetToBeginning();
            black.enabled = true;
            yield return new WaitForSeconds(1f);
            GameManager.instance._mapManager.InstanceMove(6);
            state = 2399;
            yield return new WaitForSeconds(0.5f);
            black.from = 1f;
            black.to = 0f;
            black.ResetToBeginning();
            black.enabled = true;
            yield return new WaitForSeconds(1f);
            StartProcess();
        }
        else
        {
            GameManager.instance._informationManager.isLock = false;
            GlobalMethod.instance.Save();
        }
        yield return 0;
    }

    /// <summary>
    /// Saves and forwards to step 2401 with input locked.
    /// </summary>
    IEnumerator Chapter1_2400()
    {
        GlobalMethod.instance.Save();
        GameManager.instance._informationManager.isLock = true;
        NextProcess();
        yield return 0;
    }

    /// <summary>
    /// Fades to black, moves to room 0 and locks every room, then shows the D room computer and the
    /// 4604_1 popup without its close button.
    /// </summary>
    IEnumerator Chapter1_2401()
    {
        black.from = 0f;
        black.to = 1f;
        black.ResetToBeginning();
        black.enabled = true;
        yield return new WaitForSeconds(1f);
        GameManager.instance._mapManager.Move(0);
        GameManager.instance._mapManager.AllRoomLock();
        DRoomPC.alpha = 1.0f;
        GameManager.instance._popupManager.Popup[(int)PopupType.P_4604_1].alpha = 1f;
        GameManager.instance._popupManager.Popup[(int)PopupType.P_4604_1].GetComponent<PopupControl>().CloseBtn.SetActive(false);
        // Adds one to the D clear count, counting from 0 when the key is missing, and clears
        // achievement D; the typing effect starts after the fade in.
        PlayerPrefs.SetInt("DClearCount", PlayerPrefs.GetInt("DClearCount", 0) + 1);
        GameManager.instance._achievementManager.ClearAchievement("ACHIEVEMENT_ID_D");
        GameManager.instance._mapManager.AllRoomLock();
        black.from = 1f;
        black.to = 0f;
        black.ResetToBeginning();
        black.enabled = true;
        yield return new WaitForSeconds(1f);
        GameManager.instance._popupManager.Popup[(int)PopupType.P_4604_1].GetComponent<TypingEffectModule>().StartTitleTyping();
        yield return 0;
    }

    /// <summary>
    /// After two seconds moves on to step 2403 only when D has been cleared and all three profiles
    /// are at 99 or more percent (the ints are compared as floats, so 99 passes). Otherwise state
    /// 2499 makes the advance after message "6100" run step 2500.
    /// </summary>
    IEnumerator Chapter1_2402()
    {
        yield return new WaitForSeconds(2f);
        if(PlayerPrefs.GetInt("DClearCount") > 0 && PlayerPrefs.GetInt("AProfilePercent") >= 99f && PlayerPrefs.GetInt("BProfilePercent") >= 99f && PlayerPrefs.GetInt("CProfilePercent") >= 99f){
            NextProcess();
        }else{
            state = 2499;
            GameManager.instance._systemMessageManager.Init("6100", true);
        }
        yield return 0;
    }

    /// <summary>
    /// Hides the map and, unless the player is already in room 0, fades out, moves there and fades
    /// in; then advances by itself to step 2404.
    /// </summary>
    IEnumerator Chapter1_2403()
    {
        UIManager.instance.HideMapPanel();
        if (GameManager.instance._mapManager.ReturnCurrentPosition() == 0)
        {
        }
        else
        {
            black.from = 0f;
            black.to = 1f;
            black.ResetToBeginning();
            black.enabled = true;
            yield return new WaitForSeconds(1f);
            GameManager.instance._mapManager.InstanceMove(0);
            yield return new WaitForSeconds(1f);
            black.from = 1f;
            black.to = 0f;
            black.ResetToBeginning();
            black.enabled = true;
            yield return new WaitForSeconds(1f);
        }
        StartProcess();
        yield return 0;
    }

    IEnumerator Chapter1_2404()
    {
        GameManager.instance._systemMessageManager.Init("6101", true);
        yield return 0;
    }

    /// <summary>
    /// Shows the D room computer without its close button, so the chain waits on it.
    /// </summary>
    IEnumerator Chapter1_2405()
    {
        DRoomPCCloseBtn.SetActive(false);
        DRoomPC.alpha = 1.0f;
        yield return 0;
    }
    
    IEnumerator Chapter1_2406()
    {
        yield return 0;
    }

    /// <summary>
    /// Final step. If hidden item D has not been taken yet, the "GetHiddenItemD" flag is set and
    /// the item panel is shown. Otherwise the game returns to the previous scene.
    /// </summary>
    IEnumerator Chapter1_2500()
    {
        GlobalMethod.instance.DataInit();
        if (PlayerPrefs.GetInt("GetHiddenItemD") == 0)
        {
            PlayerPrefs.SetInt("GetHiddenItemD", 1);
            hiddenItemControl.ShowItemPanel();
        }
        else
        {
            GlobalMethod.instance.MovePrevScene();
        }
        yield return 0;
    }

    /// <summary>
    /// Runs two timers each frame: the playtime check after Chapter1_100, and the hidden-chapter
    /// cycles that set the room flags.
    /// </summary>
    void Update()
    {
        if (isCheckTime)
        {
            checkTime += Time.deltaTime;
            // Sends the ten-minute event once at 600 s and the thirty-minute event at 1800 s; the
            // second also stops the counter, so neither repeats.
            if (checkTime >= 600.0f && isTenMin)
            {
                isTenMin = false;
                GAv3Control.instance.ThrowData("Player is over 10m");
            }
            if (checkTime >= 1800.0f)
            {
                isCheckTime = false;
                GAv3Control.instance.ThrowData("Player is over 30m");
            }

        }


        if (isHiddenChapterStart)
        {
            aTime = aTime + Time.deltaTime;
            // bTime advances only while "HiddenBRoute" is 0; otherwise it is held at 80 further
            // down.
            if (PlayerPrefs.GetInt("HiddenBRoute") == 0)
            {
                bTime = bTime + Time.deltaTime;
            }

            // aTime repeats every 120 s: A is closed below 50 s and opens at 50 s, J gets its
            // warning from 55 s and is closed from 60 s to 110 s, A gets its warning above 115 s,
            // and at 120 s the counter returns to 0 with A closed again. At aTime 70, for example,
            // J is closed and A is open.
            if (aTime >= 120f)
            {
                aTime = 0f;
                isARoomNoEntry = true;
                isJRoomNoEntry = false;
                isARoomNoPreEntry = false;
                isJRoomNoPreEntry = false;
            }
            else if (aTime < 120f && aTime > 115f)
            {
                isARoomNoPreEntry = true;
            }
            else if (aTime < 115f && aTime >= 110f)
            {
                isJRoomNoEntry = false;
            }
            else if (aTime < 110f && aTime >= 60f)
            {
                isJRoomNoEntry = true;
                isJRoomNoPreEntry = false;
            }
            else if (aTime < 60f && aTime >= 55f)
            {
                isJRoomNoPreEntry = true;
            }
            else if (aTime < 55f && aTime >= 50f)
            {
                isARoomNoEntry = false;
            }
            else if (aTime < 50f)
            {
                isARoomNoEntry = true;
                isJRoomNoEntry = false;
                isARoomNoPreEntry = false;
                isJRoomNoPreEntry = false;
            }

            if (PlayerPrefs.GetInt("HiddenBRoute") == 0)
            {
                // bTime repeats every 110 s: B is closed from 60 s, warned between 55 s and 60 s
                // and open below 50 s; between 50 s and 55 s the flags keep their previous values,
                // and on the reset frame they stay set until bTime is next read below 50.
                if (bTime >= 110f)
                {
                    bTime = 0f;
                }
                else if (bTime >= 60f && bTime < 110f)
                {
                    isBRoomNoEntry = true;
                    isBRoomNoPreEntry = false;
                }
                else if (bTime > 55 && bTime < 60f)
                {
                    isBRoomNoPreEntry = true;
                }
                else if (bTime < 50f)
                {
                    isBRoomNoPreEntry = false;
                    isBRoomNoEntry = false;
                }
            }
            else
            {
                // With the B route done, the counter is pinned at 80 and the B flags keep whatever
                // values they had.
                bTime = 80f;
            }
        }
    }

    /// <summary>
    /// Records that a pause was seen, so that a resume event is sent only after a matching pause.
    /// </summary>
    bool bPaused = false;

    /// <summary>
    /// Sends the pause and resume events through GAv3Control.
    /// </summary>
    private void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            //start
            bPaused = true;
            GAv3Control.instance.ThrowData("App Pause");
        }
        else if (bPaused)
        {
            //stop
            bPaused = false;
            GAv3Control.instance.ThrowData("App Resume");
        }
    }

    /// <summary>
    /// The getters report the flags as of the last Update; they only change while the hidden timers
    /// are running.
    /// </summary>
    public bool ReturnARoomNoEntry()
    {
        return isARoomNoEntry;
    }
    public bool ReturnARoomNoPreEntry()
    {
        return isARoomNoPreEntry;
    }

    public bool ReturnBRoomNoEntry()
    {
        return isBRoomNoEntry;
    }

    public bool ReturnBRoomNoPreEntry()
    {
        return isBRoomNoPreEntry;
    }

    public bool ReturnJRoomNoEntry()
    {
        return isJRoomNoEntry;
    }
    public bool ReturnJRoomNoPreEntry()
    {
        return isJRoomNoPreEntry;
    }


    /// <summary>
    /// Elapsed seconds in the current A cycle, from 0 up to 120.
    /// </summary>
    public float ReturnATime()
    {
        return aTime;
    }

    /// <summary>
    /// Elapsed seconds in the current B cycle, from 0 up to 110, or 80 while "HiddenBRoute" is not
    /// 0.
    /// </summary>
    public float ReturnBTime()
    {
        return bTime;
    }

    /// <summary>
    /// True while the hidden-chapter timers are advancing.
    /// </summary>
    public bool ReturnCheckHiddenTime()
    {
        return isHiddenChapterStart;
    }

    /// <summary>
    /// StopHiddenFlag and StartHiddenFlag pause and restart the timers without resetting aTime or
    /// bTime.
    /// </summary>
    public void StopHiddenFlag()
    {
        isHiddenChapterStart = false;
    }

    public void StartHiddenFlag()
    {
        isHiddenChapterStart = true;
    }

    /// <summary>
    /// Sends a final event when the application quits.
    /// </summary>
    void OnApplicationQuit()
    {
        GAv3Control.instance.ThrowData("App Quit");
    }
}
