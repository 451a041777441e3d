/*
 * Shows a short evidence notice for an item code: the sprite "evidence_{code}" with the item's
 * localized name and description. The notice hides after just over 2 seconds or when the
 * background is touched. ShowPanel resets the timer and sets isStart. Update adds frame time and
 * calls HidePanel once the total passes 2, and HidePanel clears isStart so it runs once per
 * showing.
 */
using UnityEngine;

public class EvidenceAlarmManager : MonoBehaviour {

    private static EvidenceAlarmManager _instance;
    public static EvidenceAlarmManager instance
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
    private float time;
    public UILabel name;
    public UILabel description;
    private bool isStart;
    private int itemCode;

    private void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// Name and description change only if the code is in ItemManager's list; otherwise the labels
    /// keep the previous item's text while the sprite still changes.
    /// </summary>
    public void ShowPanel(int itemCode)
    {
        this.itemCode = itemCode;
        time = 0f;
        sprite.spriteName = "evidence_" + itemCode;
        for (int i = 0; i < ItemManager.instance.ItemList.Count; i++)
        {
            if (itemCode == ItemManager.instance.ItemList[i].itemCode)
            {
                name.text = Localization.Get("item_name_" + itemCode.ToString());
                description.text = Localization.Get("item_description_" + itemCode.ToString());
            }
        }
        panel.alpha = 1;
        isStart = true;
    }

    /// <summary>
    /// Moves the story on only in early states 14, 20, 24 and 25 (item 1300 from 4203). It also shows a one-time system
    /// message the first time item 1205 is shown after the pen was touched.
    /// </summary>
    private void HidePanel()
    {
        isStart = false;
        panel.alpha = 0;
        if(Chapter1Control.instance.state < 100)
        {
            print("state : " + Chapter1Control.instance.state);
            if(Chapter1Control.instance.state == 14 || Chapter1Control.instance.state == 20 || Chapter1Control.instance.state == 24 || Chapter1Control.instance.state == 25)
            {
                GameManager.instance.NextProcess();
            }
        }
        if (PlayerPrefs.GetInt("TouchInteractionOncePen") == 0 && PlayerPrefs.GetInt("TouchPen") == 1 && itemCode == 1205)
        {
            GameManager.instance._systemMessageManager.Init("4105", false, null);
            PlayerPrefs.SetInt("TouchInteractionOncePen", 1);
        }
    }

    private void Update()
    {
        if (!isStart)
        {
            return;
        }
        // Checked before adding this frame's time, so the panel hides on the first frame after the
        // total exceeds 2 seconds.
        if (time > 2f)
        {
            HidePanel();
        }
        time += Time.deltaTime;
    }

    public void TouchBG()
    {
        HidePanel();
    }
}
