/*
 * Shows the detail panel for an inventory item and handles its view, return and close actions.
 * ShowPanel stores the item code, the inventory slot and nextFlag, then SelectItem fills the
 * sprite and texts and chooses which buttons appear. ShowDetail opens a flashback dialog, a popup
 * or a detail image, depending on the inventory's selected item. Return deletes the item and
 * closes the panel. HidePanel closes the detail view first if it is open; otherwise it closes the
 * panel and may advance the story based on its flags and Chapter1Control's state.
 */
using UnityEngine;

public class EvidenceManager : MonoBehaviour {
    private static EvidenceManager _instance;
    public static EvidenceManager instance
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

    public UIPanel panel;
    public UISprite sprite;
    public Item[] EvidenceList;
    public UISprite DetailSprite;
    public UISprite Detail;

    /// <summary>
    /// Code of the item on show; ShowDetail dispatches on the inventory's selected item instead.
    /// </summary>
    private int itemCode;
    /// <summary>
    /// Inventory slot that Return hands to DeleteItem.
    /// </summary>
    private int inventoryIndex;
    public UILabel description;
    public UILabel name;

    public UIButton viewBtn;
    public UIButton returnBtn;

    private Collider viewCol;
    private Collider returnCol;

    private bool nextFlag;

    /// <summary>
    /// Set by ShowDetail when item 1300's detail view opens at state 27, so that closing the panel
    /// advances the story once.
    /// </summary>
    private bool instanceFlag;
    /// <summary>
    /// Limits the evidence spotlight to the first matching ShowPanel call in this component's
    /// lifetime; the value is not saved.
    /// </summary>
    private bool tutorialSpotlight = true;

    /// <summary>
    /// The language setting picks the presentation: Korean keeps the defaults, Japanese switches
    /// both labels to the Japanese font, and any other value uses the English button icons.
    /// </summary>
    private void Awake()
    {
        _instance = this;
        instanceFlag = false;

        viewCol = viewBtn.GetComponent<Collider>();
        returnCol = returnBtn.GetComponent<Collider>();

        if (PlayerPrefs.GetString("Language") == "한국어")
        {

        }
        else if (PlayerPrefs.GetString("Language") == "Japanese")
        {
            description.trueTypeFont = GlobalValue.instance.jpFont;
            name.trueTypeFont = GlobalValue.instance.jpFont;
        }
        else
        {
            viewBtn.GetComponent<UISprite>().spriteName = "EvidenceViewIcon_en";
            returnBtn.GetComponent<UISprite>().spriteName = "EvidenceDeleteIcon_en";
        }
    }

    /// <summary>
    /// nextFlag asks HidePanel to call NextProcess once when this panel closes. Items 1300 and 1306 switch
    /// tutorial 5 on or off depending on the tutorial state.
    /// </summary>
    public void ShowPanel(int itemCode, int inventoryIndex, bool nextFlag)
    {
        this.itemCode = itemCode;
        this.inventoryIndex = inventoryIndex;
        this.nextFlag = nextFlag;
        SelectItem();
        if (itemCode == 1300)
        {
            if (Chapter1Control.instance.state == 26 || Chapter1Control.instance.state == 27)
            {
                Chapter1Control.instance.tutorials[5].SetActive(true);
            }
            else if(Chapter1Control.instance.state == 33)
            {
                Chapter1Control.instance.tutorials[5].SetActive(false);
            }
        }
        else if(itemCode == 1306)
        {
            if(Chapter1Control.instance.state == 26 || Chapter1Control.instance.state == 27)
            {
                Chapter1Control.instance.tutorials[5].SetActive(false);
            }
            else if(Chapter1Control.instance.state == 33)
            {
                Chapter1Control.instance.tutorials[5].SetActive(true);
            }
        }

        if(tutorialSpotlight && itemCode == 1 && Chapter1Control.instance.state == 20)
        {
            tutorialSpotlight = false;
            Chapter1Control.instance.evidenceSpot.SetActive(true);
        }
    }

