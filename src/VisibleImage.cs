/*
 * On Awake, shows this sprite and fits it pixel-perfect only when the saved language is Japanese.
 */
using UnityEngine;

public class VisibleImage : MonoBehaviour {

	void Awake () {
		if (PlayerPrefs.GetString ("Language") == "Japanese") {
			GetComponent<UISprite> ().alpha = 1f;
			GetComponent<UISprite> ().MakePixelPerfect ();
		}
	}
}
