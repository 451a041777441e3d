/*
 * Map button that moves to its Room through MapManager.InstanceMove, unless the information lock
 * is set. At state 413 it locks room 5 and advances instead.
 */
using UnityEngine;

public class MoveDirect : MonoBehaviour {
	public Room RoomIndex;
	
	public void Select()
	{
		if(GameManager.instance._informationManager.isLock) return;

		if(Chapter1Control.instance.state == 413)
		{
			GameManager.instance._mapManager.LockRoom (5);
			GameManager.instance.NextProcess();
			return;
		}

		GameManager.instance._mapManager.InstanceMove((int)RoomIndex);
	}
}
