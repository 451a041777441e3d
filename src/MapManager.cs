/*
 * Tracks which room panel (indices 0 to 10) the player is viewing, moves between rooms from map
 * buttons, and keeps a lock flag for each room in PlayerPrefs. Awake restores each lock sprite
 * from its saved flag. Move and InstanceMove set selectIndex, and Moving copies it into
 * currentPosition, redirects some targets and shows that room's panel. CheckState then advances
 * the chapter's scripted state through GameManager.NextProcess when the state number and the room
 * match. ShowMap, CloseMap and HideMap swap the map panel's alpha against the other UI panels, and
 * Update runs the timed hidden-route markers and game-over checks once the state reaches 1500.
 */
using UnityEngine;
using System.Collections;

public class MapManager : MonoBehaviour {
	/// <summary>
	/// currentPosition is the room actually shown and indexes RoomPanel and CheckCurrentPosition.
	/// selectIndex is the requested target, which Moving may redirect.
	/// </summary>
	int currentPosition, selectIndex;
	public UILocalize textLabel;
	public UIPanel mapPanel;
	public UIPanel[] RoomPanel; // 10 panels
	public Transform[] roomBG;
	public GameObject[] LockRoomSprite; // 10 objects
	public GameObject[] CheckCurrentPosition; // 10 Position Image
	bool instanceMoveFlag = false;
	public GameObject Warning;
	public UIPanel Warehouse;
	public GameObject PeopleList;
	/// <summary>
	/// Update toggles these from the A timer: index 1 while it reads 60 to 110, index 0 at 50 or
	/// below, and neither otherwise.
	/// </summary>
	public GameObject[] APosition; // Main, Down
	public GameObject BPosition;
	public GameObject CPosition;
	public Camera cam;

	public Transform ControlRoomTransform;

	/// <summary>
	/// Latches that stop the "6004" message from repeating every frame in rooms 1, 4 and 2. Update
	/// sets each one when it shows the message and clears it in certain timer ranges.
	/// </summary>
	bool instanceA = false;
	bool instanceB = false;
	bool instanceJ = false;

	void Awake()
	{
		//로지컬하게 이어지 도록 생각들어갔음.
		currentPosition = selectIndex = 6;
		instanceA = false;
		instanceB = false;
		instanceJ = false;

		// A missing key reads as 0, so a room never saved starts unlocked. Each call also writes
		// the flag back, 0 for unlocked and 1 for locked.
		if(PlayerPrefs.GetInt("LockRoomA") == 0)
		{
			UnlockRoom(1);
		}
		else
		{
			LockRoom(1);
		}
		if(PlayerPrefs.GetInt("LockRoomB") == 0)
		{
			UnlockRoom(2);
		}
		else
		{
			LockRoom(2);
		}
		if(PlayerPrefs.GetInt("LockRoomC") == 0)
		{
			UnlockRoom(3);
		}
		else
		{
			LockRoom(3);
		}
		if(PlayerPrefs.GetInt("LockRoomD") == 0)
		{
			UnlockRoom(0);
		}
		else
		{
			LockRoom(0);
		}
		if(PlayerPrefs.GetInt("LockLab") == 0)
		{
			UnlockRoom(5);
		}
		else
		{
			LockRoom(5);
		}
		if(PlayerPrefs.GetInt("LockControl") == 0)
		{
			UnlockRoom(6);
		}
		else
		{
			LockRoom(6);
		}
		if(PlayerPrefs.GetInt("LockGarden") == 0)
		{
			UnlockRoom(7);
		}
		else
		{
			LockRoom(7);
		}
		if(PlayerPrefs.GetInt("LockRoomJ") == 0)
		{
			UnlockRoom(4);
		}
		else
		{
			LockRoom(4);
		}
		if(PlayerPrefs.GetInt("LockToilet") == 0)
		{
			UnlockRoom(8);
		}
		else
		{
			LockRoom(8);
		}
		if(PlayerPrefs.GetInt("LockWarehouse") == 0)
		{
			UnlockRoom(9);
		}
		else
		{
			LockRoom(9);
		}
	}

