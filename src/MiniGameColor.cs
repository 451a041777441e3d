/*
 * Runs the color-painting puzzle. SelectPalletColor stores the chosen value, and Check records
 * each painted paper in game. Check then counts how many of the first 40 entries match each
 * paper's answer, using the Japanese answer set when the Language preference says so. When all 40
 * match, ClearProcess unlocks the camera, plays the clear sound, stores the clear flag and
 * branches on the route preferences. On the A or C route it shows a system message; otherwise it
 * updates information entries and, when item 0 is held, sets the B route and runs ChangePhaseB.
 */
using UnityEngine;
using System.Collections;
using DarkTonic.MasterAudio;

/// <summary>
/// Mini game color.
/// </summary>
public class MiniGameColor : MonoBehaviour {

    /// <summary>
    /// Number of papers compared, so game and papers each need at least 40 entries.
    /// </summary>
    private const int maxValue = 40;

    private int selectColorValue;

    Color color;

    public int[] game;

    public ColorPaper[] papers;

    public bool isComplete;

    public UIPanel TimerPanel;

    public GameObject Door;

    public GameObject LockDoor;

    public MiniGameRotateB script;

    int count;

    public void SelectPalletColor(int i) {
        selectColorValue = i;
    }

    void Start() {
        Reset();
    }

    public void OpenMiniGame() {
        GameManager.instance.CameraLock();
        gameObject.GetComponent<UIPanel>().alpha = 1;
        // The description shows only until this preference is set, which Description does right
        // after showing it.
        if (PlayerPrefs.GetInt("ShowMiniGameColorInformation") == 0) {
            StartCoroutine(Description());
        }
    }

    IEnumerator Description() {
        yield return new WaitForEndOfFrame();
        GameManager.instance._systemMessageManager.Init("MiniGameColorInformation1", false, null);
        PlayerPrefs.SetInt("ShowMiniGameColorInformation", 1);
    }

    public int ReturnColorValue() {
        return selectColorValue;
    }

    public void ClosePanel() {
        GameManager.instance.CameraUnLock();
        gameObject.GetComponent<UIPanel>().alpha = 0;
    }

    /// <summary>
    /// Does nothing once complete. It clears only papers.Length entries, so game must be at least
    /// that long.
    /// </summary>
    public void Reset() {
        if (isComplete) {
            return;
        }
        for (int i = 0; i < papers.Length; i++) {
            game[i] = 0;
            papers[i].Reset();
        }
    }

    /// <summary>
    /// Records the painted value, then recounts all 40 matches from scratch. Example: with 39
    /// matching nothing happens; when the last paper matches, count becomes 40 and the clear
    /// starts.
    /// </summary>
    public void Check(int index, int color) {
        game[index] = color;

        count = 0;

        for (int i = 0; i < maxValue; i++) {
            if (PlayerPrefs.GetString("Language") == "Japanese")
            {
                if (game[i] == (int)papers[i].answerTypeInJapan)
                {
                    count++;
                }
            }
            else {
                if (game[i] == (int)papers[i].asnwerType)
                {
                    count++;
                }
            }
        }

        if (count == maxValue) {
            isComplete = true;
            print("Game Clear");

            StartCoroutine(ClearProcess());

        }
    }

    IEnumerator ClearProcess() {
        yield return new WaitForSeconds(0.5f);

        GameManager.instance.CameraUnLock();

        EffectSoundManager.instance.PlaySound(EffectSound.MiniGameClear);

        yield return new WaitForSeconds(1f);

        PlayerPrefs.SetInt("ClearMiniGameColor", 1);
        // A or C route players get a message only; the B-route item and phase change happen only
        // on the else path.
        if (PlayerPrefs.GetInt("ARoute") == 1 || PlayerPrefs.GetInt("CRoute") == 1)
        {
            GameManager.instance._systemMessageManager.Init("4404c", false, null);
        }
        else {
            GameManager.instance._informationManager.UnactiveInformation("4405");
            if (GameManager.instance._inventoryManager.isGetItem(0))
            {
                PlayerPrefs.SetInt("BRoute", 1);
                GameManager.instance._inventoryManager.InputItem(1002, false);
                GameManager.instance._informationManager.ActiveInformation("4313");
                GameManager.instance._informationManager.UnactiveInformation("4202");
                ChangePhaseB();
            }
            ClosePanel();
        }
      
        gameObject.GetComponent<UIPanel>().alpha = 0;

    }

    /// <summary>
    /// With BProfilePercent at 60 or more, it stores a flag, unlocks the control room, runs
    /// MiniGameRotateB.Setting and picks state 297. Otherwise it picks 349 when BClearCount is 0
    /// and 304 for any other count. Missing preferences read as 0, and NextProcess runs in every
    /// case.
    /// </summary>
    public void ChangePhaseB() {
        if (PlayerPrefs.GetInt("BProfilePercent", 0) >= 60) {
            PlayerPrefs.SetInt("NotClearColorGame", 1);
            GameManager.instance._informationManager.ActiveInformation("4406");
            GameManager.instance._mapManager.UnlockRoom((int)Room.Control_Room);
            script.Setting();
            Chapter1Control.instance.state = 297;
        }
        else if (PlayerPrefs.GetInt("BClearCount", 0) == 0) {
            Chapter1Control.instance.state = 349;
        }
        else {
            Chapter1Control.instance.state = 304;
        }
        Chapter1Control.instance.NextProcess();
    }
}
