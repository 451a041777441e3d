/*
 * Tracks six code blocks through Unlocking, where each block reports whether its digit matches.
 * When all six match, it marks the puzzle done, swaps two information entries, saves a clear flag
 * and runs ClearProcess. ClearProcess starts the tween, plays the clear sound and hides the panel.
 * Show and Hide pair the panel's alpha with a camera lock and unlock.
 */
using UnityEngine;
using System.Collections;

public class MiniGamePassword : MonoBehaviour {

    private bool[] answer;
    public bool isCompleted;
    public TweenAlpha ta;

    // Use this for initialization
    void Awake()
    {
        isCompleted = false;
        answer = new bool[6];
    }
	public void Unlocking(int name, bool isMatched)
    {
        // name is the block's slot and must be 0 to 5. The count is rebuilt from all six slots on
        // every call, so a block that turns wrong again lowers it.
        answer[name] = isMatched;
        int count = 0;
        for (int i = 0; i < 6; i++)
        {
            if (answer[i])
            {
                count++;
            }
        }

        if (count >= 6)
        {
            print("game clear");
            isCompleted = true;
            GameManager.instance._informationManager.ActiveInformation("4201");
            GameManager.instance._informationManager.UnactiveInformation("4200");
            PlayerPrefs.SetInt("ClearMiniGamePassword", 1);
            StartCoroutine("ClearProcess");
        }
    }

    IEnumerator ClearProcess()
    {
        ta.enabled = true;
        yield return new WaitForSeconds(0.5f);
        EffectSoundManager.instance.PlaySound(EffectSound.MiniGameClear);
        yield return new WaitForSeconds(1.0f);
        Hide(); // 투명패널 활성화
    }

    public void Show()
    {
        GameManager.instance.CameraLock();
        gameObject.GetComponent<UIPanel>().alpha = 1.0f;
    }

    public void Hide()
    {
        GameManager.instance.CameraUnLock();
        gameObject.GetComponent<UIPanel>().alpha = 0.0f;
    }
}
