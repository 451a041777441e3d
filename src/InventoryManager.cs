/*
 * Runs a ten-slot inventory. Inventory holds item codes, with -1 for an empty slot, and filled
 * slots stay packed at the front: emptyPointer is both the next free slot and the number of items
 * held. InputItem appends at emptyPointer, and every removal path calls Sort to shift later slots
 * back. selectPointer marks the highlighted slot (-1 for none) and swaps its frame and base
 * sprites. Save and Load keep the codes in PlayerPrefs "Item". Item code 1 also has a stack count,
 * stored under "GetCheckPointItemCount". DeleteControl restores the information controls and
 * PlayerPrefs flags linked to a removed item.
 */
using UnityEngine;

public class InventoryManager : MonoBehaviour {
	public int[] Inventory;//해당 슬롯에 어떤 아이템을 가지고 있는지
    public int[] InventoryCount;//아이템 갯수 카운팅
    /// <summary>
    /// Per-slot count text; it moves with its item in Sort.
    /// </summary>
    public UILabel[] InventoryLabel;
    /*인벤토리 스프라이트*/
    public UISprite[] uiInventory;
    /*각각의 인벤토리 스프라이트에 대한 참조객체배열*/
    private UISprite[] InventoryFrame, InventoryBase;

    /// <summary>
    /// Sets the size of every per-slot array, so uiInventory and InventoryLabel need at least this
    /// many elements.
    /// </summary>
    private int maxCount = 10;

    int index;
    public int emptyPointer;//비어있는 인벤토리 슬릇을 가르킴

    public int selectPointer;//인벤토리 아이템 중 선택된 아이템을 가르킴
    private string itemList;
   
    //HiddenItemPanel
    public UIPanel HiddenItemPanel;
    bool b = false;

    void Awake()
    {
        // Builds the arrays in Awake so they exist before any other component's Start uses them.
        Init();
    }

    void Init()
    {
        Inventory = new int[maxCount];
        InventoryCount = new int[maxCount];
        InventoryFrame = new UISprite[maxCount];
        InventoryBase = new UISprite[maxCount];
        for (int i = 0; i < maxCount; i++)
        {
            Inventory[i] = -1;
            InventoryCount[i] = 0;
            InventoryFrame[i] = uiInventory[i].transform.parent.GetComponent<UISprite>();
            // If the frame has no child named "Base", FindChild returns null and GetComponent
            // throws here.
            InventoryBase[i] = InventoryFrame[i].transform.FindChild("Base").GetComponent<UISprite>();
        }
        selectPointer = -1;
    }

    /// <summary>
    /// Returns true when the tapped slot is already selected. Otherwise it un-highlights the old
    /// slot, highlights the new one and returns false. Example: with slot 2 selected, tapping 5
    /// resets slot 2's sprites and returns false; tapping 5 again returns true.
    /// </summary>
    public bool isCheckSelectedItem(int inventoryIndex)
    {
        if (selectPointer == inventoryIndex)
        {
            return true;
        }
        else
        {
            if (selectPointer != -1)
            {
                InventoryFrame[selectPointer].spriteName = "frame_non_select";
                InventoryBase[selectPointer].spriteName = "base_non_select";
            }
            selectPointer = inventoryIndex;

            InventoryFrame[selectPointer].spriteName = "frame_select";
            InventoryBase[selectPointer].spriteName = "base_select";
            return false;
        }
    }

    //아이템 박스 체크 후 인덱스 넘겨줌
    public int ReturnSelectInventoryIndex()
    {
        return selectPointer;
    }

    //실제 아이템 넘버 찾음
    public int ReturnSelectedItemIndex()
    {
        if (selectPointer == -1)
        {
            return -1;
        }
        return Inventory[selectPointer];
    }
    //선택된 아이템(인벤토리 인덱스) 리셋
    public void CancelInventoryIndex()
    {
        if (selectPointer == -1)
        {
            return;
        }
        InventoryFrame[selectPointer].spriteName = "frame_non_select";
        InventoryBase[selectPointer].spriteName = "base_non_select";
        selectPointer = -1;
    }

    //빈 슬롯 -1
    //아이템 획득
    public bool isGetItem(int itemCode)
    {
        if (emptyPointer >= maxCount)
        {
            GameManager.instance._systemMessageManager.Init("15", false, null);
            return false;
        }
        return true;
    }

