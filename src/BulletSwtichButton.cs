/*
 * Calls the mini game's LevelUp whenever a collider tagged Player enters this trigger.
 */
using UnityEngine;

public class BulletSwtichButton : MonoBehaviour 
{
	public MiniGameBullet script;

	void OnTriggerEnter(Collider other)
	{
		if(other.transform.tag == "Player")
		{
			script.LevelUp();
		}
	}
}
