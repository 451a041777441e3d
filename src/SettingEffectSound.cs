/*
 * Toggles effect sounds and a two-sprite button, saving the choice in the "effect" preference: 1
 * means muted, and a missing key reads as 0, unmuted.
 */
using UnityEngine;

public class SettingEffectSound : MonoBehaviour {
	public UISprite btnon;
	public UISprite btnoff;

	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("effect") == 1) {
			off ();
		} else {
			on ();
		}
	}

	void off() {
		btnon.alpha = 1;
		btnoff.alpha = 0;
	}
	void on() {
		btnon.alpha = 0;
		btnoff.alpha = 1;
	}

	public void ButtonOnClick() {
		// Without an EffectSoundControl, neither the sprites nor the preference change.
		if (EffectSoundControl.instance == null) {
			print ("EffectSoundControl is null");
			return;
		}

		if (PlayerPrefs.GetInt("effect") == 1) {
			on ();
			EffectSoundControl.instance.Play ();
			PlayerPrefs.SetInt ("effect", 0);
		} else {
			off ();
			EffectSoundControl.instance.Mute ();
			PlayerPrefs.SetInt ("effect", 1);
		}
	}
}
