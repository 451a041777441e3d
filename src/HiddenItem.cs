/*
 * Shows which hidden items the player has collected, reading one PlayerPrefs flag per item. Start
 * sets the panel sprites to match the flags at once and, from story state J1_3_5 on, also lights
 * the matching entries of sprite. ShowItemPanel hides the close button and runs Fadeinout, which
 * fades black in, makes the panel visible, fades black out and then starts Show. Show fades in
 * each collected item whose panel sprite is still hidden, one after another, then either leaves
 * the scene or brings the close button back.
 */
using UnityEngine;
using System.Collections;

public class HiddenItem : MonoBehaviour {
	public UISprite[] PanelSprite;
	public UISprite[] sprite;
	public TweenAlpha black;
	UIPanel panel;
	public GameObject closeBtn;
	int count = 0;
	float deltaDelay = 0.01f;

	IEnumerator Start () {
		count = 0;
		panel = GetComponent<UIPanel>();
		yield return new WaitForSeconds(0.1f);
		
		// PanelSprite index 0 holds item E and indices 1 to 4 hold items A to D, while sprite
		// indices 0 to 3 hold A to D.
		if (PlayerPrefs.GetInt("GetHiddenItemA") == 1){
			PanelSprite[1].alpha = 1f;
		}else{
			PanelSprite[1].alpha = 0f;
		}

		if (PlayerPrefs.GetInt("GetHiddenItemB") == 1){
            PanelSprite[2].alpha = 1f;
		}else{
			PanelSprite[2].alpha = 0f;
		}
		
		if (PlayerPrefs.GetInt("GetHiddenItemC") == 1){
            PanelSprite[3].alpha = 1f;
		}else{
			PanelSprite[3].alpha = 0f;
		}

		if (PlayerPrefs.GetInt("GetHiddenItemD") == 1){
            PanelSprite[4].alpha = 1f;
		}else{
			PanelSprite[4].alpha = 0f;
		}
		
		if (PlayerPrefs.GetInt("GetHiddenItemE") == 1){
			PanelSprite[0].alpha = 1f;
		}else{
			PanelSprite[0].alpha = 0f;
		}

        // 프롤로그 3.5 이전
        if (Chapter1Control.instance.state < Chapter1State.J1_3_5) {
            yield break;
        }

        if (PlayerPrefs.GetInt("GetHiddenItemA") == 1) {
            sprite[0].alpha = 1f;
        }

        if (PlayerPrefs.GetInt("GetHiddenItemB") == 1) {
            sprite[1].alpha = 1f;
        }

        if (PlayerPrefs.GetInt("GetHiddenItemC") == 1) {
            sprite[2].alpha = 1f;
        }

        if (PlayerPrefs.GetInt("GetHiddenItemD") == 1) {
            sprite[3].alpha = 1f;
        }
	}

	public void ShowItemPanel() {
		closeBtn.SetActive(false);
		StartCoroutine (Fadeinout());
	}

	IEnumerator Fadeinout() {
		black.from = 0f;
		black.to = 1f;
		// ResetToBeginning before enabling restarts the tween from its new from value, so the same
		// TweenAlpha can play both directions.
		black.ResetToBeginning();
		black.enabled = true;
		
		// Timeline: 1 s of fade-in, then the panel appears, 0.5 s hold, fade-out, and Show starts
		// 1.5 s later, about 3 s in all.
		yield return new WaitForSeconds(1f);
		panel = GetComponent<UIPanel>();
		panel.alpha = 1f;

		yield return new WaitForSeconds(.5f);
		
		black.from = 1f;
		black.to = 0f;
		black.ResetToBeginning();
		black.enabled = true;

		yield return new WaitForSeconds(1.5f);
		StartCoroutine (Show());
	}

	IEnumerator Show() {
		// Each step adds deltaDelay (0.01) per frame, so a fade from 0 to 1 takes about 100
		// frames; items fade in the order E, A, B, C, D.
		if (PlayerPrefs.GetInt("GetHiddenItemE") == 1 && PanelSprite[0].alpha == 0){
			// count grows only here, for item E.
			count++;
			while (PanelSprite[0].alpha < 1) {
				yield return new WaitForEndOfFrame();
				PanelSprite[0].alpha += deltaDelay;
			}
		}
		
		if (PlayerPrefs.GetInt("GetHiddenItemA") == 1 && PanelSprite[1].alpha == 0){
			while (PanelSprite[1].alpha < 1) {
				yield return new WaitForEndOfFrame();
				PanelSprite[1].alpha += deltaDelay;
			}
		}
		
		if (PlayerPrefs.GetInt("GetHiddenItemB") == 1 && PanelSprite[2].alpha == 0){
			while (PanelSprite[2].alpha < 1) {
				yield return new WaitForEndOfFrame();
				PanelSprite[2].alpha += deltaDelay;
			}
		}

		if (PlayerPrefs.GetInt("GetHiddenItemC") == 1 && PanelSprite[3].alpha == 0){
			while (PanelSprite[3].alpha < 1) {
				yield return new WaitForEndOfFrame();
				PanelSprite[3].alpha += deltaDelay;
			}
		}
		
		if (PlayerPrefs.GetInt("GetHiddenItemD") == 1 && PanelSprite[4].alpha == 0){
			while (PanelSprite[4].alpha < 1) {
				yield return new WaitForEndOfFrame();
				PanelSprite[4].alpha += deltaDelay;
			}
		}

		yield return new WaitForSeconds(1f);
		// If count is still 0 (item E was not faded in during this run), the scene returns via
		// MovePrevScene; otherwise the close button comes back for the player.
		if (count == 0)
			GlobalMethod.instance.MovePrevScene ();
		else
			closeBtn.SetActive(true);
	}
}
