/*
 * Sets its UILabel to num followed by the localized "Like" text.
 */
using UnityEngine;

public class LikeLabel : MonoBehaviour {
	public int num;
	UILabel label;
	string str;

	void Start () {
		label = GetComponent<UILabel>();
		str = num.ToString() + Localization.Get("Like");
		label.text = str;
	}
}