    /*아이템 count save */
    public void SetSaveItemCount()
    {
        // The stored count goes only to the first slot holding code 1. The label is updated only
        // when the count is above 1.
        for (int i = 0; i < maxCount; i++)
        {
            if (Inventory[i] == 1)
            {
                InventoryCount[i] = PlayerPrefs.GetInt("GetCheckPointItemCount");
                if (InventoryCount[i] > 1)
                {
                    InventoryLabel[i].text = InventoryCount[i].ToString();
                }
                break;
            }
        }
    }
    /// <summary>
    /// Takes one from code 1's stack and saves the new count. When the count drops below 1, it
    /// empties the slot, packs the others with Sort and saves the inventory.
    /// </summary>
    public void ConsumeSaveItem()
    {
        if (FindItem(1))
        {
            for (int i = 0; i < maxCount; i++)
            {
                if (Inventory[i] == 1)
                {
                    InventoryCount[i]--;
                    PlayerPrefs.SetInt("GetCheckPointItemCount", InventoryCount[i]);
                    GameManager.instance._systemMessageManager.Init("6201", false, null);
                    
                    if (InventoryCount[i] < 1)
                    {
                        emptyPointer--;
                        Inventory[i] = -1;
                        uiInventory[i].spriteName = "evidence_-1";
                        InventoryFrame[i].spriteName = "frame_non_select";
                        InventoryBase[i].spriteName = "base_non_select";
                        Sort(i);
                        InventoryLabel[i].text = string.Empty;

                        GlobalMethod.instance.Save();
                    }
                    else
                    {
                        InventoryLabel[i].text = InventoryCount[i].ToString();
                    }
                    break;
                }
            }
        }
    }
    
    /// <summary>
    /// Three cases: if code 1 is already held, its count goes up by one; if the inventory is full,
    /// message 15 is shown; otherwise code 1 is appended with a count of 1.
    /// </summary>
    public void InputSaveItem()
    {
        if (FindItem(1))
        {
            for (int i = 0; i < maxCount; i++)
            {
                if (Inventory[i] == 1)
                {
                    InventoryCount[i]++;
                    InventoryLabel[i].text = InventoryCount[i].ToString();
                    GameManager.instance._systemMessageManager.Init("6200", false, null);
                    break;
                }
            }
        }
        else if (emptyPointer >= maxCount)
        {
            GameManager.instance._systemMessageManager.Init("15", false, null);
            return;
        }
        else
        {
            InputItem(1, false);
            // InputItem has just moved emptyPointer forward, so emptyPointer - 1 is the slot that
            // was filled.
            InventoryCount[emptyPointer - 1] = 1;
        }
    }

    //얻었을 때
    public void InputItem(int itemCode, bool showAlarm)
    {
        // A full inventory is ignored without a message; Item.PutItem checks isGetItem before
        // calling this.
        if (emptyPointer >= maxCount)
        {
            return;
        }
        // A negative pointer is clamped to 0, so the item goes into the first slot.
        if (emptyPointer < 0)
        {
            emptyPointer = 0;
        }
        Inventory[emptyPointer] = itemCode;
        // This Japanese image list is the same as ChangeItemImage's, so the two lists must be
        // edited together.
        if (PlayerPrefs.GetString("Language") == "Japanese")
        {
            if (itemCode == 1004 || itemCode == 1103 || itemCode == 1104 || itemCode == 1106 || 
                itemCode == 1107 || itemCode == 1110 || itemCode == 1200 || itemCode == 1201 || 
                itemCode == 1202 || itemCode == 1203 || itemCode == 1302 || itemCode == 1309 || itemCode == 1501)
            {
                uiInventory[emptyPointer].spriteName = "evidence_" + itemCode + "_jp";
            }
            else
                uiInventory[emptyPointer].spriteName = "evidence_" + itemCode;
        }
        else
            uiInventory[emptyPointer].spriteName = "evidence_" + itemCode;

        uiInventory[emptyPointer].gameObject.SetActive(true);

        emptyPointer++;
        // Because the pointer has already moved forward, this checks the next slot, which is
        // normally -1 and unchanged. The new slot's "_jp" suffix was set above, so it is not added
        // twice.
        ChangeItemImage(emptyPointer);

        if (showAlarm)
        {
            // The alarm panel appears only when the caller asks for it; saving happens either way.
            EvidenceAlarmManager.instance.ShowPanel(itemCode);
        }
        GlobalMethod.instance.Save();
    }
    //아이템이 있는지 없는지 찾아냄
    public bool FindItem(int itemCode)
    {
        int localIndex = 0;
        for (int i = 0; i < maxCount; i++)
        {
            if (Inventory[i] != -1)
            {
                if (Inventory[i] == itemCode)
                {
                    return true;
                }
            }
            else
            {
                localIndex++;
            }
        }        
        return false;
    }

