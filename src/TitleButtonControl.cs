/*
 * Sets up one title-screen button from its GameObject name. Start picks localized sprites and
 * greys out buttons whose requirements the save data does not meet. TitleButtonClick dispatches on
 * the same name. New and D open a confirmation panel when a "State" save key exists and otherwise
 * start at once. NewGame and DNewGame reset data, set the starting "Word" key, show the loading
 * sprite and load the next scene.
 */
using UnityEngine;

public class TitleButtonControl : MonoBehaviour {

    string language;
    UISprite sprite;
    string spriteName;
    public UIPanel ProfilePanel;
    public UISprite loadingSprite;
    public UIPanel NewPanel;
	public UIPanel DNewPanel;
    // Use this for initialization
    void Start()
    {
        sprite = GetComponent<UISprite>();
        // A missing language is stored as the value that maps to kr below.
        if (!PlayerPrefs.HasKey("Language")) 
        {
            PlayerPrefs.SetString("Language", "한국어");          
        }
            // Only these exact stored values map to kr or jp; anything else falls back to en.
            if (PlayerPrefs.GetString("Language") == "한국어") language = "kr";
            else if (PlayerPrefs.GetString("Language") == "Japanese") language = "jp";
            else language = "en";
        // An object named "New" with language en uses "New_en" for normal and hover, and
        // "New_en_click" when pressed.
        spriteName = gameObject.name + "_" + language;
        sprite.spriteName = spriteName;
        GetComponent<UIButton>().hoverSprite = spriteName;
        GetComponent<UIButton>().pressedSprite = spriteName + "_click";
        GetComponent<UIButton>().normalSprite = spriteName;

        sprite.spriteName = spriteName;
        sprite.MakePixelPerfect();
		if (gameObject.name == "Continue"&&!PlayerPrefs.HasKey("State"))
		{
			GetComponent<BoxCollider>().enabled = false;
            GetComponent<UIButton>().enabled = false;
			GetComponent<UISprite>().color = Color.gray;
		}
        // Profile becomes usable once any of the three clear counts is non-zero.
        if (gameObject.name == "Profile" && PlayerPrefs.GetInt("AClearCount") == 0 &&
            PlayerPrefs.GetInt("BClearCount") == 0 && PlayerPrefs.GetInt("CClearCount") == 0) 
        {
            GetComponent<BoxCollider>().enabled = false;
            GetComponent<UIButton>().enabled = false;
            GetComponent<UISprite>().color = Color.gray;
        }
        if (gameObject.name == "D")
        {
            // D needs all three clear counts above zero; when they are, the achievement call runs
            // on every Start.
            if (PlayerPrefs.GetInt("AClearCount") > 0 && PlayerPrefs.GetInt("BClearCount") > 0 &&
                PlayerPrefs.GetInt("CClearCount") > 0)
            {
				TitleManager.instance._achievementManager.ClearAchievement("ACHIEVEMENT_ID_PLACEHOLDER");
                GetComponent<BoxCollider>().enabled = true;
                GetComponent<UISprite>().color = Color.white;
            }
            else 
            {
                GetComponent<BoxCollider>().enabled = false;
                GetComponent<UISprite>().color = Color.gray;
            }
        }
    }
    public void NewGame() 
    {
        GAv3Control.instance.ThrowData("NewGame");
        GlobalMethod.instance.DataInit();
        // NewPanel is hidden in case the New case below opened it.
        NewPanel.alpha = 0;
        loadingSprite.alpha = 1;
        PlayerPrefs.SetString("Word", "Chapter1_Tutorial");
        GlobalMethod.instance.MoveNextScene();
    }
	/// <summary>
	/// Starts route D from a preset save: State 2000, a fixed item string, and the checkpoint item
	/// count set to 1.
	/// </summary>
	public void DNewGame()
	{
        GlobalMethod.instance.DataInit();
        PlayerPrefs.SetInt("State", 2000);
        // Writes a fixed underscore-joined item list, stored as it stands.
        PlayerPrefs.SetString("Item", 0 + "_" + 1 + "_" + 1010 + "_" + 1014 + "_" + 1015);
        PlayerPrefs.SetInt("GetCheckPointItemCount", 1);
		GAv3Control.instance.ThrowData("Start D Route");
		PlayerPrefs.SetString("Word", "Chapter1_");
	    HideDNewPanel();
		loadingSprite.alpha = 1;
		GlobalMethod.instance.MoveNextScene();
	}
	public void HideNewPanel()
	{
		NewPanel.alpha = 0;
	}
    public void HideDNewPanel()
    {
        DNewPanel.alpha = 0;
    }
    public void TitleButtonClick()
	{
		switch(gameObject.name)
		{
		case "New":
			// A "State" key counts as an existing save, so New shows NewPanel instead of starting;
			// the game then starts only from a later NewGame call.
			if(PlayerPrefs.HasKey("State"))
			{
				NewPanel.alpha = 1;
			}
			else
			{
				NewGame();
			}
			break;
		// No save check happens here, because Start already disables Continue when "State" is
		// missing.
		case "Continue":
			GAv3Control.instance.ThrowData("Continue");
			loadingSprite.alpha = 1;
			GlobalMethod.instance.MoveNextScene();
			break;
			
		case "Profile":
			ProfilePanel.alpha = 1;
			break;
			
		case "Option":
			TitleManager.instance.ShowOptionPanel();
			break;
	    case "D":
            if (PlayerPrefs.HasKey("State"))
            {
                DNewPanel.alpha = 1;
            }
            else
            {
                DNewGame();
            }
            break;
        }
	}
}
