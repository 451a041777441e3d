/*
 * Runs a timed dodge mini game. Start locks the camera, holds play and shows an information panel.
 * HideInformation then starts two coroutines: one swaps wall layouts every three seconds, and the
 * other fires launchers in a back-and-forth sweep. While play is live, Update counts a 35-second
 * timer down. Either the timer reaching zero or the second hit through Damaged calls GameOver,
 * which stops the coroutines, fades to black, sets a chapter state and advances. Each LevelUp call
 * clears one switch; the fifth completes the game, stores clear flags and fades out the same way.
 */
using UnityEngine;
using System.Collections;

public class MiniGameBullet : MonoBehaviour {
    /// <summary>
    /// Switches cleared so far, from 0 to 5. It indexes switchButton and light, sets which
    /// launchers may fire, and stops the wall swapping once it reaches 3.
    /// </summary>
    int level;
    public GameObject[] switchButton;
    public GameObject[] wall;

    /// <summary>
    /// One line object per launcher, indexed by fireIndex in the same order as fires; its
    /// MiniGameBulletLine flashes just before that launcher fires.
    /// </summary>
    public GameObject[] BulletLine;

    public MiniGameBulletFire[] fires;
    public MiniGameBulletWallCollider[] WallCol;
    public BulletPlayerScript player;

    /// <summary>
    /// Seconds left; Start sets it to 35 and Update lowers it by the frame time.
    /// </summary>
    float time;

    /// <summary>
    /// Launcher handled on the current pass. It sweeps 0 up to 14, back down to 0, up again, and so
    /// on.
    /// </summary>
    int fireIndex;

    /// <summary>
    /// Wait before the next launcher, measured before the 0.2 s that FireProcess subtracts. It
    /// starts at 0, so the first wait is -0.2 s.
    /// </summary>
    float delay;

    /// <summary>
    /// True while fireIndex is counting down.
    /// </summary>
    bool isReverse;

    bool isComplete;

    int hideBulletLineIndex;

    /// <summary>
    /// Blocks Update's timer. It is true until HideInformation runs and becomes true again after a
    /// loss.
    /// </summary>
    public bool isGameOver;

    public UILabel label;
    public UISprite[] light;

    /// <summary>
    /// Hits the player can take; the first hit dims the screen and the second ends the game.
    /// </summary>
    int hp = 2;

    /// <summary>
    /// Set by MiniGameBulletWallCollider while the player overlaps a trigger marked isHide; while
    /// it is true, WallProcess skips its swap.
    /// </summary>
    public bool isStop;
    public GameObject information;

	// Use this for initialization
	void Start () {
        GameManager.instance.CameraLock();
        isComplete = false;
        isReverse = false;

        // Play stays frozen behind the information panel until HideInformation clears this flag.
        isGameOver = true;
        time = 35;
        level = 0;
        fireIndex = 0;
        ShowInformation();
	}

    public void ShowInformation() {
        information.SetActive(true);
    }

    /// <summary>
    /// Starts play. Calling it a second time would start another copy of each coroutine.
    /// </summary>
    public void HideInformation() {
        information.SetActive(false);
        isGameOver = false;
        StartCoroutine(WallProcess());
        StartCoroutine(FireProcess());
    }

    /// <summary>
    /// Called when a bullet reaches the player. Example: hp 2 becomes 1, and the black overlay is
    /// set to 0.3 alpha. On the next hit hp becomes 0 and the game ends. Any later hit takes hp
    /// below zero and only plays the sound.
    /// </summary>
    public void Damaged() {
        EffectSoundManager.instance.PlaySound(EffectSound.MiniGameBulletDamaged);
        hp--;
        if (hp == 0) {
            isGameOver = true;
            GameOver();
        }
        else if (hp == 1) {
            Chapter1Control.instance.black.alpha = 0.3f;
        }
    }

    /// <summary>
    /// Stops WallProcess and FireProcess, tweens the black overlay to full opacity, sets chapter
    /// state 489 and calls GameManager.NextProcess.
    /// </summary>
    void GameOver() {
        StopAllCoroutines();

        // Starting the tween from the overlay's current alpha keeps the 0.3 dimming from an
        // earlier hit from jumping back to clear.
        Chapter1Control.instance.black.from = Chapter1Control.instance.black.GetComponent<UISprite>().alpha;
        Chapter1Control.instance.black.to = 1;
        Chapter1Control.instance.black.ResetToBeginning();

        Chapter1Control.instance.black.enabled = true;

        Chapter1Control.instance.state = 489;

        GameManager.instance.NextProcess();
    }

