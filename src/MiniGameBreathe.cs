/*
 * Runs a 30-second breathing minigame: waves slide across the screen, the player breathes while a
 * wave crosses the hit zone, and the breath gauge and heart rate must stay within limits until
 * time runs out. GameInit shows the information panel, and hiding it calls GameStart, which starts
 * wave 0 and lets Update count down. Each wave calls Next when it passes its hand-off x, which
 * starts another wave picked at random; ReturnSpeed gives the waves the current per-frame step.
 * Breathe and Penalty come from the hit zone, and reaching zero time runs ClearProcess.
 */
using UnityEngine;
using System.Collections;

public class MiniGameBreathe : MonoBehaviour {

    public UILabel heartBeatLabel;
    public UILabel breatheLabel;
    public UILabel noticeLabel;
    public UILabel timerLabel;

    public MiniGameBreatheWave[] Waves;

    /// <summary>
    /// Per-wave start position, the x at which the wave starts the next one, and the x at which it
    /// resets; all are indexed like Waves.
    /// </summary>
    Vector2[] waveInitPosition;
    float[] nextWavePosition;
    float[] finishWavePosition;

    /// <summary>
    /// Index of the wave last started by Next, kept so the same wave is not picked twice in a row.
    /// </summary>
    int currentWaveLevel;

    /// <summary>
    /// Seconds left. stageTimer1 and stageTimer2 are the remaining-time marks at which speed goes
    /// up.
    /// </summary>
    float timer = 30;
    float speed = 5f;
    int level = 0;

    /// <summary>
    /// Breath gauge gets +3 per counted breath and -3 each second, is floored at 0, and loses above
    /// 30. Heart rate gets -3 per breath down to 40 and +6 per missed wave, and loses above 100.
    /// </summary>
    int breatheValue = 10;
    int heartBeatValue = 60;
    int addHeartBeatValue = 6;
    int reduceHeartBeatValue = 3;
    int addBreatheValue = 3;
    int reduceBreatheValue = 3;

    int limitHeartBeatValue = 100;
    int limitHeartBeatLowValue = 40;
    int limitBreatheValue = 30;

    float stageTimer1 = 20;
    float stageTimer2 = 10;

    bool isReady;
    bool isGameOver;

    float oneSecond;

    public GameObject information;

	void Start () {
        waveInitPosition = new Vector2[Waves.Length];
        nextWavePosition = new float[Waves.Length];
        finishWavePosition = new float[Waves.Length];

        // Indices 0 to 4 are set directly, so Waves needs at least five entries.
        waveInitPosition[0] = Waves[0].transform.localPosition;
        waveInitPosition[1] = Waves[1].transform.localPosition;
        waveInitPosition[2] = Waves[2].transform.localPosition;
        waveInitPosition[3] = Waves[3].transform.localPosition;
        waveInitPosition[4] = Waves[4].transform.localPosition;

        nextWavePosition[0] = 375f;
        nextWavePosition[1] = 465f;
        nextWavePosition[2] = 225f;
        nextWavePosition[3] = 368f;
        nextWavePosition[4] = 243f;

        finishWavePosition[0] = 1091f;
        finishWavePosition[1] = 1179f;
        finishWavePosition[2] = 942f;
        finishWavePosition[3] = 1085f;
        finishWavePosition[4] = 960f;

        Waves[0].gameObject.SetActive(false);
        Waves[1].gameObject.SetActive(false);
        Waves[2].gameObject.SetActive(false);
        Waves[3].gameObject.SetActive(false);
        Waves[4].gameObject.SetActive(false);

        for (int i = 0; i < Waves.Length; ++i) {
            // Each wave stores its start x, its hand-off x, its finish x and its fixed y.
            Waves[i].Init(waveInitPosition[i].x, nextWavePosition[i], finishWavePosition[i], waveInitPosition[i].y);
        }

        currentWaveLevel = 0;

        heartBeatLabel.text = heartBeatValue.ToString();
        breatheLabel.text = breatheValue.ToString();
        noticeLabel.text = Localization.Get("MiniGameBreatheNotice1");
	}

    public void ShowInformation() {
        information.SetActive(true);
    }

    public void HideInformation() {
        information.SetActive(false);
        GameStart();
    }

    public void GameInit() {
        ShowInformation();
    }

