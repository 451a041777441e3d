/*
 * Exposes, through the static instance set in Awake, a lock flag that starts false and is cleared
 * by Unlock, and starts the description label's fade when asked.
 */
using UnityEngine;

public class HiddenEndingProcess : MonoBehaviour {

	private static HiddenEndingProcess _instance;
	public static HiddenEndingProcess instance {
		set{ _instance = value; }
		get{ return _instance; }
	}

	private bool isLock;

	public TweenAlpha titleLabel;
	public TweenAlpha descriptionLabel;

	void Awake() {
		isLock = false;
		_instance = this;
	}

	public bool ReturnLock() {
		return isLock;
	}

	public void ShowDescription() {
		descriptionLabel.enabled = true;
	}

	public void Unlock() {
		isLock = false;
	}

}