    /// <summary>
    /// Marks the current light green, hides its switch and shows the next one, so switchButton and
    /// light need at least five entries. The call that raises level from 4 to 5 completes the game.
    /// </summary>
    public void LevelUp() {

        light[level].spriteName = "light_green";
        switchButton[level].SetActive(false);
        level++;
        if (level < 5) {
            switchButton[level].SetActive(true);
        }
        else {
            isComplete = true;
            print("game clear");

            GameManager.instance.CameraUnLock();
            // These flags go to PlayerPrefs, so the clear is kept across sessions.
            PlayerPrefs.SetInt("ClearMiniGameBullet", 1);
            PlayerPrefs.SetInt("SetCFact9", 1);

            StopAllCoroutines();

            Chapter1Control.instance.black.from = Chapter1Control.instance.black.GetComponent<UISprite>().alpha;
            Chapter1Control.instance.black.to = 1;
            Chapter1Control.instance.black.ResetToBeginning();

            Chapter1Control.instance.black.enabled = true;

            // Unlike GameOver, this path calls NextProcess without changing the chapter state.
            GameManager.instance.NextProcess();
        }
    }

    public int ReturnLevel() {
        return level;
    }
	
	void Update () {
        // The timer stops on either a loss or a clear.
        if (isGameOver) {
            return;
        }

        if (isComplete) {
            return;
        }

        // The label shows the timer rounded to hundredths, e.g. 34.987 as 34.99.
        if (time > 0) {
            time -= Time.deltaTime;
            label.text = (Mathf.Round(time * 100) / 100).ToString();
        }
        else {
            // Setting the flag first stops later frames from calling GameOver again.
            isGameOver=true;
            GameOver();
        }
	}

    /// <summary>
    /// Each pass waits delay - 0.2 s and then handles the launcher at fireIndex. If level passes
    /// that case's threshold, the line flashes and the launcher fires 0.2 s later. The case sets
    /// the next delay whether or not it fired. A threshold of -1 always fires, 0 needs one switch,
    /// 1 two and 2 three. Example: after case 1 sets delay to 1, the next wait is 0.8 s; after a
    /// 0.1 case it is -0.1 s.
    /// </summary>
    IEnumerator FireProcess() {
        while (!isComplete) {
            delay -= 0.2f;
            yield return new WaitForSeconds(delay);

            switch (fireIndex) {
                case 0:
                    if (level > 0) {
                        ShowBulletLine();
                        yield return new WaitForSeconds(0.2f);
                        fires[fireIndex].Fire();
                    }
                    delay = 0.5f;
                    break;
                case 1:
                    if (level > -1) {
                        ShowBulletLine();
                        yield return new WaitForSeconds(0.2f);
                        fires[fireIndex].Fire();
                    }
                    delay = 1f;
                    break;
                case 2:
                    if (level > 2) {
                        ShowBulletLine();
                        yield return new WaitForSeconds(0.2f);
                        fires[fireIndex].Fire();
                    }
                    delay = 0.1f;
                    break;

                case 3:
                    if (level > 0) {
                        ShowBulletLine();
                        yield return new WaitForSeconds(0.2f);
                        fires[fireIndex].Fire();
                    }
                    delay = 0.1f;
                    break;

                case 4:
                    if (level > 1) {
                        ShowBulletLine();
                        yield return new WaitForSeconds(0.2f);
                        fires[fireIndex].Fire();
                    }
                    delay = 0.1f;
                    break;
                case 5:
                    if (level > 0) {
                        ShowBulletLine();
                        yield return new WaitForSeconds(0.2f);
                        fires[fireIndex].Fire();
                    }
                    delay = 1f;
                    break;
                case 6:
                    if (level > -1) {
                        ShowBulletLine();
                        yield return new WaitForSeconds(0.2f);
                        fires[fireIndex].Fire();
                    }
                    delay = 0.5f;
                    break;
                case 7:
                    if (level > -1) {
                        ShowBulletLine();
                        yield return new WaitForSeconds(0.2f);
                        fires[fireIndex].Fire();
                    }
                    delay = 1f;
                    break;
                case 8:
                    if (level > 1) {
                        ShowBulletLine();
                        yield return new WaitForSeconds(0.2f);
                        fires[fireIndex].Fire();
                    }
                    delay = 1f;
                    break;
                case 9:
                    if (level > 0) {
                        ShowBulletLine();
                        yield return new WaitForSeconds(0.2f);
                        fires[fireIndex].Fire();
                    }
                    delay = 1f;
                    break;
                case 10:
                    if (level > -1) {
                        ShowBulletLine();
                        yield return new WaitForSeconds(0.2f);
                        fires[fireIndex].Fire();
                    }
                    delay = 0.5f;
                    break;
                case 11:
                    if (level > 2) {
                        ShowBulletLine();
                        yield return new WaitForSeconds(0.2f);
                        fires[fireIndex].Fire();
                    }
                    delay = 0.5f;
                    break;
                case 12:
                    if (level > 1) {
                        ShowBulletLine();
                        yield return new WaitForSeconds(0.2f);
                        fires[fireIndex].Fire();
                    }
                    delay = 0.5f;
                    break;
                case 13:
                    if (level > -1) {
                        ShowBulletLine();
                        yield return new WaitForSeconds(0.2f);
                        fires[fireIndex].Fire();
                    }
                    delay = 1f;
                    break;

                case 14:
                    if (level > 0) {
                        ShowBulletLine();
                        yield return new WaitForSeconds(0.2f);
                        fires[fireIndex].Fire();
                    }
                    delay = 0.5f;
                    break;
            }

            // The two ends are handled once per turn. After 14, fireIndex would reach 15, so it
            // reverses to 13. After 0 it would reach -1, so it goes to 1. The order is 0..14,
            // 13..0, 1..14.
            if (isReverse) {
                fireIndex--;
            }
            else {
                fireIndex++;
            }

            if (fireIndex == -1 && isReverse) {
                isReverse = false;
                fireIndex = 1;
            }
            else if (fireIndex == 15 && !isReverse) {
                isReverse = true;
                fireIndex = 13;
            }
        }
    }

