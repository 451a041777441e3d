/*
 * Keeps the same six-slot tally as the first password puzzle, but a clear needs only five matches.
 * A clear saves a flag, swaps information entries and runs ClearProcess. After the sound and the
 * hide, ClearProcess gives item 1309 with a message when isGetItem(0) holds. Show also plays a
 * one-time description, remembered in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class MiniGamePassword2 : MonoBehaviour {

    private bool[] answer;
    public bool isCompleted;
    public TweenAlpha ta;
    private int count;

    // Use this for initialization
    void Awake()
    {
        isCompleted = false;
        answer = new bool[6];
    }
	public void Unlocking(int name, bool isMatched)
    {
        answer[name] = isMatched;
        count = 0;
        for (int i = 0; i < 6; i++)
        {
            if (answer[i])
            {
                count++;
            }
        }

        // Five of six is enough, so one block may stay wrong. Because blocks report their random
        // start values from Start, a clear can fire before any click if five starts already match.
        if (count >= 5)
        {
            print("game clear");
            isCompleted = true;
            GameManager.instance._informationManager.ActiveInformation("4502");
            GameManager.instance._informationManager.UnactiveInformation("4501");
            PlayerPrefs.SetInt("ClearMiniGamePassword2", 1);
            StartCoroutine("ClearProcess");
        }
    }

    IEnumerator ClearProcess()
    {
        yield return new WaitForSeconds(0.5f);
        EffectSoundManager.instance.PlaySound(EffectSound.MiniGameClear);
        yield return new WaitForSeconds(1.0f);
        Hide(); // 투명패널 활성화
        if (GameManager.instance._inventoryManager.isGetItem(0))
        {
            GameManager.instance._inventoryManager.InputItem(1309, false);
            GameManager.instance._systemMessageManager.Init("4502", false);
        }
    }

    public void Show()
    {
        GameManager.instance.CameraLock();
        gameObject.GetComponent<UIPanel>().alpha = 1.0f;
        if (PlayerPrefs.GetInt("ShowMiniGameBoxInformation") == 0)
        {
            StartCoroutine(Description());
        }
    }

    IEnumerator Description()
    {
        // The message starts at the end of a frame after Show has set the panel visible, not
        // inside Show itself.
        yield return new WaitForEndOfFrame();
        GameManager.instance._systemMessageManager.Init("MiniGameBoxInformation1", false);
        PlayerPrefs.SetInt("ShowMiniGameBoxInformation", 1);
    }

    public void Hide()
    {
        GameManager.instance.CameraUnLock();
        gameObject.GetComponent<UIPanel>().alpha = 0.0f;
    }
}
