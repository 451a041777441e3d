/*
 * Six digit blocks push their values in through Unlocking. Search joins them into one number and
 * compares it with an answer chosen in Start from Chapter1Control's state, and it picks one of two
 * outcomes by the same state test. A match saves that branch's clear flag, sets the success text
 * and runs ClearProcess, which hides the panel and then grants or swaps items. Every result fades
 * a notice in and out through ShowMsg. Show gives a one-time hint for each branch.
 */
using UnityEngine;
using System.Collections;

public class MiniGamePassword3 : MonoBehaviour {

    public bool isCompleted;
    private int answer = -1;
    public TweenAlpha ta;
    private int digit1;
    private int digit2;
    private int digit3;
    private int digit4;
    private int digit5;
    private int digit6;
    private int sum;
    public UISprite Base;
    public UISprite SearchBtn;
    public UISprite Notice;
    public UILocalize label;
    void Awake()
    {
        isCompleted = false;
        // Digits start at 0 to agree with the blocks, which also start at 0 and report it from
        // their own Start.
        digit1 = digit2 = digit3= digit4 = digit5 = digit6 = 0;
    }

    IEnumerator Start()
    {
        // The answer is chosen three seconds after start; before then it is -1, which no code
        // matches.
        yield return new WaitForSeconds(3.0f);
        if (Chapter1Control.instance.state < 1500)
        {
            answer = 22406;
        }
        else
        {
            answer = 21806;
        }
    }
	/// <summary>
	/// A name outside 0 to 5 falls through the switch and changes nothing. The value is stored as
	/// given; blocks keep it within 0 to 9.
	/// </summary>
	public void Unlocking(int name, int value)
    {
        switch (name)
        {
            case 0:
                digit1 = value;
                break;
            case 1:
                digit2 = value;
                break;
            case 2:
                digit3 = value;
                break;
            case 3:
                digit4 = value;
                break;
            case 4:
                digit5 = value;
                break;
            case 5:
                digit6 = value;
                break;
        }
    }

    public void Search()
    {
        // Digits are joined into one number, so 0,2,2,4,0,6 gives 22406; a leading zero is lost,
        // so only the five lower digits matter when digit1 is 0.
        sum = digit1 * 100000 + digit2 * 10000 + digit3 * 1000 + digit4 * 100 + digit5 * 10 + digit6;
        if (sum == answer)
        {
            print("game clear");
            isCompleted = true;
            // State is read again here, while answer was fixed once in Start. If state crosses
            // 1500 after that, the branch taken here and the answer in use can come from different
            // sides.
            if(Chapter1Control.instance.state < 1500)
            {
                PlayerPrefs.SetInt("ClearMiniGamePassword3", 1);
                label.key = "MiniGamePassword3Success1";
            }
            else
            {
                PlayerPrefs.SetInt("ClearMiniGameHiddenPassword", 1);
                label.key = "MiniGamePassword3Success2";
            }
            StartCoroutine("ClearProcess");
        }
        else
        {
            label.key = "MiniGamePassword3Fail";
        }
        // Localize runs after key is set in every branch, so the label shows the text just chosen.
        label.Localize();
        StartCoroutine(ShowMsg());
    }

    /// <summary>
    /// At 0.025 per frame the notice takes about 40 frames to go from 0 to 1. It holds for 1.5
    /// seconds, then fades back out the same way. Each Search call starts another run.
    /// </summary>
    IEnumerator ShowMsg()
    {
        yield return new WaitForSeconds(0.5f);
        while(Notice.alpha < 1.0f)       {
            Notice.alpha += 0.025f;
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForSeconds(1.5f);
        while(Notice.alpha > 0.0f)       {
            Notice.alpha -= 0.025f;
            yield return new WaitForEndOfFrame();
        }
    }

    IEnumerator ClearProcess()
    {
        yield return new WaitForSeconds(0.5f);
        EffectSoundManager.instance.PlaySound(EffectSound.MiniGameClear);
        yield return new WaitForSeconds(1.0f);
        gameObject.GetComponent<UIPanel>().alpha = 0.0f;    // 투명패널 활성화
        // Below 1500, item 1004 is given only when it is not held yet and isGetItem(0) holds, and
        // state is then set to 999. Otherwise item 1014 is changed to 1016 and two route flags are
        // saved.
        if (Chapter1Control.instance.state < 1500)
        { 
                if (!GameManager.instance._inventoryManager.FindItem(1004) && GameManager.instance._inventoryManager.isGetItem(0))
                {
                    Chapter1Control.instance.state = 999;
                    GameManager.instance._inventoryManager.InputItem(1004, false);
                    GameManager.instance._systemMessageManager.Init("4004d", true);
                    GameManager.instance._informationManager.UnactiveInformation("4007");
                    PlayerPrefs.SetInt("Off4007", 1);
                }
        }
        else
        {
            GameManager.instance._inventoryManager.ChangeItem(1014, 1016, false);
            PlayerPrefs.SetInt("HiddenBRoute", 1);
            PlayerPrefs.SetInt("LockRoomB", 1);
        }
    }

    public void Show()
    {
        GameManager.instance.CameraLock();
        gameObject.GetComponent<UIPanel>().alpha = 1.0f;
        // Each branch shows its hint once; the PlayerPrefs flag stops it on later opens.
        if (Chapter1Control.instance.state < 1500)
        {
            if (PlayerPrefs.GetInt("ShowMiniGamePassword3Information1") == 0)
            {
                GameManager.instance._systemMessageManager.Init("ShowMiniGamePassword3Information1", false);
                PlayerPrefs.SetInt("ShowMiniGamePassword3Information1", 1);
            }
        }
        else
        {
            if (PlayerPrefs.GetInt("ShowMiniGamePassword3Information2") == 0)
            {
                GameManager.instance._systemMessageManager.Init("ShowMiniGamePassword3Information2", false);
                PlayerPrefs.SetInt("ShowMiniGamePassword3Information2", 1);
            }
        }        
    }

    public void Hide()
    {
        GameManager.instance.CameraUnLock();
        gameObject.GetComponent<UIPanel>().alpha = 0.0f;
    }
}