	/// <summary>
	/// Yields two end-of-frame waits before reading the chapter state and the inventory, and then
	/// runs these checks once.
	/// </summary>
	IEnumerator Start()
	{
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		// Same tutorial choice that CheckState makes for state 17 in room 6 with item 1306:
		// tutorial 6 if item 1 is also held, otherwise tutorial 3.
		if(Chapter1Control.instance.state == 17 && currentPosition == 6 && GameManager.instance._inventoryManager.FindItem(1306))
		{
			if(GameManager.instance._inventoryManager.FindItem(1))
			{
				Chapter1Control.instance.tutorials[6].SetActive(true);
			}
			else
			{
				Chapter1Control.instance.tutorials[3].SetActive(true);
			}
		}
		// Below 1500, every hidden-route marker and the people list are hidden. From 1500 on, only
		// C and the list are shown here, and Update handles the A and B markers.
		if(Chapter1Control.instance.state < 1500)
		{
			APosition[0].SetActive(false);
			APosition[1].SetActive(false);
			BPosition.SetActive(false);
			CPosition.SetActive(false);
			PeopleList.SetActive(false);
		}
		else
		{
			CPosition.SetActive(true);
			PeopleList.SetActive(true);
		}
	}
	
	public void StartWarning()
	{
		Warning.SetActive(true);
	}
	
	/// <summary>
	/// Maps a room index to its PlayerPrefs lock key through the shared lockKey field. Any index
	/// outside 0 to 9 leaves lockKey at its previous value.
	/// </summary>
	void ReturnCurrentRoomPlayerPrefs(int i)
	{
		switch (i) {
		case 0:
			lockKey = "LockRoomD";
			break;
		case 1:
			lockKey = "LockRoomA";
			break;
		case 2:
			lockKey = "LockRoomB";
			break;
		case 3:
			lockKey = "LockRoomC";
			break;
		case 4:
			lockKey = "LockRoomJ";
			break;
		case 5:
			lockKey = "LockLab";
			break;
		case 6:
			lockKey = "LockControl";
			break;
		case 7:
			lockKey = "LockGarden";
			break;
		case 8:
			lockKey = "LockToilet";
			break;
		case 9:
			lockKey = "LockWarehouse";
			break;
		}
	}

	string lockKey;
	/// <summary>
	/// Shows the lock sprite and stores 1 under the room's key. i must index LockRoomSprite, and
	/// lockKey must be set by ReturnCurrentRoomPlayerPrefs before SetInt reads it.
	/// </summary>
	public void LockRoom(int i)
	{
		LockRoomSprite[i].SetActive(true);
		ReturnCurrentRoomPlayerPrefs(i);
		PlayerPrefs.SetInt(lockKey, 1);
	}

	/// <summary>
	/// Locks all rooms 0 to 9, writing 1 to each of their keys.
	/// </summary>
	public void AllRoomLock()
	{
		GameManager.instance._mapManager.LockRoom(1);
		GameManager.instance._mapManager.LockRoom(2);
		GameManager.instance._mapManager.LockRoom(3);
		GameManager.instance._mapManager.LockRoom(6);
		GameManager.instance._mapManager.LockRoom(7);
		GameManager.instance._mapManager.LockRoom(4);
		GameManager.instance._mapManager.LockRoom(5);
		GameManager.instance._mapManager.LockRoom(0);
		GameManager.instance._mapManager.LockRoom(8);
		GameManager.instance._mapManager.LockRoom(9);		
	}
	
	/// <summary>
	/// Mirror of LockRoom: hides the sprite and stores 0.
	/// </summary>
	public void UnlockRoom(int i)
	{
		LockRoomSprite[i].SetActive(false);
		ReturnCurrentRoomPlayerPrefs(i);
		PlayerPrefs.SetInt(lockKey, 0);
	}
	
	/// <summary>
	/// Moving finalizes currentPosition, including any redirect, before the label is refreshed, so
	/// the label names the room actually reached.
	/// </summary>
	public void Move(int index)
	{
		selectIndex = index;
		Moving();
		RefreshCurrentPositionLabel();
	}
	
	/// <summary>
	/// At state 414 a press only advances the script and nothing moves. Otherwise it moves, and the
	/// save here runs after the one at the end of Moving.
	/// </summary>
	public void InstanceMove(int i)
	{
		if(Chapter1Control.instance.state == 414)
		{
			GameManager.instance.NextProcess();
			return;
		}

		selectIndex = i;
		Move(selectIndex);
		GlobalMethod.instance.Save();
	}
	