    /// <summary>
    /// Every slot that holds prev is rewritten, not just the first one. The base sprite is set
    /// before ChangeItemImage so "_jp" is appended once, and an alarm is shown for each slot
    /// replaced.
    /// </summary>
    public void ChangeItem(int prev, int next, bool showAlarm = false)
    {
        for (int i = 0; i < maxCount; i++)
        {
            if (Inventory[i] != -1)
            {            
                if (Inventory[i] == prev)
                {
                    Inventory[i] = next;
                    uiInventory[i].spriteName = "evidence_" + next;

                    ChangeItemImage(i);
                    if (showAlarm)
                    {
                        EvidenceAlarmManager.instance.ShowPanel(next);
                    }
                }                
            }
        }

        // Runs whenever next is 1001, even if no slot held prev. It sets ARoute and moves
        // Chapter1Control to state 239 when AClearCount is 0, or to 199 otherwise, then calls
        // NextProcess.
        if (next == 1001)
        {
            PlayerPrefs.SetInt("ARoute", 1);
            if (PlayerPrefs.GetInt("AClearCount") == 0)
            {
                Chapter1Control.instance.state = 239;
            }
            else
            {
                Chapter1Control.instance.state = 199;
            } 
            Chapter1Control.instance.NextProcess();
        }
        GlobalMethod.instance.Save();
    }

    /// <summary>
    /// The argument is compared with slot contents, so it is an item code. Only the first slot
    /// holding it is passed to DeleteItem, with no message.
    /// </summary>
    public void DeleteItemIndex(int index)
    {
        for (int i = 0; i < Inventory.Length; i++)
        {
            if (Inventory[i] == index)
            {
                DeleteItem(i, false);
                break;
            }
        }
    }
    //아이템 지움/ 일정 아이템은 예외 처리
    public bool DeleteItem(int inventoryIndex, bool showMessage)
    {
        // Returns false for an empty slot, or when ItemManager marks the item isReturn false.
        // Removable items are cleared, packed and saved, and the method returns true. A code
        // missing from ItemList leaves the slot unchanged but still returns true.
        if (Inventory[inventoryIndex] != -1)
        {
            for (int i = 0; i < ItemManager.instance.ItemList.Count; i++)
            {
                if (ItemManager.instance.ItemList[i].itemCode == GameManager.instance._inventoryManager.Inventory[inventoryIndex])
                {
                    if (ItemManager.instance.ItemList[i].isReturn == false)
                    {
                        return false;
                    }
                    else
                    {
                        // Runs before the slot is cleared, to restore the information controls and
                        // flags tied to this code.
                        DeleteControl(ItemManager.instance.ItemList[i].itemCode);

                        emptyPointer--;
                        Inventory[inventoryIndex] = -1;
                        uiInventory[inventoryIndex].spriteName = "evidence_-1";
                        InventoryFrame[inventoryIndex].spriteName = "frame_non_select";
                        InventoryBase[inventoryIndex].spriteName = "base_non_select";
                        Sort(inventoryIndex);
                        if (showMessage)
                        {
                            GameManager.instance._systemMessageManager.Init("6", false, null);
                        }
                        GlobalMethod.instance.Save();
                        return true;
                    }
                }
            }
            return true;
        }
        return false;
    }

    /*아이템 사용*/
    public void UseItem(int index)
    {
        // Clears every slot that holds the code. It does not consult isReturn or DeleteControl.
        for (int i = 0; i < GameManager.instance._inventoryManager.Inventory.Length; i++)
        {
            if (GameManager.instance._inventoryManager.Inventory[i] == index)
            {
                emptyPointer--;
                Inventory[i] = -1;
                uiInventory[i].spriteName = "evidence_-1";
                InventoryFrame[i].spriteName = "frame_non_select";
                InventoryBase[i].spriteName = "base_non_select";
                Sort(i);
                GlobalMethod.instance.Save();
            }
        }
    }

