/*
 * Runs a timed tapping mini-game: a 70 second countdown starts once the information panel is
 * closed, and each click forwarded to Damage is judged against the hp block the moving cursor
 * overlaps. Stages come in pairs. Finishing an even stage opens the next one at once, while
 * finishing an odd stage raises cursor speed and waits for StartState. Clearing index 9 saves the
 * result and closes the game, and running out of time starts GameOver.
 */
using UnityEngine;
using System.Collections;

public class MiniGameTiming : MonoBehaviour
{
    public UILabel[] timerLabel;
    float time;
    public UIPanel[] state;
    int index;

    public bool isClear;
    public bool isGameOver;

    public MiniGameTimingHp hpObj;
    public bool isIn;
    /// <summary>
    /// Stops StartState from reopening a stage while a pair is in progress.
    /// </summary>
    bool isGaming;
    public float speed;

    /// <summary>
    /// Stays true until HideInformation calls GameStart; the timer does not run while it is set.
    /// </summary>
    bool isReady;
    
    public GameObject information;
    void Start()
    {
        isReady = true;
        isGaming = false;
        time = 70;
        index = 0;
        isClear = false;
        isGameOver = false;

        speed = 0.5f;

        for(int i = 0; i < timerLabel.Length; ++i)
        {
            timerLabel[i].text = time.ToString();
        }

    }

    //================================================================ Information Load
    void GameStart()
    {
        GameManager.instance.CameraLock();
        isReady = false;        
    }

    public void ShowInformation()
    {
        information.SetActive(true);

    }

    public void HideInformation()
    {
        information.SetActive(false);
        GameManager.instance.NextProcess();
        GameStart();
    }


    //================================================================
    public void StartState()
    {    
        if(isGaming) { return; }
        isGaming = true;
        state[index].gameObject.SetActive(true);
    }

    /// <summary>
    /// Called by MiniGameTimingManager when a stage's hits run out. Index 9 is the last stage: it
    /// stores the clear flags, including SetAFact9 read by AProfile, locks Room.AirLock and fades
    /// Chapter1Control.black to opaque.
    /// </summary>
    public void NextState()
    {
        if(index == 9)
        {
            GameManager.instance._informationManager.isLock = true;            
            PlayerPrefs.SetInt("ClearMiniGameTiming", 1);
            PlayerPrefs.SetInt("SetAFact9", 1);
            PlayerPrefs.SetInt("AirLock", 0);
            GameManager.instance._mapManager.LockRoom((int)Room.AirLock);
            GameManager.instance._informationManager.ActiveInformation("4009");
            GameManager.instance._informationManager.UnactiveInformation("4010");

            GameManager.instance.NextProcess();
            Chapter1Control.instance.black.from = 0.0f;
            Chapter1Control.instance.black.to = 1.0f;
            Chapter1Control.instance.black.ResetToBeginning();
            Chapter1Control.instance.black.enabled = true;

            isClear = true;
            GameManager.instance._informationManager.isLock = false;
            EffectSoundManager.instance.PlaySound(EffectSound.MiniGameClear);
            gameObject.GetComponent<UIPanel>().alpha = 0.0f;
            gameObject.SetActive(false);
        }
        else
        {
            // Starting at index 0, stage 0 ends and stage 1 opens at once. When stage 1 ends,
            // index becomes 2, speed goes from 0.5 to 0.55 and StartState must be called again.
            // Stage 9 runs at 0.7.
            if(index % 2 == 0)
            {
                state[index].gameObject.SetActive(false);
                index++;
                state[index].gameObject.SetActive(true);
            }
            else
            {
                state[index].gameObject.SetActive(false);
                index++;
                speed += 0.05f;
                isGaming = false;
            }
        }
    }

    void Update()
    {
        if(isReady) { return; }
        if(isClear) { return; }
        if(isGameOver) { return; }
        time -= Time.deltaTime;

        // The labels show two decimals, e.g. 69.9834 as 69.98, instead of long floats.
        for(int i = 0; i < timerLabel.Length; ++i)
        {
            timerLabel[i].text = (Mathf.Round(time * 100) / 100.0f).ToString();
        }

        // isGameOver is set before the coroutine starts and the guard above then stops Update, so
        // GameOver starts only once.
        if(time <= 0)
        {
            isGameOver = true;
            StartCoroutine(GameOver());
        }
    }

    /// <summary>
    /// Records which hp block reported the cursor and whether it is inside; Damage reads hpObj only
    /// while isIn is true.
    /// </summary>
    public void NoticeInside(MiniGameTimingHp o, bool b)
    {
        isIn = b;
        hpObj = o;
    }

    /// <summary>
    /// Counts the failure, dims the screen to half black and after one second sends Chapter1Control
    /// to state 289.
    /// </summary>
    IEnumerator GameOver()
    {
        GameManager.instance._informationManager.isLock = true;
        if(!PlayerPrefs.HasKey("AGameOverCount")) { PlayerPrefs.SetInt("AGameOverCount", 1);}
        else
        {
            PlayerPrefs.SetInt("AGameOverCount", (PlayerPrefs.GetInt("AGameOverCount") + 1));
        }
        Chapter1Control.instance.black.from = 0.0f;
        Chapter1Control.instance.black.to = 0.5f;
        Chapter1Control.instance.black.ResetToBeginning();
        Chapter1Control.instance.black.enabled = true;
        yield return new WaitForSeconds(1.0f);
        Chapter1Control.instance.state = 289;
        GameManager.instance.NextProcess();

    }

    /// <summary>
    /// A click is a hit only while the cursor is inside a block with hp left. A miss, or a click on
    /// a spent block, costs 3 seconds.
    /// </summary>
    public void Damage()
    {
        if(isIn == true)
        {
            if(hpObj.ReturnDamage())
            {
                hpObj.Damage();
                EffectSoundManager.instance.PlaySound(EffectSound.MiniGameBlockTouch);
            }
            else
            {
                time -= 3.0f;
                EffectSoundManager.instance.PlaySound(EffectSound.MiniGameWrong);
            }
        }
        else
        {
            time -= 3.0f;
            EffectSoundManager.instance.PlaySound(EffectSound.MiniGameWrong);
        }
    }
}
