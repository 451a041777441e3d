/*
 * Holds the item table as a static singleton. Awake assigns the instance and parses CSV text into
 * ItemList, one item per line: code, name, description, an isUse flag and an isView flag. isReturn
 * is not read from the file; it comes from the code. InventoryManager.DeleteItem reads it to
 * decide whether an item may be removed.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class ItemManager : MonoBehaviour {
    private static ItemManager _instance;
    
    public TextAsset ItemDataAsset;

    public List<ItemStruct> ItemList;
    
    private string[] str;
    
    private string line;

    public static ItemManager instance
    {
        get { return _instance; }
        set { _instance = value; }
    }

    void Awake()
    {
        // Each Awake overwrites the instance, so the last ItemManager to wake is the one returned.
        _instance = this;
        ItemSetting();
    }

    public void Delete()
    {
        ItemList = null;
    }

    public void ItemSetting()
    {
        if (ItemList != null)
        {
            ItemList.Clear();
        }
        ItemList = new List<ItemStruct>();

        str = new string[5];
        TextReader reader = new StringReader(ItemDataAsset.text);

        // The bound is the character count, which is larger than the line count, so the loop
        // actually ends when ReadLine returns null. Blank lines are not skipped, and int.Parse
        // throws on them.
        for (int i = 0; i < ItemDataAsset.text.Length - 1; i++)
        {
            line = reader.ReadLine();
            if (line == null)
            {
                break;
            }
            str = line.Split(',');
            ItemStruct itemstruct = new ItemStruct();
            itemstruct.itemCode = int.Parse(str[0]);
            itemstruct.itemName = str[1];
            itemstruct.description = str[2];
            // Codes below 1099 cannot be returned, except 1000. For example, 1000 gives true, 1050
            // gives false, and 1099 and above give true.
            if (itemstruct.itemCode < 1099)
            {
                itemstruct.isReturn = false;
                if (itemstruct.itemCode == 1000)
                {
                    itemstruct.isReturn = true;
                }
            }
            else
            {
                itemstruct.isReturn = true;
            }
            // 지울 수 있는 아이템 표시
            if (str[3] == "TRUE")
            {
                itemstruct.isUse = true;
            }
            else
            {
                itemstruct.isUse = false;
            }

            // 최초 획득 시 대화박스 표시 
            if (str[4] == "TRUE")
            {
                itemstruct.isView = true;
            }
            else
            {
                itemstruct.isView = false;
            }

            ItemList.Add(itemstruct);
        }
    }
}
