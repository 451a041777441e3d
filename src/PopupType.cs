/*
 * Popup identifiers, with implicit values counting from 0 in the listed order.
 */
using UnityEngine;

public enum PopupType {
	P_1002 , P_1004 , P_1103 , P_1204 , P_1205 , P_1303 , P_1501,
	P_2001 , P_2002 , P_2003,
	P_4604 , P_4604_1
}
