/*
 * Passes the Room value set in the inspector, cast to int, to the map manager's Move.
 */
using UnityEngine;

public class SelectRoom : MonoBehaviour {
	public Room RoomIndex;

	public void Select() {
		GameManager.instance._mapManager.Move ((int)RoomIndex);
	}
}