	/// <summary>
	/// Lights only the marker for currentPosition and sets its localization key.
	/// CheckCurrentPosition must have an entry at currentPosition.
	/// </summary>
	void RefreshCurrentPositionLabel()
	{
		for(int i = 0; i < CheckCurrentPosition.Length; i++)
		{
			CheckCurrentPosition[i].SetActive(false);
		}
		
		CheckCurrentPosition[currentPosition].SetActive(true);
		
		// Index 0 uses the key "MyRoom" here, while its lock key is "LockRoomD".
		switch(currentPosition)
		{
		case 0:
			textLabel.key = "MyRoom";
			break;
		case 1:
			textLabel.key = "ARoom";
			break;
		case 2:
			textLabel.key = "BRoom";
			break;
		case 3:
			textLabel.key = "CRoom";
			break;
		case 4:
			textLabel.key = "JRoom";
			break;
		case 5:
			textLabel.key = "Lab";
			break;
		case 6:
			textLabel.key = "ControlRoom";
			break;
		case 7:
			textLabel.key = "Garden";
			break;
		case 8:
			textLabel.key = "Toilet";
			break;
		case 9:
			textLabel.key = "Warehouse";
			break;
		case 10:
			textLabel.key = "Airlock";
			break;
		}
		
		textLabel.Localize();
	}
	
	/// <summary>
	/// Runs from Moving after currentPosition is final. Branches set _informationManager.isLock
	/// before NextProcess, which makes MoveDirect.Select ignore clicks while that flag stays set.
	/// </summary>
	void CheckState()
	{
		if(Chapter1Control.instance.state < 100)
		{
			if(Chapter1Control.instance.state == 6 &&
			   currentPosition == 5) // 아이템 설명 끝은 식물
			{
				GameManager.instance.NextProcess();
			}
		}
		else if(Chapter1Control.instance.state == 301)
		{
			GameManager.instance.NextProcess();				
		}

		if(Chapter1Control.instance.state < 100 && Chapter1Control.instance.state == 17 && currentPosition == 6 && GameManager.instance._inventoryManager.FindItem(1306))
		{
			if(GameManager.instance._inventoryManager.FindItem(1))
			{
				Chapter1Control.instance.tutorials[6].SetActive(true);
			}
			else
			{
				Chapter1Control.instance.tutorials[3].SetActive(true);
			}

			// Stops tween ta[2] if it is still enabled, alongside the new guide message and quest
			// panel.
			if(Chapter1Control.instance.ta[2].enabled)
			{
				Chapter1Control.instance.ta[2].enabled = false;
				Chapter1Control.instance.ta[2].gameObject.SetActive(false);
			}
			GameManager.instance._guideMessageManager.Init ("6", false);
			UIManager.instance.SetQuestPanel("guide_6");
		}
		else if(Chapter1Control.instance.state < 100 && Chapter1Control.instance.state == 20 &&
		   currentPosition == 5)
		{
			GameManager.instance._informationManager.isLock = true; // 식물 칸 설명조정.
			GameManager.instance.NextProcess();
		}
		else if(Chapter1Control.instance.state < 100 && Chapter1Control.instance.state == 23 && 
		        currentPosition == 4)
		{
			GameManager.instance._informationManager.isLock = true; // 다니 일기 칸 설명 조정.
			GameManager.instance.NextProcess();
		}
		else if(Chapter1Control.instance.state < 100 && Chapter1Control.instance.state == 29 && 
		        currentPosition == 6)
		{
			GameManager.instance._informationManager.isLock = true; // 컨트롤 룸 설명 조정
			GameManager.instance.NextProcess();
		}
		else if(Chapter1Control.instance.state < 100 && Chapter1Control.instance.state == 35 && 
		   currentPosition == 5)
		{
			GameManager.instance._informationManager.isLock = true; // 랩 조사 설명조정.
			GameManager.instance.NextProcess();
		}
		else if(Chapter1Control.instance.state >= 100 && Chapter1Control.instance.state == 106 && 
		   currentPosition == 7)
		{
			GameManager.instance._informationManager.isLock = true;
			GameManager.instance.NextProcess();
		}
		else if(Chapter1Control.instance.state == 203 && 
		   currentPosition == 7)
		{
			GameManager.instance._informationManager.isLock = true;
			GameManager.instance.NextProcess();
			Warning.SetActive(false);
		}
		else if(Chapter1Control.instance.state == 307 && 
		   currentPosition == 7)
		{
			GameManager.instance._informationManager.isLock = true;
			GameManager.instance.NextProcess();
			Warning.SetActive(false);
		}
		else if(Chapter1Control.instance.state == 403 && 
		   currentPosition == 7)
		{
			GameManager.instance._informationManager.isLock = true;
			GameManager.instance.NextProcess();
			Warning.SetActive(false);
		}
		else if(currentPosition == 10)
		{
			GameManager.instance._informationManager.isLock = true;
			GameManager.instance.NextProcess();
		}
	}
	