    /// <summary>
    /// Scans ItemManager's list for the item code, and the matching entry sets the buttons, sprite,
    /// texts and detail image and shows the panel. Codes 0 and 1 are handled in branches reached
    /// through non-matching entries, so they act only if the list holds an item with another code.
    /// Code 0 shows the inventory's hidden-item panel rather than this one.
    /// </summary>
    private void SelectItem()
    {
        for (int i = 0; i < ItemManager.instance.ItemList.Count; i++)
        {
            if (ItemManager.instance.ItemList[i].itemCode == itemCode)
            {
                if (ItemManager.instance.ItemList[i].isReturn)
                {
                    // Items 1000, 1306 and 1300 cannot be returned before state 100, even when
                    // marked returnable.
                    if ((itemCode == 1000 || itemCode == 1306 || itemCode == 1300) && Chapter1Control.instance.state < 100)
                    {
                        returnBtn.gameObject.SetActive(false);
                    }
                    else
                    {
                        returnBtn.gameObject.SetActive(true);
                    }
                }
                else
                {
                    returnBtn.gameObject.SetActive(false);
                } 
                if (ItemManager.instance.ItemList[i].isView)
                {
                    viewBtn.gameObject.SetActive(true);
                    if (itemCode == 1016)
                    {
                        viewBtn.gameObject.SetActive(false);
                    }
                }
                else
                {
                    viewBtn.gameObject.SetActive(false);
                }

                sprite.spriteName = "evidence_" + itemCode;
                name.text = Localization.Get("item_name_" + itemCode.ToString());
                description.text = Localization.Get("item_description_" + itemCode.ToString());
                // ChangeItemImage must follow the sprite assignment above because it appends to
                // that sprite name.
                ChangeItemImage();
                // This override runs after ChangeItemImage, so for 1107 Korean gets the _K image
                // and every other language, Japanese included, gets _E. For other items Japanese
                // keeps ChangeItemImage's choice.
                if (itemCode == 1107)
                {
                    if(PlayerPrefs.GetString("Language") == "한국어")
                    {
                        DetailSprite.spriteName = "evidence_1107_Detail_K";
                    }
                    else
                    {
                        DetailSprite.spriteName = "evidence_1107_Detail_E";
                    }
                }
                else if (PlayerPrefs.GetString("Language") != "Japanese")
                {
                    DetailSprite.spriteName = "evidence_" + itemCode + "_Detail";
                }
                panel.alpha = 1;
            }
            else if(itemCode == 0)
            {
                GameManager.instance._inventoryManager.HiddenItemPanel.alpha = 1;
            }
            else if(itemCode == 1)
            {
                sprite.spriteName = "evidence_" + itemCode;
                name.text = Localization.Get("item_name_" + itemCode.ToString());
                description.text = Localization.Get("item_description_" + itemCode.ToString());
                returnBtn.gameObject.SetActive(false);
                viewBtn.gameObject.SetActive(false);
                panel.alpha = 1;
            }
        }
    }

    /// <summary>
    /// Closes one layer per call: if the detail view is open, only it closes and the panel stays.
    /// Otherwise the panel closes and nextFlag and instanceFlag each trigger one NextProcess. When
    /// instanceFlag is not set, states 241 and 351 move to 200 and 305, set the information
    /// manager's isLock, hide the quest panel and unlock rooms 1 to 7. The inventory selection is
    /// cancelled either way.
    /// </summary>
    public void HidePanel()
    {
        
        if (FlagManager.instance.isItemDetailView)
        {
            HideDetail();
        }
        else
        {
            if (nextFlag)
            {
                GameManager.instance.NextProcess();
                nextFlag = false;
            }
            panel.alpha = 0.0f;
            if (instanceFlag)
            {
                instanceFlag = false;
                GameManager.instance.NextProcess();
            }
            else if (Chapter1Control.instance.state == 241)
            {
                GameManager.instance._informationManager.isLock = true;

                Chapter1Control.instance.state = 200;
                GameManager.instance.NextProcess();
                UIManager.instance.HideQuestPanel();
                GameManager.instance._mapManager.UnlockRoom(1);
                GameManager.instance._mapManager.UnlockRoom(2);
                GameManager.instance._mapManager.UnlockRoom(3);
                GameManager.instance._mapManager.UnlockRoom(4);
                GameManager.instance._mapManager.UnlockRoom(6);
                GameManager.instance._mapManager.UnlockRoom(5);
                GameManager.instance._mapManager.UnlockRoom(7);
            }
            else if (Chapter1Control.instance.state == 351)
            {
                GameManager.instance._informationManager.isLock = true;

                Chapter1Control.instance.state = 305;
                GameManager.instance.NextProcess();
                UIManager.instance.HideQuestPanel();
                GameManager.instance._mapManager.UnlockRoom(1);
                GameManager.instance._mapManager.UnlockRoom(2);
                GameManager.instance._mapManager.UnlockRoom(3);
                GameManager.instance._mapManager.UnlockRoom(4);
                GameManager.instance._mapManager.UnlockRoom(6);
                GameManager.instance._mapManager.UnlockRoom(5);
                GameManager.instance._mapManager.UnlockRoom(7);
            }
        }
        GameManager.instance._inventoryManager.CancelInventoryIndex();
    }

    /// <summary>
    /// The panel closes only when DeleteItem reports success; otherwise it stays open.
    /// </summary>
    public void Return()
    {
        if (GameManager.instance._inventoryManager.DeleteItem(inventoryIndex, true))
        {
            HidePanel();
        }
    }