    /// <summary>
    /// Uses the shared fireIndex, so it must be called before the index moves on.
    /// </summary>
    void ShowBulletLine() {
        BulletLine[fireIndex].GetComponent<MiniGameBulletLine>().Show();
    }

    /// <summary>
    /// Every 3 s while level is below 3, this swaps between two wall layouts unless isStop is set,
    /// then starts a fresh copy of itself. StopAllCoroutines ends that chain. Once level reaches 3,
    /// all four walls are hidden and no new copy starts.
    /// </summary>
    IEnumerator WallProcess() {

        yield return new WaitForSeconds(3f);

        if (level < 3) {

            // While the player overlaps a hidden wall's trigger, the swap is skipped for this
            // round and tried again 3 s later.
            if (isStop) {
                
            }
            else {
                // Layout A shows walls 1 and 2 and marks colliders 0, 1, 6 and 7 as hidden; the
                // other branch shows the opposite set.
                if (wall[0].activeSelf) {
                    wall[0].SetActive(false);
                    wall[1].SetActive(true);
                    wall[2].SetActive(true);
                    wall[3].SetActive(false);

                    WallCol[0].isHide = true;
                    WallCol[1].isHide = true;
                    WallCol[2].isHide = false;
                    WallCol[3].isHide = false;
                    WallCol[4].isHide = false;
                    WallCol[5].isHide = false;
                    WallCol[6].isHide = true;
                    WallCol[7].isHide = true;


                    // All four stop flags are cleared because the walls behind them may have just
                    // vanished; the player's side colliders set them again through OnTriggerStay
                    // if a wall still touches.
                    player.isUpStop = false;
                    player.isDownStop = false;
                    player.isRightStop = false;
                    player.isLeftStop = false;
                }
                else {
                    wall[0].SetActive(true);
                    wall[1].SetActive(false);
                    wall[2].SetActive(false);
                    wall[3].SetActive(true);


                    WallCol[0].isHide = false;
                    WallCol[1].isHide = false;
                    WallCol[2].isHide = true;
                    WallCol[3].isHide = true;
                    WallCol[4].isHide = true;
                    WallCol[5].isHide = true;
                    WallCol[6].isHide = false;
                    WallCol[7].isHide = false;

                    player.isUpStop = false;
                    player.isDownStop = false;
                    player.isRightStop = false;
                    player.isLeftStop = false;
                }
            }

            StartCoroutine(WallProcess());
        }
        else {
            wall[0].SetActive(false);
            wall[1].SetActive(false);
            wall[2].SetActive(false);
            wall[3].SetActive(false);
        }
    }
}
