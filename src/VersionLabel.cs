using UnityEngine;

/// <summary>
/// Shows the build's application version, not the Version constant.
/// </summary>
public class VersionLabel : MonoBehaviour {

	public UILabel label;
	// Use this for initialization
	void Start () {
		label.text = "Ver. " + Application.version;
	}
}
