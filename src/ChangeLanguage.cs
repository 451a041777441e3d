/*
 * Gives this label the global Japanese font in bold when the saved language is Japanese.
 */
using UnityEngine;

public class ChangeLanguage : MonoBehaviour
{
    // Use this for initialization
		void Awake ()
		{
				if (PlayerPrefs.GetString ("Language").Equals ("Japanese")) {
						GetComponent<UILabel> ().trueTypeFont = GlobalValue.instance.jpFont;
						GetComponent<UILabel> ().fontStyle = FontStyle.Bold;
				}
		}
}
