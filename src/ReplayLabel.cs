/*
 * On Start, sets the label to the localized text for name followed by the localized Reply text.
 */
using UnityEngine;

public class ReplayLabel : MonoBehaviour {
	public string name;

	UILabel label;
	string str;
	// Use this for initialization
	void Start () {
		label = GetComponent<UILabel>();
		str = Localization.Get(name)+Localization.Get("Reply");
		label.text = str;
	}
}