    /// <summary>
    /// Clearing isReady stops Update, so this coroutine is started only once; isGameOver keeps
    /// Breathe and Penalty from also ending the game during the 1.5 s of waits.
    /// </summary>
    IEnumerator ClearProcess() {
        isReady = false;
        isGameOver = true;
        PlayerPrefs.SetInt("ClearMiniGameBreathe", 1);

        yield return new WaitForSeconds(0.5f);
        EffectSoundManager.instance.PlaySound(EffectSound.MiniGameClear);
        yield return new WaitForSeconds(1.0f);

        gameObject.GetComponent<UIPanel>().alpha = 0;
        GameManager.instance._informationManager.isLock = false;
        Chapter1Control.instance.NextProcess();
        gameObject.SetActive(false);
    }

    // time check
    void Update() {
        if (!isReady) {
            return;
        }

        timer -= Time.deltaTime;
        oneSecond += Time.deltaTime;

        // With the defaults, at timer 20 level goes from 0 to 1 and speed from 5 to 7; at 10 level
        // goes to 2 and speed to 9; at 0 the game is cleared.
        if (timer <= 0) {
            StartCoroutine(ClearProcess());
            return;
        } else {
            if (level == 0) {
                if (timer <= stageTimer1) {
                    NextLevel();
                }
            } else if (level == 1) {
                if (timer <= stageTimer2) {
                    NextLevel();
                }
            }

            // oneSecond is reset to 0 rather than reduced by 1, so the leftover part of the frame
            // is dropped.
            if (oneSecond >= 1) {
                oneSecond = 0;
                breatheValue -= reduceBreatheValue;

                if (breatheValue < 1) {
                    breatheValue = 0;
                }

                breatheLabel.text = breatheValue.ToString();
            }
            // The cast truncates, so 29.7 s shows as 29.
            timerLabel.text = ((int)timer).ToString();
        }
    }

    void NextLevel() {
        if (level == 0) {
            speed	+= 2f;
            noticeLabel.text = Localization.Get("MiniGameBreatheNotice2");
        } else if (level == 1) {
            speed += 2f;
            noticeLabel.text = Localization.Get("MiniGameBreatheNotice3");
        }

        level++;
    }

    /// <summary>
    /// Locks the camera and sets isReady so Update starts counting down; only wave 0 is started
    /// here, and later waves come through Next.
    /// </summary>
    void GameStart() {
        GameManager.instance.CameraLock();
        isReady = true;

        Waves[0].gameObject.SetActive(true);
        Waves[0].Process();
    }

    /// <summary>
    /// Reaching the breath limit is a loss, not a clear, until the game is over (the clear's delay
    /// included). The state is set to NEW_WORLD_2249 before NextProcess so the story goes down the
    /// failure path.
    /// </summary>
    public void Breathe() {
        breatheValue += addBreatheValue;
        breatheLabel.text = breatheValue.ToString();

        heartBeatValue -= reduceHeartBeatValue;
        if (heartBeatValue < limitHeartBeatLowValue) {
            heartBeatValue = limitHeartBeatLowValue;
        }

        heartBeatLabel.text = heartBeatValue.ToString();

        if (breatheValue > limitBreatheValue && !isGameOver) {
            isGameOver = true;
            isReady = false;

            print("GameOver");
            print("limit : " + limitBreatheValue + " / value : " + breatheValue);

            Chapter1Control.instance.state = Chapter1State.NEW_WORLD_2249;
            Chapter1Control.instance.NextProcess();
            gameObject.SetActive(false);
        }
    }

    public void Penalty() {
        heartBeatValue += addHeartBeatValue;
        heartBeatLabel.text = heartBeatValue.ToString();

        if (heartBeatValue > limitHeartBeatValue && !isGameOver) {
            isGameOver = true;
            isReady = false;
            print("GameOver");

            Chapter1Control.instance.state = Chapter1State.NEW_WORLD_2249;
            Chapter1Control.instance.NextProcess();
            gameObject.SetActive(false);
        }
    }

    public void Next() {
        // Integer Random.Range excludes the upper bound, so this picks 1 to 4 and wave 0 never
        // repeats. Drawing the current index recurses to draw again.
        int random = UnityEngine.Random.Range(1, 5);
        if (random == currentWaveLevel) {
            Next();
        } else {
            currentWaveLevel = random;

            Waves[random].gameObject.SetActive(true);
            Waves[random].Process();
        }
    }

    public float ReturnSpeed() {
        return speed;
    }
}