    /// <summary>
    /// Chooses a restore action by item code. Codes 1200–1203 reset all postcards. Codes 1311–1317
    /// lower the book count and reactivate the matching book entry. Other listed codes zero their
    /// PlayerPrefs flag and reactivate one control. Any code not listed activates every control
    /// whose itemCode matches.
    /// </summary>
    public void DeleteControl(int index)
    {
        print("index ; " + index);
        //일러스트 기록 로그 제어
        if (index == 1200 || index == 1201 || index == 1202 || index == 1203)
        {
            //마냐 엽서 갯수 체크
            GameManager.instance._informationManager.ResetPostCard();
        }
        else if (index == 1204 || index == 1205)
        {
            PlayerPrefs.SetInt("GetRecord", 0);
            GameManager.instance._informationManager.ActiveInformation("4104");
        }
        else if (index == 1300)
        {
            if(Chapter1Control.instance.state < 22)
                GameManager.instance._informationManager.ActiveInformation("4203");
        }

        else if (index == 1311 || index == 1312 || index == 1313 || index == 1314 || index == 1315 || index == 1316 || index == 1317)
        {
			GameManager.instance._informationManager.ReturnBook();
            if (index == 1311)
            {
                PlayerPrefs.SetInt("Book1", 0);
                GameManager.instance._informationManager.ActiveInformation("4506");
            }
            else if (index == 1312)
            {
                PlayerPrefs.SetInt("Book2", 0);
                GameManager.instance._informationManager.ActiveInformation("4507");
            }
            else if (index == 1313)
            {
                PlayerPrefs.SetInt("Book3", 0);
                GameManager.instance._informationManager.ActiveInformation("4508");
            }
            else if (index == 1314)
            {
                PlayerPrefs.SetInt("Book4", 0);
                GameManager.instance._informationManager.ActiveInformation("4509");
            }
            else if (index == 1315)
            {
                PlayerPrefs.SetInt("Book5", 0);
                GameManager.instance._informationManager.ActiveInformation("4510");
            }
            else if (index == 1316)
            {
                PlayerPrefs.SetInt("Book6", 0);
                GameManager.instance._informationManager.ActiveInformation("4511");
            }
            else if (index == 1317)
            {
                PlayerPrefs.SetInt("Book7", 0);
                GameManager.instance._informationManager.ActiveInformation("4512");
            }
        }
        else
        {
            if (index == 1209)
            {
                PlayerPrefs.SetInt("GetMeat", 0);
                GameManager.instance._informationManager.ActiveInformation("5003"); 
            }
            else if (index == 1106 || index == 1107)
            {
                PlayerPrefs.SetInt("GetJPaper", 0);
                GameManager.instance._informationManager.ActiveInformation("4204");  
            }
            else if (index == 1109)
            {
                PlayerPrefs.SetInt("GetSmallKey", 0);
                GameManager.instance._informationManager.ActiveInformation("4307");  
            }
            else if (index == 1110)
            {
                PlayerPrefs.SetInt("GetAKey", 0);
                GameManager.instance._informationManager.ActiveInformation("4309");  
            }
            else if (index == 1207)
            {
                PlayerPrefs.SetInt("GetDriver", 0);
                GameManager.instance._informationManager.ActiveInformation("4406");
            }
            else if (index == 1208)
            {
                PlayerPrefs.SetInt("GetKnife", 0);                
                GameManager.instance._informationManager.ActiveInformation("4109");
            }
            else if (index == 1209)
            {
                PlayerPrefs.SetInt("GetMeat", 0);
                GameManager.instance._informationManager.ActiveInformation("5003");
            }
            else if (index == 1211)
            {
                PlayerPrefs.SetInt("GetShovel", 0);
                GameManager.instance._informationManager.ActiveInformation("5005");
            }
            else if (index == 1212 || index == 1213 || index == 1214)
            {
                PlayerPrefs.SetInt("GetBloodScissor", 0);
                GameManager.instance._informationManager.ActiveInformation("4906");
            }
            else if (index == 1302)
            {
                PlayerPrefs.SetInt("GetJCMessage", 0);
                GameManager.instance._informationManager.ActiveInformation("4518");
            }
            else if (index == 1303)
            {
                PlayerPrefs.SetInt("GetCDiary", 0);
                GameManager.instance._informationManager.ActiveInformation("4504");
            }
            else if (index == 1304)
            {
                PlayerPrefs.SetInt("GetLogicPaper", 0);
                GameManager.instance._informationManager.ActiveInformation("4519");
            }
            else if (index == 1307)
            {
                PlayerPrefs.SetInt("GetBloodyCard", 0);
                GameManager.instance._informationManager.ActiveInformation("4911");
            }
            else if (index == 1308)
            {
                GameManager.instance._informationManager.ActiveInformation("4914");
                // Unlike the other branches, 1308 sets GetBloodyCard to 2 and also zeroes
                // WashBlood.
                PlayerPrefs.SetInt("GetBloodyCard", 2);
                PlayerPrefs.SetInt("WashBlood", 0);
            }
            else if (index == 1309)
            {
                GameManager.instance._informationManager.ActiveInformation("4502");
                PlayerPrefs.SetInt("GetCSmallKey", 0);
            }
            else if (index == 1310)
            {
                GameManager.instance._informationManager.ActiveInformation("5004");
                PlayerPrefs.SetInt("GetBullet", 0);
            }
            else if (index == 1400)
            {
                GameManager.instance._informationManager.ActiveInformation("4606");
                PlayerPrefs.SetInt("GetDPen", 0);
            }
            else if (index == 1401)
            {
                GameManager.instance._informationManager.ActiveInformation("4610");
                PlayerPrefs.SetInt("GetDKnife", 0);
            }
            else if (index == 1402)
            {
                GameManager.instance._informationManager.ActiveInformation("4208");
                PlayerPrefs.SetInt("GetHiddenJCard", 0);
            }
            else if (index == 1403)
            {
                GameManager.instance._informationManager.ActiveInformation("4317");
                PlayerPrefs.SetInt("GetDearAPaper", 0);
            }
            else if (index == 1404)
            {
                GameManager.instance._informationManager.ActiveInformation("4120");
                PlayerPrefs.SetInt("GetCarburetor", 0);
            }
            else if (index == 1405)
            {
                GameManager.instance._informationManager.ActiveInformation("4114");
                PlayerPrefs.SetInt("GetTigerPotion", 0);
            }
            else if (index == 1406)
            {
                GameManager.instance._informationManager.ActiveInformation("4115");
                PlayerPrefs.SetInt("GetPowerPotion", 0);
            }
            else if (index == 1407)
            {
                GameManager.instance._informationManager.ActiveInformation("4116");
                PlayerPrefs.SetInt("GetSleepPotion", 0);
            }
            else if (index == 1408)
            {
                GameManager.instance._informationManager.ActiveInformation("4117");
                PlayerPrefs.SetInt("GetPainKillerPotion", 0);
            }
            else if (index == 1409)
            {
                GameManager.instance._informationManager.ActiveInformation("4611");
                PlayerPrefs.SetInt("GetDJoystick", 0);
            }
            else if (index == 1500)
            {
                PlayerPrefs.SetInt("GetBloodyKey", 0);
                GameManager.instance._informationManager.ActiveInformation("4908");
            }
            else
            {
                for (int i = 0; i < GameManager.instance._informationManager.informationList.Length; i++)
                {
                    if (GameManager.instance._informationManager.informationList[i].itemCode == index)
                    {
                        GameManager.instance._informationManager.informationList[i].ActiveInformation();
                    }
                }
            }
            // Only the last group of codes writes the inventory string here; the earlier branches
            // do not call Save.
            Save();
        }        
    }

