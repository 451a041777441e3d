/*
 * With Japanese language, resizes only the MapTutorialImage object to width 200 and re-anchors it
 * at zero horizontal offset.
 */
using UnityEngine;

public class ChangeImageSize : MonoBehaviour 
{
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetString("Language") == "Japanese" && gameObject.name == "MapTutorialImage")
		{
			GetComponent<UISprite>().width = 200;

			GetComponent<UIAnchor>().relativeOffset.x = 0f;
			GetComponent<UIAnchor>().enabled = true;
		}
	}
}
