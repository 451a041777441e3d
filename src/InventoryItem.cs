/*
 * Handles a tap on one inventory slot. The slot index comes from the last character of the
 * GameObject name. The first tap on a filled slot selects it through InventoryManager, and a
 * second tap on the same slot opens its evidence panel. During Chapter1Control's early states,
 * some taps also show or hide tutorial images.
 */
using UnityEngine;

public class InventoryItem : MonoBehaviour {
    private int inventoryIndex;
    private bool Chapter1ComputerTutorialFlag;
	// Use this for initialization
	void Awake () {
        // Takes one trailing character, so "Slot3" gives 3; the name must end in a digit 0–9, or
        // int.Parse throws.
        inventoryIndex = int.Parse(gameObject.name.Substring(gameObject.name.Length - 1, 1));
	}

    public void SelectItem()
    {
        // -1 marks an empty slot, so taps on it are ignored.
        if(GameManager.instance._inventoryManager.Inventory[inventoryIndex] == -1)
        {
            return;
        }



        if (Chapter1Control.instance.state == 17 && Chapter1Control.instance.tutorials[3].activeSelf)
        {
            Chapter1Control.instance.tutorials[3].SetActive(false);
        }

        // isCheckSelectedItem also moves the highlight, so by the time the else branch runs, this
        // slot is already the selected one.
        if (GameManager.instance._inventoryManager.isCheckSelectedItem(inventoryIndex))
        {
            EvidenceManager.instance.ShowPanel(GameManager.instance._inventoryManager.Inventory[inventoryIndex], inventoryIndex, false);
        }
        else
        {
            //펜을 들고 캐비닛에 기록하는 과정
            if (Chapter1Control.instance.state < 100)
            {
                //카드키를 먹었을 때
                if (Chapter1Control.instance.state == 17 && 
                    Chapter1ComputerTutorialFlag == false && 
                    GameManager.instance._inventoryManager.FindItem(1306))
                {
                    // The flag belongs to this slot instance, so each slot can show tutorial 4 at
                    // most once.
                    Chapter1ComputerTutorialFlag = true;
                    Chapter1Control.instance.tutorials[4].SetActive(true);
                    if (GameManager.instance._inventoryManager.Inventory[2] == -1)
                    {
                        Chapter1Control.instance.tutorials[6].SetActive(false);
                    }
                    else
                    {
                        Chapter1Control.instance.tutorials[3].SetActive(false);
                    }
                }
                //우편번호 력계표를 봤을 떄
                if (Chapter1Control.instance.state == 21 && GameManager.instance._inventoryManager.FindItem(1300))
                {
                    Chapter1Control.instance.tutorials[6].SetActive(false);
                }
            }
            print(inventoryIndex + "를 선택했습니다");
        }
    }
}
