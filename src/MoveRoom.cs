/*
 * Handles a tap on a map room button. ClickObj does nothing before Chapter1Control.state reaches 5
 * or while the information manager is locked. Otherwise the room type decides whether the map
 * manager moves the player there or a system message is shown. Each room has its own PlayerPrefs
 * lock key, and for several rooms a state above 1500 replaces the move or the locked notice with
 * another message. Start only changes the Garden sprite according to the language.
 */
using UnityEngine;

public class MoveRoom : MonoBehaviour {

	public Room type;
	
	// Use this for initialization
	void Start () {
		// Only the object named Garden changes its sprite, and only for English or Japanese; any
		// other language keeps the sprite set in the scene.
		if(gameObject.name == "Garden")
		{
			if(PlayerPrefs.GetString("Language") == "English")
			{
				gameObject.GetComponent<UISprite>().spriteName = "Garden2";
			}else if(PlayerPrefs.GetString("Language") == "Japanese")
			{
				gameObject.GetComponent<UISprite>().spriteName = "Garden3";
			}
		}
	}
	
	public void ClickObj()
	{
		// States below 5 block every room, and this check runs before any lock is read.
		if (Chapter1Control.instance.state < 5)
			return;

        if (GameManager.instance._informationManager.isLock)
			return;
		
		// In most rooms a PlayerPrefs lock value of 0 means open; any other value shows message 8,
		// and AirLock has no lock check.
		switch (type) {
			case Room.My_Room:
				if(PlayerPrefs.GetInt("LockRoomD") == 0)
				{
	            	GameManager.instance._mapManager.InstanceMove((int)Room.My_Room);
				}else
				{
					GameManager.instance._systemMessageManager.Init("8", false, null);
				}
			break;
			case Room.A_Room:
				if(PlayerPrefs.GetInt("LockRoomA") == 0)
				{
					// Past state 1500 an open A room can still refuse entry. The pre-entry check,
					// which shows 6005, is tested before the no-entry check, which shows 6001. At
					// state 1500 or below only the lock matters.
					if(Chapter1Control.instance.state > 1500)
					{
						if(Chapter1Control.instance.ReturnARoomNoPreEntry())
						{
							GameManager.instance._systemMessageManager.Init("6005", false, null);
						}else if(Chapter1Control.instance.ReturnARoomNoEntry())
						{
							GameManager.instance._systemMessageManager.Init("6001", false, null);
						}else
						{
							GameManager.instance._mapManager.InstanceMove((int)Room.A_Room);
						}
					}else
	            		GameManager.instance._mapManager.InstanceMove((int)Room.A_Room);
				}else
				{
					if(Chapter1Control.instance.state > 1500)
					{
						GameManager.instance._systemMessageManager.Init("6001", false, null);
					}else
					{
						GameManager.instance._systemMessageManager.Init("8", false, null);
					}
				}
			break;
			case Room.B_Room:
				if(PlayerPrefs.GetInt("LockRoomB") == 0)
				{
					// Unlike the A room, the open B room runs its entry checks at every state.
					if(Chapter1Control.instance.ReturnBRoomNoPreEntry())
					{
						GameManager.instance._systemMessageManager.Init("6006", false, null);
					}else if(Chapter1Control.instance.ReturnBRoomNoEntry())
					{
						GameManager.instance._systemMessageManager.Init("6001", false, null);
					}else
					{
                    	GameManager.instance._mapManager.InstanceMove((int)Room.B_Room);
                    }
				}else
				{
					if(Chapter1Control.instance.state > 1500)
					{
						// A locked B room past state 1500 with HiddenBRoute set opens a hidden
						// route. It shows 6026a, sets ReadySleepB, swaps information 4018 for 4019
						// and unlocks map room 8, but does not move the player.
						if(PlayerPrefs.GetInt("HiddenBRoute") == 0)
						{
							GameManager.instance._systemMessageManager.Init("6001", false, null);
						}else
						{
							GameManager.instance._systemMessageManager.Init("6026a", false, null);
							PlayerPrefs.SetInt("ReadySleepB",1);
							GameManager.instance._informationManager.UnactiveInformation("4018");
							GameManager.instance._informationManager.ActiveInformation("4019");
							GameManager.instance._mapManager.UnlockRoom(8);
						}
					}else
					{
						GameManager.instance._systemMessageManager.Init("8", false, null);
					}
				}
			break;
			case Room.C_Room:
				if(PlayerPrefs.GetInt("LockRoomC") == 0)
				{
					// Past state 1500 the C room shows 6002 whether it is locked or not.
					if(Chapter1Control.instance.state > 1500)
					{
						GameManager.instance._systemMessageManager.Init("6002", false, null);
					}else
	            		GameManager.instance._mapManager.InstanceMove((int)Room.C_Room);
				}else
				{
					if(Chapter1Control.instance.state > 1500)
					{
						GameManager.instance._systemMessageManager.Init("6002", false, null);
					}else
					{
						GameManager.instance._systemMessageManager.Init("8", false, null);
					}
				}
			break;
			case Room.J_Room:
				if(PlayerPrefs.GetInt("LockRoomJ") == 0)
				{
					// The J room follows the same order as the B room: pre-entry gives 6005, then
					// no-entry gives 6001, at any state.
					if(Chapter1Control.instance.ReturnJRoomNoPreEntry())
					{
						GameManager.instance._systemMessageManager.Init("6005", false, null);
					}else if(Chapter1Control.instance.ReturnJRoomNoEntry())
					{
						GameManager.instance._systemMessageManager.Init("6001", false, null);
					}else
					{
						GameManager.instance._mapManager.InstanceMove((int)Room.J_Room);
					}
				}else
				{
					if(Chapter1Control.instance.state > 1500)
					{
						GameManager.instance._systemMessageManager.Init("6001", false, null);
					}else
					{
						GameManager.instance._systemMessageManager.Init("8", false, null);
					}
				}
			break;
			case Room.Lab:
				if(PlayerPrefs.GetInt("LockLab") == 0)
				{
					GameManager.instance._mapManager.InstanceMove((int)Room.Lab);
				}else
				{
					GameManager.instance._systemMessageManager.Init("8", false, null);
				}
			break;
			case Room.Control_Room:
				if(PlayerPrefs.GetInt("LockControl") == 0)
				{
					GameManager.instance._mapManager.InstanceMove((int)Room.Control_Room);
				}else
				{
					GameManager.instance._systemMessageManager.Init("8", false, null);
				}
			break;
		case Room.Garden:
				if(PlayerPrefs.GetInt("LockGarden") == 0)
				{
					// Past state 1500 the Garden shows 6003 whether it is locked or not.
					if(Chapter1Control.instance.state > 1500)
					{
						GameManager.instance._systemMessageManager.Init("6003", false, null);
					}else
						GameManager.instance._mapManager.InstanceMove((int)Room.Garden);
				}else
				{
					if(Chapter1Control.instance.state > 1500)
					{
						GameManager.instance._systemMessageManager.Init("6003", false, null);
					}else
					{
						GameManager.instance._systemMessageManager.Init("8", false, null);
					}
				}
			break;
		case Room.Toilet:
				if(PlayerPrefs.GetInt("LockToilet") == 0)
				{
					GameManager.instance._mapManager.InstanceMove((int)Room.Toilet);
				}else
				{
					GameManager.instance._systemMessageManager.Init("8", false, null);
				}
			break;
		case Room.Warehouse:
				if(PlayerPrefs.GetInt("LockWarehouse") == 0)
				{
					GameManager.instance._mapManager.InstanceMove((int)Room.Warehouse);
				}else
				{
					GameManager.instance._systemMessageManager.Init("8", false, null);
				}
			break;
			case Room.AirLock:
				// AirLock moves the player and also advances the game process.
				GameManager.instance._mapManager.InstanceMove((int)Room.AirLock);
				GameManager.instance.NextProcess();
				break;
			}
	}
}
