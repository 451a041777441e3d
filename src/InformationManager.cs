/*
 * Loads a table of information records from CSV text and keeps track of the InformationControl
 * components found under this object. Start runs three steps in order: InformationSetting parses
 * the text into informList, Setting gathers the controls into informationList, and Init
 * initialises each control. Init only works after Setting has filled the array. Other classes show
 * or hide controls by passing a code, which is compared with each control's ReturnName. The class
 * also keeps in-memory postcard and book counters; ResetPostCard zeroes the postcard counter,
 * reactivates four fixed controls and clears four PlayerPrefs keys.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class InformationManager : MonoBehaviour
{
    /// <summary>
    /// CSV source read by InformationSetting; every non-blank line needs at least eight
    /// comma-separated fields.
    /// </summary>
    public TextAsset informationDataAsset;
    public List<InformationStruct> informList;
    /// <summary>
    /// Filled by Setting; GetComponentsInChildren without includeInactive returns only active
    /// children.
    /// </summary>
    public InformationControl[] informationList;
    private string[] str;
    private string line;

    public UIPanel[] miniGameList;
    public GameObject BulletMiniGame;

    public UIPanel[] Popup;

    //Information UI 갯수
    private int informationCount;

    /// <summary>
    /// Public flag; MainComputerInControlRoom.ClearProcess sets it to true.
    /// </summary>
    public bool isLock;

    public MiniGameColor colorGame;
    public bool tutorialFlag;

    /// <summary>
    /// postcardCount only rises through PostCardCounting and returns to 0 through ResetPostCard;
    /// bookCount rises through GetBook and falls through ReturnBook.
    /// </summary>
    private int postcardCount;
    private int bookCount;

    void Awake()
    {
        // Reset in Awake so the counters are zero before any other component's Start can read or
        // change them.
        bookCount = 0;
        postcardCount = 0;
        tutorialFlag = false;
    }

    void Start()
    {
        // Order matters: Init loops over informationList, which Setting must fill first.
        InformationSetting();
        Setting();
        Init();
    }

    /// <summary>
    /// Rebuilds the information table from CSV text, one note per line: informationCode, type,
    /// itemCode, interactionItemCode, changeItemCode, panel, next and pattern.
    /// </summary>
    public void InformationSetting()
    {
        // A new list replaces the old one on each call, so calling again reloads instead of
        // appending.
        informList = new List<InformationStruct>();

        TextReader reader = new StringReader(informationDataAsset.text);
        while ((line = reader.ReadLine()) != null)
        {
            // Blank or whitespace-only lines, such as a trailing newline, are skipped so they
            // never reach the parsers below.
            if (line.Trim().Length == 0)
            {
                continue;
            }
            // A plain comma split with no quoting, so a field that contains a comma shifts every
            // later column.
            str = line.Split(',');
            InformationStruct inform = new InformationStruct();
            inform.informationCode = str[0];
            // Enum.Parse is case-sensitive and throws on an unknown name, and int.Parse throws on
            // non-numeric text. Either one aborts the load, leaving informList with only the lines
            // parsed so far.
            inform.type = (InformationType)System.Enum.Parse(typeof(InformationType), str[1]);
            inform.itemCode = int.Parse(str[2]);
            inform.interactionItemCode = int.Parse(str[3]);
            inform.changeItemCode = int.Parse(str[4]);
            inform.panel = str[5];
            inform.next = str[6];
            inform.pattern = int.Parse(str[7]);
            informList.Add(inform);
        }
        informationCount = informList.Count;
    }

    void Init()
    {
        for (int i = 0; i < informationList.Length; i++)
        {
            informationList[i].Init();
        }
    }

    /// <summary>
    /// Returns the position of the first control whose name equals the argument, or -1 when none
    /// match.
    /// </summary>
    public int ReturnIndex(string name)
    {
        for (int i = 0; i < informationList.Length; i++)
        {
            if (informationList[i].ReturnName() == name)
            {
                return i;
            }
        }

        return -1;
    }

    public void ActiveInformation(string informationCode)
    {
        // Every matching control is activated, not just the first; an unknown code does nothing.
        for (int i = 0; i < informationList.Length; i++)
        {
            if (informationList[i].ReturnName() == informationCode)
            {
                informationList[i].ActiveInformation();
            }
        }
    }

    public void UnactiveInformation(string informationCode)
    {
        for (int i = 0; i < informationList.Length; i++)
        {
            if (informationList[i].ReturnName() == informationCode)
            {
                informationList[i].UnactiveInformation();
            }
        }
    }

    public int ReturnPostCardCount()
    {
        return postcardCount;
    }
    public void PostCardCounting()
    {
        postcardCount++;
    }
    public int ReturnBookCount()
    {
        return bookCount;
    }
    public void GetBook()
    {
        bookCount++;
    }
    public void ReturnBook()
    {
        // There is no lower bound, so more returns than gets makes the count negative.
        bookCount--;
    }
    public void ResetPostCard()
    {
        postcardCount = 0;

        for (int i = 0; i < informationList.Length; i++)
        {
            // The four controls named 4400 to 4403 are made active again, whichever of them was
            // hidden.
            if (informationList[i].ReturnName() == "4400" ||
                informationList[i].ReturnName() == "4401" ||
                informationList[i].ReturnName() == "4402" ||
                informationList[i].ReturnName() == "4403")
            {
                informationList[i].ActiveInformation();
            }
        }

        // The four per-postcard PlayerPrefs flags are zeroed to match the reset counter.
        PlayerPrefs.SetInt("PostCard1", 0);
        PlayerPrefs.SetInt("PostCard2", 0);
        PlayerPrefs.SetInt("PostCard3", 0);
        PlayerPrefs.SetInt("PostCard4", 0);
    }

    //Information List Setting -> 씬을 새로 불러올 때마다 호출 해야함.
    public void Setting()
    {
        // Replaces the whole array, so controls from a previous scene are no longer reached. Init
        // is not called here.
        informationList = gameObject.GetComponentsInChildren<InformationControl>();
    }
}
