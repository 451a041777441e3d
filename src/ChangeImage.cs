/*
 * Swaps this object's sprite, and any button hover and pressed sprites, to a Japanese variant
 * named after the object when the saved language is Japanese, e.g. Start becomes Start_jp.
 */
using UnityEngine;

public class ChangeImage : MonoBehaviour
{
		public bool b;

		// Use this for initialization
		void Awake ()
		{
				if (PlayerPrefs.GetString ("Language").Equals ("Japanese")) {
						string spriteName = gameObject.name;
						string lang = "jp";
						GetComponent<UISprite> ().spriteName = spriteName + "_" + lang;
						// With b set, pressing shows Start_jp_click instead.
						if (GetComponent<UIButton> () != null && b) {
								GetComponent<UIButton> ().hoverSprite = spriteName + "_" + lang;
								GetComponent<UIButton> ().pressedSprite = spriteName + "_" + lang + "_click";
						}
						if (GetComponent<UIButton> () != null && !b) {
								GetComponent<UIButton> ().hoverSprite = spriteName + "_" + lang;
								GetComponent<UIButton> ().pressedSprite = spriteName + "_" + lang;
						}
						
						
						GetComponent<UISprite> ().MakePixelPerfect ();
				}
		}
}
