/*
 * Loads conversations from a JSON text asset into lists of blocks and plays one conversation at a
 * time, typing each line out character by character into a column of block widgets. StartDialog
 * fades the panel in and then, after a short wait or a flashback intro, calls Set for block 0.
 * Each later TypingEnd call either finishes the current line at once or moves to the next block
 * through Set, and after the last block the close button appears. Close resets the widgets that
 * were used and runs CloseDelay, which moves the story on according to dialogIndex and
 * Chapter1Control's state. Set, Typing and TypingEnd share dialogIndex, blockIndex, str, len,
 * count, side and TypingFlag.
 */
using SimpleJSON;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DialogDataLoader : MonoBehaviour
{
    /// <summary>
    /// Set to this component in Awake, so if a scene has more than one loader, the last one to wake
    /// is the one returned.
    /// </summary>
    private static DialogDataLoader _instance;
    public static DialogDataLoader instance
    {
        get
        {
            return _instance;
        }

        set
        {
            _instance = value;
        }
    }

    /// <summary>
    /// One conversation; its position in DialogList equals its top-level JSON index and the
    /// dialogIndex that StartDialog receives.
    /// </summary>
    public struct Dialog
    {
        public List<Block> blockList;
    }

    /// <summary>
    /// One line of a conversation. side 0 draws on the widget's left half and 1 on its right; Set
    /// draws nothing for any other value. delayTime is how long Typing waits before the first
    /// character.
    /// </summary>
    public struct Block
    {
        public string name;
        public string spriteName;
        public int side;
        public float delayTime;
        public string effectSound;
    }
    
    public List<Dialog> DialogList;

    /// <summary>
    /// Parsed JSON kept after LoadDialog; StartDialog reads a conversation's block count from here,
    /// and LoadDialog builds DialogList with the same counts.
    /// </summary>
    private JSONNode node;
    public TextAsset file;

    /// <summary>
    /// blockIndex indexes both the conversation's blockList and Blocks, so line i is drawn in
    /// widget i.
    /// </summary>
    private int dialogIndex;
    private int blockIndex;

    /// <summary>
    /// Left-side lines divide tempLabel's pixel height by this to estimate how many text lines they
    /// take.
    /// </summary>
    private const int fontSize = 16;

    public UIPanel panel;
    /// <summary>
    /// Scratch label: Set writes the whole line into it only to read back its height for the line
    /// count.
    /// </summary>
    public UILabel tempLabel;
    /// <summary>
    /// Filled by Setting; Close walks the first 200 and stops at the first inactive one.
    /// </summary>
    public List<DialogBlock> Blocks;
    public GameObject dialogBlock;
    public GameObject table;
    public UIScrollBar bar;
    public UIPanel subPanel;
    public TweenAlpha remembranceAlpha;
    public TweenAlpha rememberanceRECTweenAlpha;
    public UISprite rememberanceBGSprite;
    private int lineCount;

    private TweenAlpha ta;
    /// <summary>
    /// Characters revealed so far by Typing; reset to 1 for each block so the first character shows
    /// at once.
    /// </summary>
    private int count;
    /// <summary>
    /// Length of the line before Typing appends its closing tag; Typing stops once count passes it.
    /// </summary>
    private int len;
    private int maxIndex;
    /// <summary>
    /// Full text of the current line; TypingEnd writes it straight to the label to finish a line at
    /// once.
    /// </summary>
    private string str;
    private string tempStr;
    public UIScrollView view;
    public Collider col;
    public GameObject closeBtn;
    /// <summary>
    /// Side of the current block; Typing and TypingEnd use it to pick the left or right label, and
    /// Set compares it with the next block's side.
    /// </summary>
    private int side;
    private float delayTime;

    private float blockInterval;
    private string effectSound;

    /// <summary>
    /// True from Set until every character is out; TypingEnd finishes the line while it is true and
    /// advances once it is false.
    /// </summary>
    private bool TypingFlag;
    /// <summary>
    /// Seconds per character: a 40-character line types out in about 1 second after its delay.
    /// </summary>
    private float typingSpeed = 0.025f;

    private UIPanel barPanel;

    /// <summary>
    /// Background height of a block before text is added; each estimated line adds 30, so 2 lines
    /// give 160.
    /// </summary>
    private int dialogBGDefaultValue = 100;

    /// <summary>
    /// Set by StartDialog. While true, the last tap does not show the close button (Remembrance
    /// already showed it), and Close restores the panels that Remembrance hid.
    /// </summary>
    private bool RemembranceFlag;

    public UISprite CCTV1_Red;
    public UISprite CCTV1_Time;

    private string AName;
    private string BName;
    private string CName;
    private string JName;

    /// <summary>
    /// Suffix for the current block's portrait; for a spriteName other than J, A, B or C it keeps
    /// the value from the previous block.
    /// </summary>
    private string Num;
    /// <summary>
    /// LoadDialog runs here so DialogList and node are ready before any StartDialog. Each profile
    /// percent picks a suffix: 60 or more gives "-3", 30 to 59 gives "-2", anything lower,
    /// including a missing key read as 0, gives "-1". For example, AProfilePercent 45 makes speaker
    /// A use sprite "A-2". J always gets "-1".
    /// </summary>
    private void Awake()
    {
        _instance = this;
        LoadDialog();
        ta = panel.GetComponent<TweenAlpha>();
        barPanel = bar.GetComponent<UIPanel>();
        TypingFlag = false;
        JName = "-1";

        if (PlayerPrefs.GetInt("AProfilePercent") >= 60)
        {
            AName = "-3";
        }
        else if (PlayerPrefs.GetInt("AProfilePercent") >= 30)
        {
            AName = "-2";
        }
        else
        {
            AName = "-1";
        }

        if (PlayerPrefs.GetInt("BProfilePercent") >= 60)
        {
            BName = "-3";
        }
        else if (PlayerPrefs.GetInt("BProfilePercent") >= 30)
        {
            BName = "-2";
        }
        else
        {
            BName = "-1";
        }

        if (PlayerPrefs.GetInt("CProfilePercent") >= 60)
        {
            CName = "-3";
        }
        else if (PlayerPrefs.GetInt("CProfilePercent") >= 30)
        {
            CName = "-2";
        }
        else
        {
            CName = "-1";
        }
    }
    
    /// <summary>
    /// Expects a JSON array of conversations, each an array of block objects. The raw "name" value
    /// is kept as spriteName, which is the portrait prefix and the key Set uses to pick a suffix.
    /// The localized value is the name shown and the one compared between consecutive blocks.
    /// Calling it again replaces both node and DialogList.
    /// </summary>
    public void LoadDialog()
    {
        node = JSONNode.Parse(file.text);
        DialogList = new List<Dialog>();

        for (int i = 0, length = node.Count; i < length; i++)
        {
            Dialog d;
            d = new Dialog();
            d.blockList = new List<Block>();

            for (int j = 0, length2 = node[i].Count; j < length2; j++)
            {
                Block b;
                b = new Block();

                b.name = Localization.Get(node[i][j]["name"]);
                b.spriteName = node[i][j]["name"];
                b.side = node[i][j]["side"].AsInt;
                b.delayTime = node[i][j]["delayTime"].AsFloat;
                b.effectSound = node[i][j]["effectSound"];

                d.blockList.Add(b);
            }
            DialogList.Add(d);
        }
    }

    /// <summary>
    /// Replaces the contents of Blocks with 200 new widgets under table, stacked 150 apart from y
    /// 400 down: widget 0 at 400, widget 1 at 250, widget 199 at -29450. Widget 0 keeps its place,
    /// and Set moves each following widget relative to the one before it.
    /// </summary>
    public void Setting()
    {
        int num = 0;

        Blocks.Clear();
        
        for (int i = 0; i < 200; i++)
        {
            DialogBlock block = Instantiate<DialogBlock>(dialogBlock.GetComponent<DialogBlock>());
            block.name = "dialog_" + num;
            block.transform.parent = table.transform;
            block.transform.localPosition = new Vector3(51, 400 - num * 150, 0);
            block.transform.localScale = Vector3.one;
            Blocks.Add(block);
            num++;
        }
    }

    /// <summary>
    /// isRemembrance picks the flashback entry with its fade to black; otherwise typing starts after
    /// a short delay. StopAllCoroutines first cancels any typing or close sequence still running
    /// from an earlier conversation.
    /// </summary>
    public void StartDialog(int dialogIndex, bool isRemembrance)
    {
        GlobalMethod.instance.Save();
        // Hides the evidence panel so it does not sit over the conversation.
        if(EvidenceManager.instance.panel.alpha > 0.0)
        {
            EvidenceManager.instance.panel.alpha = 0.0f;
        }
        // Fades the dialog panel in from 0 to 1; ResetToBeginning restarts the tween even if an
        // earlier fade-out left it at its end.
        ta.from = 0.0f;
        ta.to = 1f;
        ta.ResetToBeginning();
        ta.enabled = true;
        barPanel.alpha = 1;
        this.dialogIndex = dialogIndex;
        blockIndex = 0;
        count = 1;
        // Number of blocks in this conversation; TypingEnd stops advancing at maxIndex - 1.
        maxIndex = node[dialogIndex].Count;
        GameManager.instance._inventoryManager.CancelInventoryIndex();

        StopAllCoroutines();

        RemembranceFlag = isRemembrance;
        if (isRemembrance)
        {
            StartCoroutine(Remembrance());
        }
        else
        {
            StartCoroutine(SetDelay());
        }
    }

    /// <summary>
    /// Flashback intro, about 3 seconds long. It fades to black over 0.5 s. While the screen is
    /// black it swaps the background (dialog 6 uses CCTV2, dialog 15 uses CCTV1_BG with its time
    /// and red overlays, any other index keeps the current sprite), shows the REC overlay and hides
    /// the inventory, option and map panels. It then fades back out, shows the close button early,
    /// and after another second types the first block.
    /// </summary>
    IEnumerator Remembrance()
    {
        Chapter1Control.instance.black.from = 0.0f;
        Chapter1Control.instance.black.to = 1;
        Chapter1Control.instance.black.duration = 0.5f;
        Chapter1Control.instance.black.ResetToBeginning();
        Chapter1Control.instance.black.enabled = true;

        yield return new WaitForSeconds(1);
        if (dialogIndex == 6)
        {
            rememberanceBGSprite.spriteName = "CCTV2";
        }
        else if(dialogIndex == 15)
        {
            rememberanceBGSprite.spriteName = "CCTV1_BG";
            CCTV1_Time.gameObject.SetActive(true);
            CCTV1_Red.gameObject.SetActive(true);
        }
        rememberanceBGSprite.alpha = 1;
        rememberanceRECTweenAlpha.gameObject.SetActive(true);
        UIManager.instance.HideInventoryPanel();
        UIManager.instance.HideOptionPanel();
        UIManager.instance.HideMapPanel();
        
        yield return new WaitForSeconds(1);
        Chapter1Control.instance.black.from = 1;
        Chapter1Control.instance.black.to = 0;
        Chapter1Control.instance.black.duration = 0.5f;
        Chapter1Control.instance.black.ResetToBeginning();
        Chapter1Control.instance.black.enabled = true;
        EvidenceManager.instance.HidePanel();
        closeBtn.SetActive(true);
        yield return new WaitForSeconds(1);
        col.enabled = true;
        Set();
    }

    /// <summary>
    /// The 0.6 s wait lets the panel fade-in run before the collider is enabled and the first block
    /// types.
    /// </summary>
    IEnumerator SetDelay()
    {
        yield return new WaitForSeconds(0.6f);
        col.enabled = true;
        Set();
    }

    /// <summary>
    /// Draws block blockIndex into its widget, sizes its background from an estimated line count,
    /// places the next widget below it, then starts Typing. StartDialog's coroutines call it for
    /// block 0, and TypingEnd calls it for each block after that.
    /// </summary>
    void Set()
    {
        Blocks[blockIndex].gameObject.SetActive(true);

        if (DialogList[dialogIndex].blockList[blockIndex].spriteName == "J")
        {
            Num = JName;
        }
        else if (DialogList[dialogIndex].blockList[blockIndex].spriteName == "A")
        {
            Num = AName;
        }
        else if (DialogList[dialogIndex].blockList[blockIndex].spriteName == "B")
        {
            Num = BName;
        }
        else if (DialogList[dialogIndex].blockList[blockIndex].spriteName == "C")
        {
            Num = CName;
        }

        if (DialogList[dialogIndex].blockList[blockIndex].side == 0)
        {
            Blocks[blockIndex].leftPanel.alpha = 1f;
            
            // Text comes from the key "dialog_{dialogIndex}_{blockIndex}", so dialog 6 block 2
            // reads "dialog_6_2". A 48-pixel label gives 48 / 16 = 3 lines, plus 1 if the text
            // holds a newline, so 4; the background then becomes 100 + 4 * 30 = 220.
            tempStr = str = Localization.Get("dialog_" + dialogIndex + "_" + blockIndex);
            tempLabel.text = str;
            lineCount = tempLabel.height / fontSize;
            if(tempStr.Contains("\n"))
            {
                lineCount += 1;
            }
            // Portrait and name show only on a conversation's first block or when the speaker name
            // changes, so a run of lines by one speaker shows them once; the else branch blanks
            // them on the later widgets.
            if (blockIndex == 0)
            {
                Blocks[blockIndex].leftSprtie.spriteName = DialogList[dialogIndex].blockList[blockIndex].spriteName + Num;
                Blocks[blockIndex].leftName.text = DialogList[dialogIndex].blockList[blockIndex].name;
                Blocks[blockIndex].leftSprtie.alpha = 1;
            }
            else if(DialogList[dialogIndex].blockList[blockIndex].name != DialogList[dialogIndex].blockList[blockIndex - 1].name)
            {
                Blocks[blockIndex].leftSprtie.spriteName = DialogList[dialogIndex].blockList[blockIndex].spriteName + Num;
                Blocks[blockIndex].leftName.text = DialogList[dialogIndex].blockList[blockIndex].name;
                Blocks[blockIndex].leftSprtie.alpha = 1;
            }
            else
            {
                Blocks[blockIndex].leftSprtie.spriteName = string.Empty;
                Blocks[blockIndex].leftName.text = string.Empty;
            }

            // With lineCount 0 the background keeps the default height that Close last restored.
            if(lineCount > 0)
            { 
                Blocks[blockIndex].leftBG.height = dialogBGDefaultValue + lineCount * 30;
            }

            len = str.Length;
            side = 0;
        }
        else if (DialogList[dialogIndex].blockList[blockIndex].side == 1)
        {
            Blocks[blockIndex].rightPanel.alpha = 1f;
            tempStr = str = Localization.Get("dialog_" + dialogIndex + "_" + blockIndex);

            tempLabel.text = str;
            // Right-side lines divide by 30 rather than fontSize, so a 60-pixel label counts as 2
            // lines.
            lineCount = tempLabel.height / 30;

            if (tempStr.Contains("\n"))
            {
                lineCount += 1;
            }

            if (blockIndex == 0)
            {
                Blocks[blockIndex].rightSprite.spriteName = DialogList[dialogIndex].blockList[blockIndex].spriteName + Num;
                Blocks[blockIndex].rightName.text = DialogList[dialogIndex].blockList[blockIndex].name;
                Blocks[blockIndex].rightSprite.alpha = 1;
            }
            else if (DialogList[dialogIndex].blockList[blockIndex].name != DialogList[dialogIndex].blockList[blockIndex - 1].name)
            {
                Blocks[blockIndex].rightSprite.spriteName = DialogList[dialogIndex].blockList[blockIndex].spriteName + Num;
                Blocks[blockIndex].rightName.text = DialogList[dialogIndex].blockList[blockIndex].name;
                Blocks[blockIndex].rightSprite.alpha = 1;
            }
            else
            {
                Blocks[blockIndex].rightSprite.spriteName = string.Empty;
                Blocks[blockIndex].rightName.text = string.Empty;
            }

            if(lineCount > 0)
            {
                Blocks[blockIndex].rightBG.height = dialogBGDefaultValue + lineCount * 30;
            }

            len = str.Length;
            side = 1;
        }
        // The last block has no following widget to place.
        if (DialogList[dialogIndex].blockList.Count <= blockIndex + 1)
        {

        }
        else
        {
            // The same speaker on the same side gets a gap of 150, and a new speaker or side gets
            // 200.
            if (DialogList[dialogIndex].blockList[blockIndex].spriteName == DialogList[dialogIndex].blockList[blockIndex + 1].spriteName && DialogList[dialogIndex].blockList[blockIndex + 1].side == side)
            {
                blockInterval = 150f;
            }
            else
            {
                blockInterval = 200f;
            }
            // The next widget sits below this one by the interval plus 30 per extra line: at y
            // 400, with a new speaker and 3 lines, it lands at 400 - 200 - 60 = 140.
            if(lineCount > 0)
            {
                Blocks[blockIndex + 1].transform.localPosition = new Vector2(51f, Blocks[blockIndex].transform.localPosition.y - blockInterval - ((lineCount - 1) * 30f));
            }
            else
            {
                Blocks[blockIndex + 1].transform.localPosition = new Vector2(51f, Blocks[blockIndex].transform.localPosition.y - blockInterval);
            }
        }
        delayTime = DialogList[dialogIndex].blockList[blockIndex].delayTime;
        EffectSoundManager.instance.PlaySound(EffectSound.dialogBlock);

        // Set before the coroutine starts, so a tap during the delay already takes TypingEnd's
        // finish branch.
        TypingFlag = true;
        count = 1;
        
        // Scroll bounds are refreshed and the bar moved to value 1 only while the scrollbar is
        // visible.
        if(bar.alpha > 0)
        {
            view.UpdateScrollbars();
            bar.value = 1f;
        }

        StartCoroutine("Typing");
    }

    /// <summary>
    /// Waits for the end of the frame and then the block's delayTime, and appends "[-]". Every
    /// 0.025 s it inserts "[55]" at position count, so for "Hi" with count 1 the label shows
    /// "H[55]i[-]". count never exceeds len, so the inserted tag always lands before the appended
    /// "[-]". When count passes len the flag clears and the loop ends.
    /// </summary>
    IEnumerator Typing()
    {
        yield return new WaitForEndOfFrame();
        yield return new WaitForSeconds(delayTime);
        str += "[-]";
        while (TypingFlag)
        {
            if(count <= len)
            {
                tempStr = str.Insert(count, "[55]");
                if(side == 0)
                {
                    Blocks[blockIndex].leftLabel.text = tempStr;
                }
                else
                {
                    Blocks[blockIndex].rightLabel.text = tempStr;
                }
                count++;
                yield return new WaitForSeconds(typingSpeed);
            }
            else
            {
                TypingFlag = false;
            }
        }
        
    }

    /// <summary>
    /// A call while typing stops the coroutine and shows the full line; a call after that advances.
    /// With maxIndex 5 the blocks are 0 to 4: a call at blockIndex 3 sets up block 4, and a call at
    /// 4 only shows the close button, and not even that during a flashback. StopAllCoroutines also
    /// ends any other coroutine on this component.
    /// </summary>
    public void TypingEnd()
    {
        if (TypingFlag)
        {
            StopAllCoroutines();
            if (side == 0)
            {
                Blocks[blockIndex].leftLabel.text = str;
            }
            else
            {
                Blocks[blockIndex].rightLabel.text = str;
            }
            TypingFlag = false;
        }
        else
        {
            if (maxIndex - 1> blockIndex)
            {
                blockIndex++;
                Set();
            }
            else
            {
                if(!RemembranceFlag)
                {
                    closeBtn.gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Runs synchronously up to its first yield, so every story change takes effect inside the
    /// Close call that starts it. The CRouteOnce branch applies to dialog 15 at state 450 or 451:
    /// it clears the flag, sets state 400, unlocks rooms 1 to 7 and advances, then ends before the
    /// per-dialog branches. Otherwise dialog 17 jumps to state 2299 through Chapter1Control, dialog
    /// 6 advances only at state 33, 13 to 15 advance nothing, and any other index calls
    /// GameManager's NextProcess.
    /// </summary>
    IEnumerator CloseDelay()
    {
        if(PlayerPrefs.GetInt("CRouteOnce") == 1)
        {
            if (dialogIndex == 15)
            {
                if(Chapter1Control.instance.state == 450 || Chapter1Control.instance.state == 451)
                {
                    GameManager.instance._informationManager.isLock = true;

                    PlayerPrefs.SetInt("CRouteOnce", 0);
                    Chapter1Control.instance.state = 400;
                    UIManager.instance.HideQuestPanel();
                    GameManager.instance._mapManager.UnlockRoom(1);
                    GameManager.instance._mapManager.UnlockRoom(2);
                    GameManager.instance._mapManager.UnlockRoom(3);
                    GameManager.instance._mapManager.UnlockRoom(4);
                    GameManager.instance._mapManager.UnlockRoom(6);
                    GameManager.instance._mapManager.UnlockRoom(5);
                    GameManager.instance._mapManager.UnlockRoom(7);
                    GameManager.instance.NextProcess();
                    yield return 0;
                    yield break;
                }
            }
        }
        if (dialogIndex == 17)
        {
            Chapter1Control.instance.state = 2299;
            Chapter1Control.instance.NextProcess();
        }
        else if(dialogIndex == 13 || dialogIndex == 14 || dialogIndex == 15)
        {
            //대화창만 끄기
        }
        else if(dialogIndex == 6)
        {
            if(Chapter1Control.instance.state == 33)
            {
                GameManager.instance.NextProcess();
            }
        }
        else
        {
            GameManager.instance.NextProcess();
        }
        yield return 0;
    }

    public void Close()
    {
        if (RemembranceFlag)
        {
            UIManager.instance.ShowOptionPanel();
            UIManager.instance.ShowMapPanel();
            UIManager.instance.ShowInventoryPanel();
            rememberanceRECTweenAlpha.gameObject.SetActive(false);
            closeBtn.SetActive(false);
            rememberanceBGSprite.alpha = 0f;
            rememberanceRECTweenAlpha.gameObject.SetActive(false);
            RemembranceFlag = false;
            if (CCTV1_Red.gameObject.activeInHierarchy)
            {
                CCTV1_Time.gameObject.SetActive(false);
                CCTV1_Red.gameObject.SetActive(false);
            }
            // Stops any flashback or typing coroutine before CloseDelay starts, so CloseDelay
            // itself is not cancelled.
            StopAllCoroutines();
        }
        col.enabled = false;
        ta.from = 1f;
        ta.to = 0.0f;
        ta.ResetToBeginning();
        ta.enabled = true;

        // Set activates widgets in order from 0, so the first inactive widget marks the end of
        // those used and the loop stops there.
        for (int i = 0; i < 200; i++)
        {
            if (Blocks[i].gameObject.activeSelf)
            {
                Blocks[i].leftBG.height = dialogBGDefaultValue;
                Blocks[i].rightBG.height = dialogBGDefaultValue;
                Blocks[i].leftPanel.alpha = 0f;
                Blocks[i].leftLabel.text = string.Empty;
                Blocks[i].rightPanel.alpha = 0f;
                Blocks[i].rightLabel.text = string.Empty;
                Blocks[i].imgPanel.alpha = 0f;
                Blocks[i].gameObject.SetActive(false);
            }
            else
            {
                break;
            }
        }

        // Returns the scrolled sub-panel to a fixed position and zero clip offset, undoing any
        // scrolling done during this conversation.
        subPanel.gameObject.transform.localPosition = new Vector2(0f, -30f);
        subPanel.clipOffset = Vector2.zero;
        closeBtn.SetActive(false);

        view.UpdateScrollbars();
        barPanel.alpha = 0f;
        StartCoroutine(CloseDelay());
    }
}
