/*
 * Runs a 10 by 10 grid puzzle. Awake restores the cleaned square and star covers from preferences
 * and shows the box when both are gone. CleanSquare and CleanStar fade a cover and, a second
 * later, show the one-time information panel once both are transparent. Setting builds the 100
 * cell references from BaseBlock and 99 clones. Each cell change calls Check, which counts
 * matching cells and starts ClearProcess at 100.
 */
using UnityEngine;
using System.Collections;
using DarkTonic.MasterAudio;

public class MiniGameLogic : MonoBehaviour {

    /// <summary>
    /// Number of grid cells; Check needs every one of them right.
    /// </summary>
    private const int correctCount = 100;

    public UIPanel box;

    public UISprite star;

    public UISprite square;

    public GameObject BaseBlock;

    public bool isComplete;

    int count;

    public MiniGameLogicBlock[] blocks;

    public GameObject information;

    bool isShowInformation;

    void Awake() {
        isShowInformation = true;

        if (PlayerPrefs.GetInt("CleanSquare") == 1) {
            square.alpha = 0;
        }

        if (PlayerPrefs.GetInt("CleanStar") == 1) {
            star.alpha = 0;
        }

        if (PlayerPrefs.GetInt("CleanSquare") == 1 && PlayerPrefs.GetInt("CleanStar") == 1) {
            box.alpha = 1;
        }

        isComplete = false;
    }

    /// <summary>
    /// The camera locks on every call, but the panel shows only the first time ever.
    /// </summary>
    public void ShowInformation() {
        GameManager.instance.CameraLock();
        if (PlayerPrefs.GetInt("ShowMiniGameLogicInformation") == 0) {
            information.SetActive(true);
            PlayerPrefs.SetInt("ShowMiniGameLogicInformation", 1);
        }
    }

    public void HideInformation() {
        isComplete = false;
        information.SetActive(false);
        box.GetComponent<TweenAlpha>().enabled = true;
    }

    public void CleanSquare() {
        square.GetComponent<TweenAlpha>().enabled = true;
        PlayerPrefs.SetInt("CleanSquare", 1);
        StartCoroutine(ConfirmClean());
    }

    public void CleanStar() {
        star.GetComponent<TweenAlpha>().enabled = true;
        PlayerPrefs.SetInt("CleanStar", 1);
        StartCoroutine(ConfirmClean());
    }

    IEnumerator ConfirmClean() {
        yield return new WaitForSeconds(1f);

        // Both covers must already be fully transparent one second after either clean call.
        if (square.alpha == 0 && star.alpha == 0 && PlayerPrefs.GetInt("ShowMiniGameLogicInformation") == 0) {
            information.SetActive(true);
            PlayerPrefs.SetInt("ShowMiniGameLogicInformation", 1);
        }
    }

    public void ClosePanel() {
        gameObject.GetComponent<UIPanel>().alpha = 0;
    }

    /// <summary>
    /// Does nothing after the clear; otherwise it returns every cell to state 0.
    /// </summary>
    public void Reset() {

        if (isComplete) {
            return;
        }

        for (int i = 0; i < blocks.Length; i++) {
            blocks[i].Reset();
        }
    }

    /// <summary>
    /// Fills in every cell whose answer is Slash. Each cell runs Setting, which calls Check, so
    /// Check runs once per filled cell.
    /// </summary>
    public void Checking() {
        for (int i = 0; i < blocks.Length; i++) {
            blocks[i].Correct();
        }

    }

    /// <summary>
    /// Cell row i, column j maps to index i*10+j. Cell (0,0) reuses BaseBlock where it is, and the
    /// others are cloned under box at x = -164 + 49j, y = 151 - 49i. Example: index 23 (i=2, j=3)
    /// sits at (-17, 53). It must run before Reset, Checking or Check use the array.
    /// </summary>
    public void Setting() {
        blocks = new MiniGameLogicBlock[correctCount];
        for (int i = 0; i < 10; i++) {

            for (int j = 0; j < 10; j++) {
                if (i == 0 && j == 0) {
                    blocks[0] = BaseBlock.GetComponent<MiniGameLogicBlock>();
                }
                else {
                    GameObject block = Instantiate(BaseBlock, Vector3.zero, Quaternion.identity) as GameObject;
                    block.transform.parent = box.transform;
                    block.transform.localScale = Vector3.one;

                    block.transform.localPosition = new Vector3(-164 + j * 49, 151 - i * 49, 0);

                    blocks[i * 10 + j] = block.GetComponent<MiniGameLogicBlock>();

                    block.name = (i * 10 + j).ToString();
                }
            }
        }
    }

    /// <summary>
    /// Recounts all cells from scratch each time a cell changes.
    /// </summary>
    public void Check() {

        count = 0;

        for (int i = 0; i < blocks.Length; i++) {
            if (blocks[i].ReturnCorrect()) {
                count++;
            }
        }

        if (count == correctCount) {
            StartCoroutine(ClearProcess());

        }
    }

    IEnumerator ClearProcess() {
        PlayerPrefs.SetInt("SetCFactTemp7", 1);
        isComplete = true;
        PlayerPrefs.SetInt("ClearMiniGameLogic", 1);
        // Item 1302 is given only when item 0 is held.
        if (GameManager.instance._inventoryManager.isGetItem(0)) {
            GameManager.instance._systemMessageManager.Init("4516", false, null);
            GameManager.instance._inventoryManager.InputItem(1302, false);
        }
        GameManager.instance._informationManager.UnactiveInformation("4516");
        yield return new WaitForSeconds(0.5f);

        EffectSoundManager.instance.PlaySound(EffectSound.MiniGameClear);

        yield return new WaitForSeconds(1f);
        GameManager.instance._informationManager.UnactiveInformation("4513");
        GameManager.instance.CameraUnLock();
        gameObject.GetComponent<UIPanel>().alpha = 0;

    }





}
