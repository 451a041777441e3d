/*
 * Holds an inspector-assigned array of popup panels, with no behavior of its own.
 */
using UnityEngine;

public class PopupManager : MonoBehaviour {
	public UIPanel[] Popup;

}
