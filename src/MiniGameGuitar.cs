/*
 * Runs a rhythm minigame in which notes fall in four lanes and must be hit in order. Init resets
 * the note pools and counters and starts GameStart, a loop that ticks count about every 0.01 s,
 * spawns the next note from nodes every 30 ticks, moves every visible note by count, and fails if
 * any note falls too low. After 1500 ticks the game is cleared. Decide, called by the lane
 * buttons, checks a hit against the timing window and lane for inputLevel, stops the note and
 * plays its clip. Any miss calls Penalty, which ends the game at once.
 */
using UnityEngine;
using System.Collections;

public class MiniGameGuitar : MonoBehaviour {
    int life;

    float gap = 0.5f;

    /// <summary>
    /// Upper note indices of the sections ReturnCode uses to choose each note's clip.
    /// </summary>
    int stage1 = 7;
    int stage2 = 15;
    int stage3 = 19;
    int stage4 = 24;
    int stage5 = 29;
    int stage6 = 34;

    /// <summary>
    /// level is the index of the next note to spawn; inputLevel is the index of the next note the
    /// player must hit.
    /// </summary>
    int level;
    public int inputLevel; // set by another class.

    /// <summary>
    /// Lane (1 to 4) of each note in play order; note i spawns at tick 30 * i.
    /// </summary>
    public int[] nodes;

    public MiniGameGuitarNode[] node1;
    public MiniGameGuitarNode[] node2;
    public MiniGameGuitarNode[] node3;
    public MiniGameGuitarNode[] node4;

    /// <summary>
    /// Next pool slot to fill when spawning in each lane; each lane reuses 7 slots in turn.
    /// </summary>
    int nodenumber1;
    int nodenumber2;
    int nodenumber3;
    int nodenumber4;

    public AudioSource source;
    public AudioClip[] clips;
    public AudioSource bgmSource;

    /// <summary>
    /// Next pool slot to stop on a hit, per lane: lane 1 uses greenLevel, 2 uses redLevel, 3 uses
    /// yellowLevel and 4 uses blueLevel. Spawns and hits go in the same order within a lane, so the
    /// slot stopped is that lane's oldest note.
    /// </summary>
    int redLevel;
    int blueLevel;
    int yellowLevel;
    int greenLevel;

    bool isGameOver;
    bool isGameClear;
    /// <summary>
    /// Ticks since the start. It drives spawning, note positions, the hit windows and the end at
    /// 1500.
    /// </summary>
    public int count; // set by another class.
    bool isGameStart;

    // miss 판정의 유연성.
    int arrange;

    /// <summary>
    /// Ticks between consecutive note targets, matching the 30-tick spawn interval; arrange is the
    /// half-width of the hit window in ticks.
    /// </summary>
    int gapFrame;

    void Start() {
        
    }

    public void Init() {
        // Parks each pooled note at y 640 and hides it. Alpha 1 is what marks a note as active in
        // GameStart. The move loop indexes all four pools by node1.Length, so each pool needs at
        // least that many entries.
        for(int i=0; i < node1.Length; ++i) {
            node1[i].transform.localPosition = new Vector2(0, 640f);
            node1[i].GetComponent<UISprite>().alpha = 0f;
        }

        for (int i = 0; i < node2.Length; ++i) {
            node2[i].transform.localPosition = new Vector2(0, 640f);
            node2[i].GetComponent<UISprite>().alpha = 0f;
        }


        for (int i = 0; i < node3.Length; ++i) {
            node3[i].transform.localPosition = new Vector2(0, 640f);
            node3[i].GetComponent<UISprite>().alpha = 0f;
        }


        for (int i = 0; i < node4.Length; ++i) {
            node4[i].transform.localPosition = new Vector2(0, 640f);
            node4[i].GetComponent<UISprite>().alpha = 0f;
        }

        isGameClear = false;
        isGameOver = false;
        isGameStart = true;
        life = 1;
        level = 0;
        inputLevel = 0;
        nodenumber1 = nodenumber2 = nodenumber3 = nodenumber4 = 0;
        redLevel = blueLevel = yellowLevel = greenLevel = 0;
        count = 0;
        arrange = 20;
        gapFrame = 30; 

        GameStartInit();
    }

    public void GameStartInit() {
        StartCoroutine(GameStart());
    }