    /// <summary>
    /// Moves every slot after inventoryIndex, with its count and label, back one place and always
    /// clears the last slot.
    /// Example: items A,B,C with B removed from slot 1 become A,C,-1.
    /// </summary>
    void Sort(int inventoryIndex)
    {
        for (int i = inventoryIndex; i < maxCount; i++)
        {
            if (i == maxCount - 1)
            {
                Inventory[i] = -1;
                InventoryCount[i] = 0;
                InventoryLabel[i].text = string.Empty;
                uiInventory[i].spriteName = "evidence_-1";
                uiInventory[i].gameObject.SetActive(false);
            }
            else
            {
                // Each slot takes the code, count and label of the slot after it, which keeps the
                // filled slots packed at the front.
                Inventory[i] = Inventory[i + 1];
                InventoryCount[i] = InventoryCount[i + 1];
                InventoryLabel[i].text = InventoryLabel[i + 1].text;
                if (Inventory[i] == -1)
                {
                    uiInventory[i].spriteName = "evidence_-1";
                    uiInventory[i].gameObject.SetActive(false);
                }
                else
                {
                    uiInventory[i].spriteName = "evidence_" + Inventory[i];
                    uiInventory[i].gameObject.SetActive(true);

                    // The base sprite is set first so ChangeItemImage adds the Japanese suffix
                    // only once.
                    ChangeItemImage(i);
                }
            }
        }
    }

