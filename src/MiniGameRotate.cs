/*
 * Runs a 6 by 6 rotation puzzle. Setting reads each cell's answer and type from a JSON text asset,
 * finds the child block named by row and column, places it and records its index; MiniGameReset
 * then clears the game array and calls Init on each block. Clicks come back through ClickBlock,
 * and Check counts the blocks whose ReturnValue is true. When all 36 are true, Check marks
 * completion and runs ClearProcess, which closes the panel, posts a message, turns off two
 * information entries and saves a clear flag.
 */
using UnityEngine;
using System.Collections;
using SimpleJSON;

public class MiniGameRotate : MonoBehaviour {

    public UIPanel miniGamePanel;
    public int[] game;
    public Chapter2MiniGameBlock[] blocks;
    public UISprite[] sprite;
    JSONNode node;
    public TextAsset file;
    bool isComplete;
    public int[] correctAnswer;
    public GameObject box;
    public GameObject next;


    public bool ReturnComplete()
    {
        return isComplete;
    }

    public void Setting()
    {   
        // OpenMiniGame runs this before its reset, which calls Init on these blocks.
        blocks = new Chapter2MiniGameBlock[36];
        node = JSONNode.Parse(file.text);
        correctAnswer = new int[54];
        for (int i = 0; i < 6; i++)
        {
            for (int j = 0; j < 6; j++)
            {
                // The child name joins row and column, so row 2, column 3 looks up "23". The JSON
                // is read row by row as entry i * 6 + j.
                string str = i + string.Empty + j;
                blocks[i * 6 + j] = box.transform.FindChild(str).GetComponent<Chapter2MiniGameBlock>();
                blocks[i * 6 + j].answer = correctAnswer[i * 6 + j] = node[i * 6 + j]["answer"].AsInt;
                blocks[i * 6 + j].type = (RotateMiniGameBlockType)node[i * 6 + j]["type"].AsInt;
                // Cells sit 80 units apart starting from (-200, 400), so row 5, column 5 lands at
                // (200, 0).
                blocks[i * 6 + j].transform.localPosition = new Vector2(-200 + j * 80, 400 - i * 80);
                blocks[i * 6 + j].i = i * 6 + j;
                blocks[i * 6 + j].GetComponent<UISprite>().spriteName = "RotateGameClamp";
                blocks[i * 6 + j].GetComponent<UISprite>().MakePixelPerfect();
            }
        }
    }

    void Awake()
    {
        game = new int[36];
        for(int i = 0; i < 36; i++)
        {
            game[i] = 0;
        }
    }

    public void MiniGameReset()
    {
        for (int i = 0; i < 36; i++)
        {
            game[i] = 0;
            blocks[i].Init();
        }
    }

    public void ClickBlock(int i, int index)
    {
        game[i] = index;
        Check();
    }

    /// <summary>
    /// Completion is judged from each block's own ReturnValue, not from the game array that
    /// ClickBlock fills.
    /// </summary>
    void Check()
    {
        int count = 0;
        for (int i = 0; i < 36; i++)
        {
            if (blocks[i].ReturnValue())
            {
                count++;
            }
        }

        if (count == 36)
        {
            isComplete = true;
            StartCoroutine("ClearProcess");
            print("game clear");
        }
    }

    IEnumerator ClearProcess()
    {
        yield return new WaitForSeconds(0.5f);
        EffectSoundManager.instance.PlaySound(EffectSound.MiniGameClear);
        yield return new WaitForSeconds(1.0f);
        CloseMiniGame();
        GameManager.instance._systemMessageManager.Init("4305", false);
        GameManager.instance._informationManager.UnactiveInformation("4302");
        GameManager.instance._informationManager.UnactiveInformation("4304");
        PlayerPrefs.SetInt("ClearMiniGameRotateA", 1);
    }

    public void OpenMiniGame()
    {
        GameManager.instance.CameraLock();
        Setting();
        MiniGameReset();
        miniGamePanel.alpha = 1.0f;
        // The description plays only while the PlayerPrefs flag is still 0, so it shows once.
        if (PlayerPrefs.GetInt("ShowMiniGameRotateInformation") == 0)
        {
            StartCoroutine(Description());
        }
    }
   
    IEnumerator Description()
    {
        print("description");
        yield return new WaitForEndOfFrame();
        GameManager.instance._systemMessageManager.Init("MiniGameRotateInformation1", false);
        PlayerPrefs.SetInt("ShowMiniGameRotateInformation", 1);
    }

    public void CloseMiniGame()
    {
        GameManager.instance.CameraUnLock();
        miniGamePanel.alpha = 0.0f;
    }
}