    /// <summary>
    /// Records the clear, plays the clear sound after 0.5 s, then 1 s later shows system message
    /// 4602, turns off information 4601 and hides the panel.
    /// </summary>
    IEnumerator ClearProcess() {
        PlayerPrefs.SetInt("ClearMiniGameGuitar", 1);

        yield return new WaitForSeconds(0.5f);
        EffectSoundManager.instance.PlaySound(EffectSound.MiniGameClear);
        yield return new WaitForSeconds(1.0f);

        GameManager.instance._systemMessageManager.Init("4602", true);
        GameManager.instance._informationManager.UnactiveInformation("4601");
        gameObject.GetComponent<UIPanel>().alpha = 0;
        gameObject.SetActive(false);
    }

    IEnumerator GameStart() {
        isGameStart = true;

        Chapter1Control.instance.state = Chapter1State.NEW_WORLD_2003;

        while (isGameStart) {
            // delay
            yield return new WaitForSeconds(0.01f);

            // Spawns only when count is a multiple of 30 and no later than the last note's tick;
            // for example, with 35 notes the last spawn is at count 1020.
            if (count % 30 == 0 && count <= 30 * (nodes.Length - 1)) {
                if (nodes[level] == 1) {
                    // The third argument is the note's target tick, 210 + 30 * level, the same
                    // tick Decide centres its window on.
                    node1[nodenumber1].SetData(level, ReturnCode(level, 1), 210 + (level * 30));

                    nodenumber1++;
                    level++;

                    // The slot counters wrap at 7, so each lane can show at most seven notes at
                    // once.
                    if (nodenumber1 >= 7) {
                        nodenumber1 = 0;
                    }
                } else if (nodes[level] == 2) {
                    node2[nodenumber2].SetData(level, ReturnCode(level, 2), 210 + (level * 30));

                    nodenumber2++;
                    level++;

                    if (nodenumber2 >= 7) {
                        nodenumber2 = 0;
                    }
                } else if (nodes[level] == 3) {
                    node3[nodenumber3].SetData(level, ReturnCode(level, 3), 210 + (level * 30));
                    nodenumber3++;
                    level++;

                    if (nodenumber3 >= 7) {
                        nodenumber3 = 0;
                    }
                } else if (nodes[level] == 4) {
                    node4[nodenumber4].SetData(level, ReturnCode(level, 4), 210 + (level * 30));

                    nodenumber4++;
                    level++;

                    if (nodenumber4 >= 7) {
                        nodenumber4 = 0;
                    }
                }
            }

            for (int i = 0; i < node1.Length; ++i) {
                if (node1[i].GetComponent<UISprite>().alpha == 1f) {
                    // The position is derived from count on every tick. A note spawned at tick 30
                    // * level starts at y 630 and drops 5 per tick; for example, level 2 spawns at
                    // tick 60 and sits at 630 - 5 * 210 = -420 at its target tick 270. Falling
                    // below -520, from tick 30 * level + 231 on, counts as a miss.
                    node1[i].SetPosition(630 - 5 * (count - node1[i].GetLevel() * 30));

                    if (node1[i].transform.localPosition.y < -520f) {
                        Penalty();
                    }
                }

                if (node2[i].GetComponent<UISprite>().alpha == 1f) {
                    node2[i].SetPosition(630 - 5 * (count - node2[i].GetLevel() * 30));

                    if (node2[i].transform.localPosition.y < -520f) {
                        Penalty();
                    }
                }

                if (node3[i].GetComponent<UISprite>().alpha == 1f) {
                    node3[i].SetPosition(630 - 5 * (count - node3[i].GetLevel() * 30));

                    if (node3[i].transform.localPosition.y < -520f) {
                        Penalty();
                    }
                }

                if (node4[i].GetComponent<UISprite>().alpha == 1f) {
                    node4[i].SetPosition(630 - 5 * (count - node4[i].GetLevel() * 30));

                    if (node4[i].transform.localPosition.y < -520f) {
                        Penalty();
                    }
                }
            }

            count++;

            // Each tick waits at least one frame, so the game's length in seconds depends on the
            // frame rate.
            if (count > 1500) {
                isGameStart = false;
                StartCoroutine(ClearProcess());
            }
        }

        yield return 0;
    }

