/*
 * Runs a nine-button colour puzzle. Each MiniGameSelectBlock cycles its colour and reports it
 * through ClickBlock, which stores it in game, and Check compares game with correctAnswer cell by
 * cell. When all nine match, ClearProcess lights the notice, saves a clear flag and hides the
 * panel. If "Off4005" is still 0, it then picks one of three outcomes from route flags and
 * inventory. OpenMiniGame resets unless the puzzle is already solved; CloseMiniGame only hides the
 * panel and unlocks the camera.
 */
using UnityEngine;
using System.Collections;

public class MiniGameSelect : MonoBehaviour {

    public UIPanel miniGamePanel;           //미니게임 Panel
    int[] game;
    MiniGameSelectBlock[] blocks;
    public UISprite[] sprite;
    bool isComplete;
    int[] correctAnswer;
    public UISprite clearNoticeSprite;      //9개가 다 맞으면 등장하는 스프라이트    
    public GameObject next;


    public bool ReturnComplete()
    {
        return isComplete;
    }

    void Awake()
    {
        game = new int[9];
        blocks = new MiniGameSelectBlock[9];
        for (int i = 0; i < 9; i++)
        {
            // Blocks are taken from the sprite array, which must hold at least nine entries
            // carrying MiniGameSelectBlock. Each block's own index comes from its object name,
            // which must match its slot here.
            blocks[i] = sprite[i].GetComponent<MiniGameSelectBlock>();
        }
        correctAnswer = new int[9];
        // Values follow the colour steps in MiniGameSelectBlock: 0 black, 1 white, 2 green, 3
        // blue, 4 red. So cell 0 needs four clicks from black to reach red.
        correctAnswer[0] = 4;
        correctAnswer[1] = 0;
        correctAnswer[2] = 1;
        correctAnswer[3] = 2;
        correctAnswer[4] = 3;              
        correctAnswer[5] = 2;
        correctAnswer[6] = 1;
        correctAnswer[7] = 0;
        correctAnswer[8] = 1;
    }

    //힌트 게임 리셋함수
    public void MiniGameReset()
    {
        // Once solved, the reset is skipped, so reopening shows the solved colours and game keeps
        // the answer.
        if (isComplete)
        {
            return;
        }
        for (int i = 0; i < 9; i++)
        {
            game[i] = 0;
            blocks[i].Init();
        }
    }

    //블럭을 눌렀을 때 실행하는 함수
    public void ClickBlock(int i, int index)
    {
        game[i] = index;
        Check();
    }

    void Check()
    {
        int count = 0;
        for (int i = 0; i < 9; i++)
        {
            if (game[i] == correctAnswer[i])
            {
                count++;
            }
        }

        if (count == 9)
        {
            isComplete = true;
            StartCoroutine("ClearProcess");
            print("game clear");
        }
    }

    IEnumerator ClearProcess()
    {
        yield return new WaitForSeconds(0.5f);
        clearNoticeSprite.spriteName = "light_green";
        EffectSoundManager.instance.PlaySound(EffectSound.MiniGameClear);
        PlayerPrefs.SetInt("ClearMiniGameSelect", 1);
        yield return new WaitForSeconds(1.5f);
        miniGamePanel.alpha = 0.0f;    // 투명패널 활성화

        if (PlayerPrefs.GetInt("Off4005") == 0)
        {
            // Either route flag shows message "4008a", then saves and turns off three information
            // entries. Otherwise, holding item 1305 swaps it for 1003, sets route flags, and sets
            // state to 449 when CClearCount is 0 or to 400 otherwise. With neither, only "4005" is
            // saved and turned off.
            if (PlayerPrefs.GetInt("ARoute") == 1 || PlayerPrefs.GetInt("BRoute") == 1)
            {
                GameManager.instance._systemMessageManager.Init("4008a", false);
                PlayerPrefs.SetInt("Off4005", 1);
                PlayerPrefs.SetInt("Off4006", 1);
                PlayerPrefs.SetInt("Off4007", 1);
                GameManager.instance._informationManager.UnactiveInformation("4005");
                GameManager.instance._informationManager.UnactiveInformation("4006");
                GameManager.instance._informationManager.UnactiveInformation("4007");
            }
            else if (GameManager.instance._inventoryManager.FindItem(1305))
            {
                GameManager.instance._systemMessageManager.Init("4006a", true);
                GameManager.instance._inventoryManager.ChangeItem(1305, 1003, false);
                PlayerPrefs.SetInt("CRoute", 1);
                PlayerPrefs.SetInt("Off", 1);
                GameManager.instance._informationManager.ActiveInformation("4313");
                GameManager.instance._informationManager.UnactiveInformation("4202");

                if (PlayerPrefs.GetInt("CClearCount") == 0)
                {
                    Chapter1Control.instance.state = 449;
                }
                else
                {
                    Chapter1Control.instance.state = 400;
                }
            }
            else
            {
                PlayerPrefs.SetInt("Off4005", 1);
                GameManager.instance._systemMessageManager.Init("4005b", true);
                GameManager.instance._informationManager.UnactiveInformation("4005");
            }
        }

    }

    /// <summary>
    /// Toggles a cell between 0 and 1 with black and white sprites, without running Check.
    /// </summary>
    private void Reverse(int i)
    {
        if (game[i] == 0)
        {
            game[i] = 1;
            sprite[i].spriteName = "WhiteButtonInMiniGame";
        }
        else
        {
            game[i] = 0;
            sprite[i].spriteName = "BlackButtonInMiniGame";
        }
    }

    //미니게임을 열 때
    public void OpenMiniGame()
    {
        GameManager.instance.CameraLock();
        MiniGameReset(); //open할 때 힌트 초기화
        miniGamePanel.alpha = 1.0f;
        
    }

    //미니게임을 닫을 때
    public void CloseMiniGame()
    {
        GameManager.instance.CameraUnLock();
        miniGamePanel.alpha = 0.0f;        
    }

}
