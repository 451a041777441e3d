/*
 * Handles an item lying in the scene. Its code is parsed from the GameObject name after "evidence"
 * is removed, and that code sets the button sprites. ShowSystemPopup shows the item's message.
 * PutItem adds the item to the inventory and hides it, and Return shows it again.
 */
using UnityEngine;

public class Item : MonoBehaviour {
    private int itemCode;
    private UISprite sprite;
    private Collider col;

    private bool tutorialSpotlight = true;

    void Start()
    {
        sprite = GetComponent<UISprite>();
        col = GetComponent<Collider>();
		// sprite.name is the GameObject's name, so "evidence1004" gives 1004 and the sprite
		// "evidence_1004". Any other text left in the name makes int.Parse throw.
		itemCode = int.Parse (sprite.name.Replace ("evidence", string.Empty));
		sprite.spriteName = "evidence_" + itemCode;

        GetComponent<UIButton>().normalSprite = GetComponent<UIButton>().hoverSprite = GetComponent<UIButton>().pressedSprite = sprite.spriteName;
    }

    public void ShowSystemPopup()
    {
        FlagManager.instance.isItemInput = true;
        
        // Message code is 1000 plus the item code; for example, 1004 gives "2004".
        GameManager.instance._systemMessageManager.Init((1000 + itemCode).ToString(), true, null);
    }

    public void PutItem()
    {
        // The tutorial image appears on this item's first PutItem call, even if the inventory
        // turns out to be full.
        if (tutorialSpotlight)
        {
            tutorialSpotlight = false;
            Chapter1Control.instance.ShowTutorialImage(1);
        }
        if (GameManager.instance._inventoryManager.isGetItem(itemCode))
        {
            GameManager.instance._inventoryManager.InputItem(itemCode, true);
            // The collider and sprite are turned off only when the item was accepted, so a refused
            // pickup can be tried again.
            col.enabled = false;
            sprite.enabled = false;
        }
    }

    public void Return()
    {
        sprite.enabled = true;
        col.enabled = true;
    }
}
