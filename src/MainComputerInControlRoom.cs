/*
 * Runs a nine-block panel puzzle. game holds the value chosen for each block, and every ClickBlock
 * stores one value and compares all nine with correctAnswer. On a full match, isComplete is set
 * and the ClearProcess coroutine locks the information manager, lights the green notice, plays the
 * clear sound, closes the panel, advances GameManager, shows next and turns this object off.
 * OpenMiniGame resets the blocks and shows the panel through its alpha.
 */
using UnityEngine;
using System.Collections;

public class MainComputerInControlRoom : MonoBehaviour {
    public UIPanel miniGamePanel;
    private int[] game;
    private Chapter1MiniGameBlock[] blocks;
    /// <summary>
    /// Needs at least nine entries, each with a Chapter1MiniGameBlock component, because Awake
    /// reads them by index.
    /// </summary>
    public UISprite[] sprite;
    private bool isComplete;
    private int[] correctAnswer;

    public UISprite clearNoticeSprite;
    public GameObject next;

    public bool ReturnComplete()
    {
        return isComplete;
    }

    void Awake()
    {
        game = new int[9];
        blocks = new Chapter1MiniGameBlock[9];
        for (int i = 0; i < 9; i++)
        {
            blocks[i] = sprite[i].GetComponent<Chapter1MiniGameBlock>();
        }

        correctAnswer = new int[9];
        // The value each block must hold for the puzzle to count as solved, in block order 0 to 8.
        correctAnswer[0] = 0;
        correctAnswer[1] = 4;
        correctAnswer[2] = 0;
        correctAnswer[3] = 1;
        correctAnswer[4] = 0;
        correctAnswer[5] = 3;
        correctAnswer[6] = 0;
        correctAnswer[7] = 2;
        correctAnswer[8] = 1;
    }

    public void MiniGameReset()
    {
        for (int i = 0; i < 9; i++)
        {
            game[i] = 0;
            blocks[i].Init();
        }
    }
    
    /// <summary>
    /// i is the block position (0–8) and index is the value the block now shows; every click
    /// rechecks the whole board.
    /// </summary>
    public void ClickBlock(int i, int index)
    {
        game[i] = index;
        Check();
    }

    private void Check()
    {
        int localCount = 0;
        for (int i = 0; i < 9; i++)
        {
            if (game[i] == correctAnswer[i])
            {
                localCount++;
            }
        }

        if (localCount == 9)
        {   
            isComplete = true;
            StartCoroutine("ClearProcess");
            print("game clear");
        }
    }

    /// <summary>
    /// Started by name, so the string must match this method name.
    /// </summary>
    IEnumerator ClearProcess()
    {
        GameManager.instance._informationManager.isLock = true;
        yield return new WaitForSeconds(0.5f);
        clearNoticeSprite.spriteName = "light_green";
        EffectSoundManager.instance.PlaySound(EffectSound.MiniGameClear);
        yield return new WaitForSeconds(1.5f);
        CloseMiniGame();
        GameManager.instance.NextProcess();
        next.SetActive(true);
        // Turned off last because deactivating the object stops its coroutines, and nothing placed
        // after this line would run.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Switches a block between 0 and 1 and updates its button sprite to match.
    /// </summary>
    void Reverse(int i)
    {
	    if(game[i] == 0)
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

    public void OpenMiniGame()
    {
        MiniGameReset();
        // Only the alpha changes; the panel's objects remain active while hidden.
        miniGamePanel.alpha = 1.0f;
    }
    public void CloseMiniGame()
    {
        miniGamePanel.alpha = 0.0f;
    }
}