    public void Save ()
    {
        // Because slots are packed, an empty first slot means an empty inventory, so the key is
        // removed instead of being written empty.
        if (Inventory[0] == -1)
        {
            PlayerPrefs.DeleteKey("Item");
        }
        else
        {
            string itemList = string.Empty;
            // Non-empty codes are joined with "_". Example: 1004, 1, then -1 in every other slot
            // gives "1004_1". Counts are not stored in this string.
            for (int i = 0; i < maxCount; i++)
            {
                if (Inventory[i] != -1)
                {
                    if (itemList == string.Empty) {
                        itemList = Inventory[i].ToString ();
                    }
                    else {
                        itemList = itemList + "_" + Inventory[i];
                    }
                }
            }
            PlayerPrefs.SetString ("Item", itemList);
        }
    }

    public void Load ()
    {
		// A missing or empty key leaves the inventory as it is.
		if (!PlayerPrefs.HasKey("Item")) {
			return;
		}
		if (PlayerPrefs.GetString ("Item") == string.Empty) {
			return;
		}

		string[] itemCodes = PlayerPrefs.GetString("Item").Split(new char[]{'_'});

        // emptyPointer is rebuilt by counting the loaded codes. More than ten codes would overrun
        // the arrays, and a non-numeric part makes int.Parse throw.
        emptyPointer = 0;
		for (int i = 0; i < itemCodes.Length; i++) {
            Inventory[i] = int.Parse(itemCodes[i]);
			uiInventory[i].spriteName = "evidence_" + itemCodes[i];
			uiInventory[i].gameObject.SetActive(true);
            emptyPointer++;

            // Called after the base sprite name is set, so Japanese images get one "_jp".
            ChangeItemImage(i);
        }
        for (int i = 0; i < maxCount; i++)
        {
            if (Inventory[i] == 1)
            {
                // The stack count is read from "GetCheckPointItemCount", as in SetSaveItemCount.
                InventoryCount[i] = PlayerPrefs.GetInt("GetCheckPointItemCount");
                InventoryLabel[i].text = PlayerPrefs.GetInt("GetCheckPointItemCount").ToString();
            }
        }
	}

    /// <summary>
    /// The item codes and images are cleared and emptyPointer goes back to slot 0; counts and
    /// labels stay as they are.
    /// </summary>
    public void Clear() {
        for (int i = 0; i < maxCount; i++) {
            Inventory[i] = -1;
            // The sprite is set to an empty name rather than "evidence_-1", and the GameObject
            // stays active.
            uiInventory[i].spriteName = string.Empty;
        }
        emptyPointer = 0;
    }

    /// <summary>
    /// Appends "_jp" to whatever sprite name the slot has, so it must run exactly once after the
    /// base name is set. Only the upper bound is checked; a negative index throws.
    /// </summary>
    public void ChangeItemImage(int i)
    {
        if (i >= Inventory.Length)
        {
            return;
        }
        //일본전용 아이템이면 이미지 변경
        if (PlayerPrefs.GetString("Language") == "Japanese")
        {
            if (Inventory[i] == 1004 || Inventory[i] == 1103 || Inventory[i] == 1104 || Inventory[i] == 1106 || Inventory[i] == 1107 || 
                Inventory[i] == 1110 || Inventory[i] == 1200 || Inventory[i] == 1201 || Inventory[i] == 1202 || 
                Inventory[i] == 1203 || Inventory[i] == 1302 || Inventory[i] == 1309 || Inventory[i] == 1501)
            {
                uiInventory[i].spriteName += "_jp";
            }
        }
    }
}
