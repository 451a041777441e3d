/*
 * Slides a profile strip in 720-unit steps with a position tween, and removes each of three covers
 * once its matching clear count is positive, saving the removal in preferences. Start hides covers
 * that were already removed. A slide sets isNotTouch, and only MoveFinish clears it; MoveFinish
 * then shows or hides the arrows based on the new offset.
 */
using UnityEngine;

public class TitleProfileManager : MonoBehaviour {
	public UIPanel ProfilePanel;

	public UISprite RightArrow;
	public UISprite LeftArrow;
	public TweenAlpha ACover;
	public TweenAlpha BCover;
	public TweenAlpha CCover;

	private float offset = 0f;
	public TweenPosition tp;

	private bool isNotTouch;

	void Start () {
		offset = 0f;
		if (PlayerPrefs.GetInt ("ACover") == 1) {
			ACover.gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("BCover") == 1) {
			BCover.gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("CCover") == 1) {
			CCover.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// isNotTouch blocks new slides until MoveFinish runs, so offset never moves ahead of the tween.
	/// </summary>
	public void RightMove() {
		if (isNotTouch) {
			return;
		}
		isNotTouch = true;
		// The from and to points come from the offset before it changes, and ResetToBeginning
		// rewinds the tween so it replays from the new start point.
		tp.from = new Vector3 (offset, 0, 0);
		tp.to = new Vector3 (offset + 720, 0, 0);
		tp.ResetToBeginning ();
		offset += 720f;
		tp.enabled = true;
	}

	public void LeftMove() {
		if (isNotTouch) {
			return;
		}
		isNotTouch = true;
		tp.from = new Vector3 (offset, 0, 0);
		tp.to = new Vector3 (offset - 720, 0, 0);
		tp.ResetToBeginning ();
		offset -= 720f;
		tp.enabled = true;
	}

	/// <summary>
	/// Only offsets of -720, 0 and 720 change the arrows: at -720 the right arrow hides, at 0 both
	/// show, and at 720 the left arrow hides.
	/// </summary>
	public void MoveFinish() {
		isNotTouch = false;
		if (offset == -720f) {
			RightArrow.gameObject.SetActive (false);
		} else if (offset == 0f) {
			LeftArrow.gameObject.SetActive (true);
			RightArrow.gameObject.SetActive (true);
		} else if (offset == 720f) {
			LeftArrow.gameObject.SetActive (false);
		}
	}

	public void TouchACover() {
		// A cover is removed only after at least one clear; the preference is written before the
		// fade starts, so Start hides the cover on later runs.
		if (PlayerPrefs.GetInt ("AClearCount") > 0) {
			PlayerPrefs.SetInt ("ACover", 1);
			ACover.enabled = true;
		}
	}

	public void TouchBCover() {
		if (PlayerPrefs.GetInt ("BClearCount") > 0) {
			PlayerPrefs.SetInt ("BCover", 1);
			BCover.enabled = true;
		}
	}

	public void TouchCCover() {
		if (PlayerPrefs.GetInt ("CClearCount") > 0) {
			PlayerPrefs.SetInt ("CCover", 1);
			CCover.enabled = true;
		}
	}

	public void Close() {
		ProfilePanel.alpha = 0;
	}
}