	/// <summary>
	/// Order matters: currentPosition is set and redirected first, because the panel choice,
	/// RoomManager.Init, CheckState and the final save all read it.
	/// </summary>
	void Moving()
	{
		currentPosition = selectIndex;
		EffectSoundManager.instance.PlaySound(EffectSound.moveMap);		
		RoomPanelReset();
		
		// Target 10 has no panel of its own here. It shows room 6 with ControlRoomTransform moved
		// to x = -5017 and the timing mini-game made visible.
		if(currentPosition == 10)
		{
			currentPosition = 6;
			ControlRoomTransform.localPosition = new Vector3(-5017, 0,0);
			Chapter1Control.instance.miniGameTiming.gameObject.SetActive(true);
			Chapter1Control.instance.miniGameTiming.gameObject.GetComponent<UIPanel>().alpha = 1;
		}
		else if (currentPosition == 9)
		{
			if(PlayerPrefs.GetInt("ClearMiniGameFind") == 0)
			{
				currentPosition = 7;
				Chapter1Control.instance.miniGameFind.gameObject.GetComponent<UIPanel>().alpha = 1;
			}
		}

		RoomPanel[currentPosition].alpha = 1;

		// Rooms 8 and 9 skip RoomManager.Init and set the camera's orthographic size to 1. Other
		// rooms call Init only if they have a RoomManager.
		if(currentPosition != 9 && currentPosition != 8)
		{
			if(RoomPanel[currentPosition].GetComponent<RoomManager>() != null)
			{
				RoomPanel[currentPosition].GetComponent<RoomManager>().Init();
			}
		}
		else
		{
			cam.orthographicSize = 1;
		}

		// The map and option panels are restored only if the map was open.
		if(mapPanel.alpha > 0)
		{
			HideMap();			
		}
		
		CheckState();

		if(Chapter1Control.instance.ta[2].gameObject.activeSelf)
		{
			Chapter1Control.instance.ta[2].enabled = false;
			Chapter1Control.instance.ta[2].gameObject.SetActive(false);
		}

		GlobalMethod.instance.Save();
	}

	public void ShowMap()
	{
		// States 298, 299 and 2008 block the map silently, while 300 and 2000 to 2007 show a
		// system message instead. At 414 the map locks room 5 and advances the script.
		if(Chapter1Control.instance.state == 298 || 
		   Chapter1Control.instance.state == 299)
		{
			return;
		}
		if(Chapter1Control.instance.state == 300)
		{
			GameManager.instance._systemMessageManager.Init ("43", false);
			return;
		}
		else if(Chapter1Control.instance.state >= 2000 &&
		        Chapter1Control.instance.state <= 2007)
		{
			GameManager.instance._systemMessageManager.Init ("4612", false);
			return;
		}
		else if(Chapter1Control.instance.state == 2008)
		{
			return;
		}

		if(Chapter1Control.instance.state == 414)
		{
			GameManager.instance._mapManager.LockRoom (5);
			GameManager.instance.NextProcess();
			return;
		}

		RefreshCurrentPositionLabel();
		
		RoomPanelReset();
		
		UIManager.instance.HideMapPanel();
		UIManager.instance.HideOptionPanel();
		mapPanel.alpha = 1;
	}
	
	/// <summary>
	/// Undoes ShowMap: shows the current room panel again and closes any open Warning.
	/// </summary>
	public void CloseMap()
	{
		HideMap();
		RoomPanelReset();
		RoomPanel[currentPosition].alpha = 1;
		if(Warning.activeSelf)
		{
			Warning.SetActive(false);
		}
	}
	
	/// <summary>
	/// Only hides the map and leaves the room panels alone, so Moving can call it after showing the
	/// new room.
	/// </summary>
	public void HideMap()
	{
		UIManager.instance.ShowMapPanel();
		UIManager.instance.ShowOptionPanel();
		mapPanel.alpha = 0;
	}
	