    /// <summary>
    /// Closes tutorials 5, 6 and 8 if they are showing, then acts on the inventory's selected item.
    /// 1000 and 1003 start flashback dialogs 6 and 15, 1104 and 1302 start dialogs 13 and 14, and
    /// several other codes open their popup. Anything else opens the detail image and sets the flag
    /// HidePanel checks.
    /// </summary>
    public void ShowDetail()
    {
        if(Chapter1Control.instance.tutorials[5].activeInHierarchy)
        {
            Chapter1Control.instance.tutorials[5].SetActive(false);
        }
        if (Chapter1Control.instance.tutorials[6].activeInHierarchy)
        {
            Chapter1Control.instance.tutorials[6].SetActive(false);
        }
        if (Chapter1Control.instance.tutorials[8].activeInHierarchy)
        {
            Chapter1Control.instance.tutorials[8].SetActive(false);
        }
        if (GameManager.instance._inventoryManager.ReturnSelectedItemIndex() == 1000)
        {
            GameManager.instance._dialogManager.StartDialog(6, true);
        }
        else if (GameManager.instance._inventoryManager.ReturnSelectedItemIndex() == 1002)
        {
            GameManager.instance._popupManager.Popup[(int)PopupType.P_1002].alpha = 1;
        }
        else if (GameManager.instance._inventoryManager.ReturnSelectedItemIndex() == 1003)
        {
            GameManager.instance._dialogManager.StartDialog(15, true);
        }
        else if (GameManager.instance._inventoryManager.ReturnSelectedItemIndex() == 1004)
        {
            GameManager.instance._popupManager.Popup[(int)PopupType.P_1004].alpha = 1;
        }
        else if (GameManager.instance._inventoryManager.ReturnSelectedItemIndex() == 1103)
        {
            GameManager.instance._popupManager.Popup[(int)PopupType.P_1103].alpha = 1;
        }
        else if (GameManager.instance._inventoryManager.ReturnSelectedItemIndex() == 1104)
        {
            GameManager.instance._dialogManager.StartDialog(13, false);
        }
        else if(GameManager.instance._inventoryManager.ReturnSelectedItemIndex() == 1204)
        {
            GameManager.instance._popupManager.Popup[(int)PopupType.P_1204].alpha = 1;
        }
        else if(GameManager.instance._inventoryManager.ReturnSelectedItemIndex() == 1205)
        {
            GameManager.instance._popupManager.Popup[(int)PopupType.P_1205].alpha = 1;
        }
        else if (GameManager.instance._inventoryManager.ReturnSelectedItemIndex() == 1302)
        {
            GameManager.instance._dialogManager.StartDialog(14, false);
        }
        else if (GameManager.instance._inventoryManager.ReturnSelectedItemIndex() == 1303)
        {
            GameManager.instance._popupManager.Popup[(int)PopupType.P_1303].alpha = 1;
        }
        else if (GameManager.instance._inventoryManager.ReturnSelectedItemIndex() == 1501)
        {
            GameManager.instance._popupManager.Popup[(int)PopupType.P_1501].alpha = 1;
        }
        else
        {
            FlagManager.instance.isItemDetailView = true;
            Detail.alpha = 1;
            if(Chapter1Control.instance.state == 27 && itemCode == 1300)
            {
                instanceFlag = true;
            }
        }
    }

    /// <summary>
    /// Under Japanese, appends "_jp" to the current sprite name for the listed items, so item 1104
    /// becomes "evidence_1104_jp". Calling it twice without resetting the sprite would stack the
    /// suffix. The detail image takes "_Detail_jp" only for 1106, 1107, 1203 and 1215, and
    /// "_Detail" otherwise.
    /// </summary>
    public void ChangeItemImage()
    {
        if (PlayerPrefs.GetString("Language") == "Japanese")
        {
            if (itemCode == 1004 || itemCode == 1103 || itemCode == 1104 || itemCode == 1106 || itemCode == 1107 || itemCode == 1110
                || itemCode == 1200 || itemCode == 1201 || itemCode == 1202 || itemCode == 1203 || itemCode == 1302 || itemCode == 1309 || itemCode == 1501)
            {
                sprite.spriteName = sprite.spriteName + "_jp";
            }
            if (itemCode == 1106 || itemCode == 1107 || itemCode == 1203 || itemCode == 1215)
            {
                DetailSprite.spriteName = "evidence_" + itemCode + "_Detail_jp";
            }
            else
            {
                DetailSprite.spriteName = "evidence_" + itemCode + "_Detail";
            }
        }
        else
        {
            DetailSprite.spriteName = "evidence_" + itemCode + "_Detail";
        }
    }

    /// <summary>
    /// Clearing the flag lets the next HidePanel call close the main panel.
    /// </summary>
    public void HideDetail()
    {
        FlagManager.instance.isItemDetailView = false;
        Detail.alpha = 0;
    }
}
