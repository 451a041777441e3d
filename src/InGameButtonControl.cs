/*
 * Picks a language-specific sprite for a button from its object name, switches to a clicked
 * variant on click, and acts only for the objects named "Yes" or "No".
 */
using UnityEngine;

public class InGameButtonControl : MonoBehaviour {
	private string language;
	private UISprite sprite;
	private string spriteName;
	
	// Use this for initialization
	void Awake () {
		sprite = GetComponent<UISprite> ();
		
		if (PlayerPrefs.GetString("Language") == "한국어")
		{
			language = "kr";
		}
		else
		{
			language = "en";
		}
		
		// A saved language of "한국어" on the object "Yes" gives "Yes_kr", while any other value or
		// none gives "Yes_en".
		spriteName = gameObject.name + "_" +language;
		sprite.spriteName = spriteName;
		sprite.MakePixelPerfect();
		
	}
	
	
	public void InGameButtonClick(){
		sprite.spriteName = spriteName + "_click";
		sprite.MakePixelPerfect();
		
		switch(gameObject.name)
		{
			case "Yes":
				GlobalMethod.instance.MoveScene(1);
				break;
			case "No":
				UIManager.instance.HideExitPanel();
				Reset();
				break;
			default :
				break;
		}
		
		
	}
	
	public void Reset(){
		sprite.spriteName = spriteName;
	}
}