	/// <summary>
	/// Hides every room panel by alpha. Callers then raise the one they want to show.
	/// </summary>
	public void RoomPanelReset()
	{
		for(int i = 0; i < RoomPanel.Length; i++)
		{
			RoomPanel[i].alpha = 0;
		}
	}
	
	public void SetCurrentPosition(int i)
	{
		currentPosition = i;
	}
	
	public int ReturnCurrentPosition()
	{
		return currentPosition;
	}
	
	/// <summary>
	/// Load reads this back, getting 0 if nothing was saved.
	/// </summary>
	public void Save()
	{
		PlayerPrefs.SetInt("Position", currentPosition);
	}
	
	public void Load()
	{
		currentPosition = PlayerPrefs.GetInt("Position");
		RoomPanelReset();
		RoomPanel[currentPosition].alpha = 1;
	}

	/// <summary>
	/// Per frame, this does nothing below state 1500 or while ReturnCheckHiddenTime is false.
	/// </summary>
	void Update()
	{
		if(Chapter1Control.instance.state < 1500)
		{
			return;
		}

		if(!Chapter1Control.instance.ReturnCheckHiddenTime()) return;

		// Alfred A.I Room disable hidden second		
		if(Chapter1Control.instance.ReturnATime() <= 110 && Chapter1Control.instance.ReturnATime() >= 60)
		{
			instanceJ = false;
			APosition[0].SetActive(false);
			APosition[1].SetActive(true);
		}
		else if(Chapter1Control.instance.ReturnATime() <= 50)
		{
			instanceA = false;
			APosition[0].SetActive(true);
			APosition[1].SetActive(false);
		}
		else
		{
			APosition[0].SetActive(false);
			APosition[1].SetActive(false);
		}

		// Hidden B Position
		if(Chapter1Control.instance.ReturnBTime() >= 60)
		{
			instanceB = false;
			BPosition.SetActive(true);
		}
		else
		{
			BPosition.SetActive(false);
		}

		// Only the first matching branch runs each frame. Room 1 warns once when
		// ReturnARoomNoPreEntry is true, and room 4 ends the game with state 2919 during A's 60 to
		// 110 window. Room 4 warns once when ReturnJRoomNoPreEntry is true, and room 1 ends the
		// game with state 2899 when A is at 50 or below.
		if(Chapter1Control.instance.ReturnARoomNoPreEntry() && currentPosition == 1 && !instanceA)
		{
			instanceA = true;
			GameManager.instance._systemMessageManager.Init("6004", false);
		}
		else if(Chapter1Control.instance.ReturnATime() <= 110 && Chapter1Control.instance.ReturnATime() >= 60 && currentPosition == 4)
		{
			Chapter1Control.instance.StopHiddenFlag();
			Chapter1Control.instance.state = 2919;
			GameManager.instance.NextProcess();
			print("GameOver in J Room");
		}
		else if(Chapter1Control.instance.ReturnJRoomNoPreEntry() && currentPosition == 4 && !instanceJ)
		{
			instanceJ = true;
			GameManager.instance._systemMessageManager.Init("6004", false);
		}
		else if(Chapter1Control.instance.ReturnATime() <= 50 && currentPosition == 1)
		{
			Chapter1Control.instance.StopHiddenFlag();
			Chapter1Control.instance.state = 2899;
			GameManager.instance.NextProcess();
			print("GameOver in A Room");
		}
		
		// Applies only while "HiddenBRoute" is 0 in room 2. For B at 60 or more the game ends with
		// state 2909; from 55 to under 60 it warns once; from 0 to under 55 it re-arms that
		// warning.
		if(PlayerPrefs.GetInt("HiddenBRoute") == 0 && currentPosition == 2)
		{
			if(Chapter1Control.instance.ReturnBTime() >= 60)
			{
				Chapter1Control.instance.StopHiddenFlag();
				Chapter1Control.instance.state = 2909;
				GameManager.instance.NextProcess();
				print("GameOver in B Room");
			}

			else if(Chapter1Control.instance.ReturnBTime() >= 55 && !instanceB)
			{
				instanceB = true;
				GameManager.instance._systemMessageManager.Init("6004", false);
			}
			else if(Chapter1Control.instance.ReturnBTime() >= 0 && Chapter1Control.instance.ReturnBTime() < 55)
			{
				instanceB = false;
			}
		}
	}
}
