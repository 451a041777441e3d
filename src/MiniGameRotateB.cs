/*
 * Runs a timed 9-row by 6-column rotation puzzle. Setting loads each cell's answer and type from
 * JSON and places the child blocks. OpenMiniGame resets the blocks, which needs the blocks array
 * already filled, and opens the information panel, which holds the clock still. Update counts down
 * from 120 seconds while isGameStart is true. Clicks reach Check: all 54 blocks correct starts
 * ClearProcess, and a timer reaching zero starts GameOver. ShowInformation, HideInformation and
 * StartGame switch the clock off and on.
 */
using UnityEngine;
using System.Collections;
using SimpleJSON;

public class MiniGameRotateB : MonoBehaviour {

    public UIPanel miniGamePanel;
    public int[] game;
    public MiniGameRotateBlock[] blocks;
    public UISprite[] sprite;
    JSONNode node;
    public TextAsset file;
    public int[] correctAnswer;
    public GameObject box;
    public GameObject next;
    public UILabel timerLabel;
    public GameObject information;

    bool isGameComplete;
    bool isGameStart;
    /// <summary>
    /// Blocks are indexed row by row as i * width + j, so the grid holds 9 * 6 = 54 cells.
    /// </summary>
    int height = 9;
    int width = 6;

    float time = 120.0f;

    public void Setting()
    {
        blocks = new MiniGameRotateBlock[height * width];
        node = JSONNode.Parse(file.text);
        correctAnswer = new int[height * width];
        time = 120.0f;
        for (int i = 0; i < height; i++)
        {
            for (int j = 0; j < width; j++)
            {
                string str = i + string.Empty + j;
                blocks[i * width + j] = box.transform.FindChild(str).GetComponent<MiniGameRotateBlock>();
                blocks[i * width + j].answer = correctAnswer[i * width + j] = node[i * width + j]["answer"].AsInt;
                blocks[i * width + j].type = (RotateMiniGameBlockType)node[i * width + j]["type"].AsInt;
                // Cells are 102 units apart starting from about (-253.8, 454.8), so row 8, column
                // 5 lands at about (256.2, -361.2).
                blocks[i * width + j].transform.localPosition = new Vector2(-254 + j * 102 + 0.2f, 455 - i * 102 - 0.2f);
                blocks[i * width + j].i = i * width + j;
                blocks[i * width + j].GetComponent<UISprite>().MakePixelPerfect();
            }
        }
    }

    public void StartGame()
    {
        isGameStart = true;
    }

    public void ShowInformation() 
    {
        isGameStart = false;
        information.SetActive(true);
    }

    public void HideInformation()
    {
        isGameStart = true;        
        information.SetActive(false);
    }

    public bool ReturnComplete()
    {
        return isGameComplete;
    }


    void Awake()
    {
        game = new int[width * height];
        for (int i = 0; i < height * width; i++)
        {
            game[i] = 0;
        }
    }

    void Update()
    {
        if (!isGameStart)
        {
            return;
        }

        // Check stops the clock itself when it starts ClearProcess, so this path does not start
        // the clear a second time on the next frame.
        if (isGameComplete)
        {
            isGameStart = false;
            StartCoroutine(ClearProcess());
        }
        else
        {
            time -= Time.deltaTime;
            // Mathf.Round rounds halves to the even number, so 59.5 shows as 60 and 58.5 as 58.
            timerLabel.text = Mathf.Round(time).ToString();
            if (time <= 0.0f)
            {
                isGameStart = false;
                StartCoroutine(GameOver());
            }
        }
    }

    public void MiniGameReset()
    {
        for (int i = 0; i < height * width; i++)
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

    void Check()
    {
        int count = 0;
        for (int i = 0; i < height * width; i++)
        {
            if (blocks[i].ReturnValue())
            {
                count++;
            }
        }

        if (count == height * width)
        {
            isGameComplete = true;
            isGameStart = false;
            print("game clear");
            StartCoroutine(ClearProcess());
        }
    }

    IEnumerator ClearProcess()
    {
        // The flags are saved before the delays, so they stay set even if the object is turned off
        // during the wait.
        PlayerPrefs.SetInt("OpenPanel", 1);
        PlayerPrefs.SetInt("SetBFact8", 1);
        yield return new WaitForSeconds(0.5f);
        EffectSoundManager.instance.PlaySound(EffectSound.MiniGameClear);
        yield return new WaitForSeconds(1.0f);
        CloseMiniGame();
        GameManager.instance.NextProcess();
        next.SetActive(false);
        // Turning this object off stops its coroutines, so this must stay the last step.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Each game over adds one to a saved counter that starts at 1. It then fades the shared black
    /// tween from 0 to 0.5, waits a second, and sets state to 389 before NextProcess.
    /// </summary>
    IEnumerator GameOver()
    {
        if (!PlayerPrefs.HasKey("BGameOverCount"))
        {
            PlayerPrefs.SetInt("BGameOverCount", 1);
        }
        else
        {
            PlayerPrefs.SetInt("BGameOverCount", PlayerPrefs.GetInt("BGameOverCount") + 1);
        }

        Chapter1Control.instance.black.from = 0;
        Chapter1Control.instance.black.to = 0.5f;
        Chapter1Control.instance.black.ResetToBeginning();
        Chapter1Control.instance.black.enabled = true;
        yield return new WaitForSeconds(1.0f);
        Chapter1Control.instance.state = 389;
        GameManager.instance.NextProcess();
    }

    public void OpenMiniGame()
    {
        GameManager.instance.CameraLock();
        MiniGameReset();
        ShowInformation();
        miniGamePanel.alpha = 1.0f;
    }

    public void CloseMiniGame()
    {
        GameManager.instance.CameraUnLock();
        miniGamePanel.alpha = 0.0f;
    }
}