    public void Decide(int i, int nodeNum) {
        // A hit counts only if count is strictly within arrange ticks of the target tick 210 +
        // gapFrame * inputLevel and nodeNum matches that note's lane. For example, inputLevel 3
        // gives target 300 and a window of 281 to 319.
        if (count > 210 + gapFrame * inputLevel - arrange && count < 210 + gapFrame * inputLevel + arrange) {
            if (nodeNum == nodes[inputLevel]) {
                switch (nodeNum) {
                case 1:
                    node1[greenLevel].Stop();
                    PlaySound(node1[greenLevel].ReturnCode());
                    greenLevel++;

                    if (greenLevel >= 7) {
                        greenLevel = 0;
                    }
                    break;
                case 2:
                    node2[redLevel].Stop();
                    PlaySound(node2[redLevel].ReturnCode());
                    redLevel++;

                    if (redLevel >= 7) {
                        redLevel = 0;
                    }
                    break;
                case 3:
                    node3[yellowLevel].Stop();
                    PlaySound(node3[yellowLevel].ReturnCode());
                    yellowLevel++;

                    if (yellowLevel >= 7) {
                        yellowLevel = 0;
                    }
                    break;
                case 4:
                    node4[blueLevel].Stop();
                    PlaySound(node4[blueLevel].ReturnCode());
                    blueLevel++;

                    if (blueLevel >= 7) {
                        blueLevel = 0;
                    }
                    break;
                }

                // inputLevel advances only on a hit; either kind of miss ends the game through
                // Penalty.
                inputLevel++;
            } else {
                Penalty();
            }
        } else {
            Penalty();
        }
    }

    /// <summary>
    /// false ends the game as a miss; true moves on to the next note with no timing check.
    /// </summary>
    public void ClickBtn(int i, bool b) {
        if (!b) {
            Penalty();
            return;
        }

        inputLevel++;
    }

    /// <summary>
    /// Shows message 4601 and stops the GameStart loop with StopAllCoroutines before hiding and
    /// deactivating the game.
    /// </summary>
    public void Penalty() {
        isGameOver = true;
        isGameStart = false;

        GameManager.instance._systemMessageManager.Init("4601", false);
        StopAllCoroutines();

        gameObject.GetComponent<UIPanel>().alpha = 0;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Picks a clip index from a note's lane and section: the first of stage1 to stage6 that level
    /// does not exceed picks the value, and later notes use the final return. For example, lane 2
    /// at level 16 falls in stage3 (16 to 19) and gets 11. An unknown lane returns 0.
    /// </summary>
    int ReturnCode(int level, int num) {
        switch (num) {
            case 1:
                if (level <= stage1) {
                    return 7;
                }

                if (level <= stage2) {
                    return 7;
                }

                if (level <= stage3) {
                    return 10;
                }

                if (level <= stage4) {
                    return 6;
                }

                if (level <= stage5) {
                    return 7;
                }

                if (level <= stage6) {
                    return 7;
                }

                return 2;
            case 2:
                if (level <= stage1) {
                    return 5;
                }

                if (level <= stage2) {
                    return 0;
                }

                if (level <= stage3) {
                    return 11;
                }

                if (level <= stage4) {
                    return 11;
                }

                if (level <= stage5) {
                    return 14;
                }

                if (level <= stage6) {
                    return 5;
                }

                return 0;
            case 3:
                if (level <= stage1) {
                    return 3;
                }

                if (level <= stage2) {
                    return 3;
                }

                if (level <= stage3) {
                    return 8;
                }

                if (level <= stage4) {
                    return 8;
                }

                if (level <= stage5) {
                    return 12;
                }

                if (level <= stage6) {
                    return 3;
                }

                return 4;
            case 4:
                if (level <= stage1) {
                    return 1;
                }

                if (level <= stage2) {
                    return 15;
                }

                if (level <= stage3) {
                    return 13;
                }

                if (level <= stage4) {
                    return 9;
                }

                if (level <= stage5) {
                    return 9;
                }

                if (level <= stage6) {
                    return 1;
                }

                return 1;

        }

        return 0;
    }

    /// <summary>
    /// Plays nothing when the PlayerPrefs "bgm" value is 1; otherwise index must lie within clips.
    /// </summary>
    public void PlaySound(int index) {
        if (PlayerPrefs.GetInt("bgm") == 1) {
            return;
        }
        source.clip = clips[index];
        source.Play();
    }
}
