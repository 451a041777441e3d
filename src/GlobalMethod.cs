/*
 * Stores and restores game progress in PlayerPrefs and starts scene loads, reached through a
 * singleton that is found or created on first use. Progress is a flat set of live keys: TempSave
 * copies each one into a key of the same name with a Temp prefix as a checkpoint, Resurrection
 * copies them back and reloads the current scene, and DataInit writes the starting values for a
 * new run. Save asks the chapter, map and inventory objects to write their own data, and GameOver
 * deletes the State keys before moving one scene back. Every scene request goes through the
 * isCheckSceneChange flag on GlobalValue, which blocks further requests until OnEnable or
 * OnLevelWasLoaded clears it.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// A MonoBehaviour, so it lives as a component on a GameObject, and the coroutine-based scene moves
/// need that object to stay active until the load starts.
/// </summary>
public class GlobalMethod : MonoBehaviour
{
	/// <summary>
	/// Cached component returned by the instance property; it is set either by Awake when a scene
	/// object wakes or by the property itself on first access.
	/// </summary>
	private static GlobalMethod _instance;

	public GlobalMethod()
	{

	}	

	/// <summary>
	/// Lazy accessor that finds or creates the component, so callers such as GameOver can use it
	/// before any scene object has run Awake.
	/// </summary>
	public static GlobalMethod instance
	{
		get
		{			
			// Unity's overloaded bool test treats a destroyed component as false as well as null,
			// so a reference left over from an unloaded scene is also replaced here.
			if (!_instance)
			{
				_instance = FindObjectOfType(typeof(GlobalMethod)) as GlobalMethod;				
			}
			
			// Reached only when no active GlobalMethod exists anywhere in the loaded scenes.
			if (!_instance)
			{		
				// Prefers to attach the component to the object named GameManager, so it shares
				// that object's lifetime; GameObject.Find returns only active objects.
				if(GameObject.Find("GameManager"))
				{
					_instance = GameObject.Find("GameManager").AddComponent(typeof(GlobalMethod)) as GlobalMethod;

				}
				else
				{
					// Fallback when no GameManager object exists: a new, unnamed GameObject is
					// created just to host the component.
					GameObject go = new GameObject ();
					_instance = go.AddComponent (typeof(GlobalMethod)) as GlobalMethod;
				}
			}
			
			return _instance;
		}
	}
	
	/// <summary>
	/// Overwrites the cache with whichever instance wakes last, so a component placed in a newly
	/// loaded scene replaces the one found or created earlier.
	/// </summary>
	void Awake()
	{
		_instance = this;
	}

	/// <summary>
	/// Clears the scene-change lock whenever this component becomes active, so a lock left set by
	/// the scene that started a load does not block moves in the new scene.
	/// </summary>
	void OnEnable()
	{
		GlobalValue.instance.isCheckSceneChange = false;
	}

	/// <summary>
	/// Reset 
	/// </summary>
	void Reset()
	{
		// Removes both the live and checkpoint state; GetInt on a deleted key returns 0, so any
		// later read of State or TempState sees 0. Reset is also a Unity editor message, so the
		// editor calls it when the component is added or reset in the Inspector.
		PlayerPrefs.DeleteKey("State");
		PlayerPrefs.DeleteKey("TempState");
	}

	/// <summary>
	/// 아이템을 사용하지 않고 세이브 하기
	/// </summary>
	public void Save()
	{
		// The three Save calls run in this order before the time values are written; what each
		// writes is up to those classes.
		Chapter1Control.instance.Save ();
		GameManager.instance._mapManager.Save ();
		GameManager.instance._inventoryManager.Save();

		// The two timers are stored only once the chapter state passes 1500: a state of 1501
		// writes ATime and BTime, while 1500 leaves the stored values unchanged.
		if (Chapter1Control.instance.state > 1500) 
		{
			PlayerPrefs.SetFloat("ATime", Chapter1Control.instance.aTime);
			PlayerPrefs.SetFloat("BTime", Chapter1Control.instance.bTime);
		}
	}

	/// <summary>
	/// 마지막 저장된 데이터로 불러오기	
	/// </summary>
	public void Resurrection()
	{
		// Restores the checkpoint written by TempSave: every Temp key is copied back onto its live
		// key, then the scene is reloaded so scene objects read the restored values. Any new
		// progress key has to be added here, in TempSave and in DataInit under matching names, or
		// it will not survive a resurrection.
		GameManager.instance._achievementManager.ClearAchievement("YOUR_ACHIEVEMENT_ID_RESURRECTION");
		/// TempSave에 저장되어 있는 state, item, position를 불러와 저장
		PlayerPrefs.SetInt("State", PlayerPrefs.GetInt("TempState"));
		// Item and Quest are strings, so they use the string getter and setter; a missing Temp
		// string key is read as an empty string.
		PlayerPrefs.SetString("Item", PlayerPrefs.GetString("TempItem"));
		PlayerPrefs.SetInt("Position", PlayerPrefs.GetInt("TempPosition"));
		PlayerPrefs.SetString("Quest", PlayerPrefs.GetString("TempQuest"));

		/// Global
		PlayerPrefs.SetInt("LockRoomA", PlayerPrefs.GetInt("TempLockRoomA"));
		// Lock flags start as 1 for every room except LockControl, which DataInit starts at 0;
		// these lines only carry the values that were live at the last TempSave.
		PlayerPrefs.SetInt("LockRoomB", PlayerPrefs.GetInt("TempLockRoomB"));
		PlayerPrefs.SetInt("LockRoomC", PlayerPrefs.GetInt("TempLockRoomC"));
		PlayerPrefs.SetInt("LockRoomD", PlayerPrefs.GetInt("TempLockRoomD"));
		PlayerPrefs.SetInt("LockRoomJ", PlayerPrefs.GetInt("TempLockRoomJ"));
		PlayerPrefs.SetInt("LockLab", PlayerPrefs.GetInt("TempLockLab"));
		PlayerPrefs.SetInt("LockControl", PlayerPrefs.GetInt("TempLockControl"));
		PlayerPrefs.SetInt("LockGarden", PlayerPrefs.GetInt("TempLockGarden"));
		PlayerPrefs.SetInt("LockToilet", PlayerPrefs.GetInt("TempLockToilet"));
		PlayerPrefs.SetInt("LockWarehouse", PlayerPrefs.GetInt("TempLockWarehouse"));
		PlayerPrefs.SetInt("LockAirLock", PlayerPrefs.GetInt("TempLockAirLock"));
		// Route flags are restored with the lock flags; DataInit starts all three routes at 0.
		PlayerPrefs.SetInt("ARoute", PlayerPrefs.GetInt("TempARoute"));
		PlayerPrefs.SetInt("BRoute", PlayerPrefs.GetInt("TempBRoute"));
		PlayerPrefs.SetInt("CRoute", PlayerPrefs.GetInt("TempCRoute"));

		/// Chapter1
		PlayerPrefs.SetInt("TouchPen", PlayerPrefs.GetInt("TempTouchPen"));
		// From here on the keys are the chapter's event, item, mini-game and hint flags, each
		// copied one to one from its Temp twin, in the same order TempSave writes them.
		PlayerPrefs.SetInt("AirLock", PlayerPrefs.GetInt("TempAirLock"));
		PlayerPrefs.SetInt("TouchInteractionOncePen", PlayerPrefs.GetInt("TempTouchInteractionOncePen"));
		PlayerPrefs.SetInt("Chapter2Event", PlayerPrefs.GetInt("TempChapter2Event"));
		PlayerPrefs.SetInt("UseShovel", PlayerPrefs.GetInt("TempUseShovel"));

		PlayerPrefs.SetInt("GetMessageFromEarth", PlayerPrefs.GetInt("TempGetMessageFromEarth"));
		PlayerPrefs.SetInt("GetMeat", PlayerPrefs.GetInt("TempGetMeat"));
		PlayerPrefs.SetInt("SetMeat", PlayerPrefs.GetInt("TempSetMeat"));
		PlayerPrefs.SetInt("GetBloodyKey", PlayerPrefs.GetInt("TempGetBloodyKey"));
		PlayerPrefs.SetInt("GetBloodyCard", PlayerPrefs.GetInt("TempGetBloodyCard"));
		PlayerPrefs.SetInt("WashBlood", PlayerPrefs.GetInt("TempWashBlood"));
		PlayerPrefs.SetInt("GetKnife", PlayerPrefs.GetInt("TempGetKnife"));
		PlayerPrefs.SetInt("UseKnife", PlayerPrefs.GetInt("TempUseKnife"));

		PlayerPrefs.SetInt("GetPresentBox", PlayerPrefs.GetInt("TempGetPresentBox"));
		PlayerPrefs.SetInt("PresentBoxLevel", PlayerPrefs.GetInt("TempPresentBoxLevel"));
		PlayerPrefs.SetInt("GetJPaper", PlayerPrefs.GetInt("TempGetJPaper"));
		PlayerPrefs.SetInt("JPaperLevel", PlayerPrefs.GetInt("TempJPaperLevel"));
		PlayerPrefs.SetInt("JCCTVCard", PlayerPrefs.GetInt("TempJCCTVCard"));
		PlayerPrefs.SetInt("OpenJDrawer", PlayerPrefs.GetInt("TempOpenJDrawer"));
		PlayerPrefs.SetInt("OpenADrawer", PlayerPrefs.GetInt("TempOpenADrawer"));

		PlayerPrefs.SetInt("GetSmallKey", PlayerPrefs.GetInt("TempGetSmallKey"));
		PlayerPrefs.SetInt("GetAKey", PlayerPrefs.GetInt("TempGetAKey"));
		PlayerPrefs.SetInt("OpenACloset", PlayerPrefs.GetInt("TempOpenACloset"));
		PlayerPrefs.SetInt("TakePicture", PlayerPrefs.GetInt("TempTakePicture"));
		PlayerPrefs.SetInt("OpenPanel", PlayerPrefs.GetInt("TempOpenPanel"));
		PlayerPrefs.SetInt("GetDriver", PlayerPrefs.GetInt("TempGetDriver"));

		PlayerPrefs.SetInt("BOldRecordLevel", PlayerPrefs.GetInt("TempBOldRecordLevel"));
		PlayerPrefs.SetInt("GetRecord", PlayerPrefs.GetInt("TempGetRecord"));
		PlayerPrefs.SetInt("GetCSmallKey", PlayerPrefs.GetInt("TempGetCSmallKey"));
		PlayerPrefs.SetInt("UseCSmallKey", PlayerPrefs.GetInt("TempUseCSmallKey"));
		PlayerPrefs.SetInt("GetCDiary", PlayerPrefs.GetInt("TempGetCDiary"));
		PlayerPrefs.SetInt("GetLogicPaper", PlayerPrefs.GetInt("TempGetLogicPaper"));
		PlayerPrefs.SetInt("GetJCMessage", PlayerPrefs.GetInt("TempGetJCMessage"));
		PlayerPrefs.SetInt("BloodScissorLevel", PlayerPrefs.GetInt("TempBloodScissorLevel"));
		PlayerPrefs.SetInt("GetBloodScissor", PlayerPrefs.GetInt("TempGetBloodScissor"));

		PlayerPrefs.SetInt("PostCard1", PlayerPrefs.GetInt("TempPostCard1"));
		PlayerPrefs.SetInt("PostCard2", PlayerPrefs.GetInt("TempPostCard2"));
		PlayerPrefs.SetInt("PostCard3", PlayerPrefs.GetInt("TempPostCard3"));
		PlayerPrefs.SetInt("PostCard4", PlayerPrefs.GetInt("TempPostCard4"));
		PlayerPrefs.SetInt("Book1", PlayerPrefs.GetInt("TempBook1"));
		PlayerPrefs.SetInt("Book2", PlayerPrefs.GetInt("TempBook2"));
		PlayerPrefs.SetInt("Book3", PlayerPrefs.GetInt("TempBook3"));
		PlayerPrefs.SetInt("Book4", PlayerPrefs.GetInt("TempBook4"));
		PlayerPrefs.SetInt("Book5", PlayerPrefs.GetInt("TempBook5"));
		PlayerPrefs.SetInt("Book6", PlayerPrefs.GetInt("TempBook6"));
		PlayerPrefs.SetInt("Book7", PlayerPrefs.GetInt("TempBook7"));

		PlayerPrefs.SetInt("Off4004", PlayerPrefs.GetInt("TempOff4004"));
		PlayerPrefs.SetInt("Off4005", PlayerPrefs.GetInt("TempOff4005"));
		PlayerPrefs.SetInt("Off4006", PlayerPrefs.GetInt("TempOff4006"));
		PlayerPrefs.SetInt("Off4007", PlayerPrefs.GetInt("TempOff4007"));
		PlayerPrefs.SetInt("GetDPen", PlayerPrefs.GetInt("TempGetDPen"));
		PlayerPrefs.SetInt("GetDKnife", PlayerPrefs.GetInt("TempGetDKnife"));
		PlayerPrefs.SetInt("GetDJoystick", PlayerPrefs.GetInt("TempGetDJoystick"));
		PlayerPrefs.SetInt("ReadDDiary", PlayerPrefs.GetInt("TempReadDDiary"));
		PlayerPrefs.SetInt("SetToABox", PlayerPrefs.GetInt("TempSetToABox"));
		PlayerPrefs.SetInt("GetHiddenJCard", PlayerPrefs.GetInt("TempGetHiddenJCard"));
		PlayerPrefs.SetInt("InteractionBDesk", PlayerPrefs.GetInt("TempInteractionBDesk"));
		PlayerPrefs.SetInt("InteractionBCard", PlayerPrefs.GetInt("TempInteractionBCard"));
		PlayerPrefs.SetInt("GetDearAPaper", PlayerPrefs.GetInt("TempGetDearAPaper"));
		PlayerPrefs.SetInt("HiddenBRoute", PlayerPrefs.GetInt("TempHiddenBRoute"));
		PlayerPrefs.SetInt("ReadySleepB", PlayerPrefs.GetInt("TempReadySleepB"));
		PlayerPrefs.SetInt("AfterJDialog", PlayerPrefs.GetInt("TempAfterJDialog"));

		PlayerPrefs.SetInt("GetTigerPotion", PlayerPrefs.GetInt("TempGetTigerPotion"));
		PlayerPrefs.SetInt("GetSleepPotion", PlayerPrefs.GetInt("TempGetSleepPotion"));
		PlayerPrefs.SetInt("GetPowerPotion", PlayerPrefs.GetInt("TempGetPowerPotion"));
		PlayerPrefs.SetInt("GetPainKillerPotion", PlayerPrefs.GetInt("TempGetPainKillerPotion"));
		PlayerPrefs.SetInt("OpenLabBox", PlayerPrefs.GetInt("TempOpenLabBox"));
		PlayerPrefs.SetInt("NeedCarburetor", PlayerPrefs.GetInt("TempNeedCarburetor"));
		PlayerPrefs.SetInt("GetCarburetor", PlayerPrefs.GetInt("TempGetCarburetor"));
		PlayerPrefs.SetInt("SetCarburetor", PlayerPrefs.GetInt("TempSetCarburetor"));
		PlayerPrefs.SetInt("InputPotion", PlayerPrefs.GetInt("TempInputPotion"));
		PlayerPrefs.SetInt("SleepB", PlayerPrefs.GetInt("TempSleepB"));
		PlayerPrefs.SetInt("WriteDiary", PlayerPrefs.GetInt("TempWriteDiary"));
		PlayerPrefs.SetInt("WriteDDiary", PlayerPrefs.GetInt("TempWriteDDiary"));
		PlayerPrefs.SetInt("ReadDDiaryOnce", PlayerPrefs.GetInt("TempReadDDiaryOnce"));

		PlayerPrefs.SetInt("ClearMiniGameFind", PlayerPrefs.GetInt("TempClearMiniGameFind"));
		PlayerPrefs.SetInt("ClearMiniGamePassword", PlayerPrefs.GetInt("TempClearMiniGamePassword"));
		PlayerPrefs.SetInt("ClearMiniGameRotateA", PlayerPrefs.GetInt("TempClearMiniGameRotateA"));
		PlayerPrefs.SetInt("ClearMiniGameColor", PlayerPrefs.GetInt("TempClearMiniGameColor"));
		PlayerPrefs.SetInt("ClearMiniGameLogic", PlayerPrefs.GetInt("TempClearMiniGameLogic"));

		PlayerPrefs.SetInt("CleanSquare", PlayerPrefs.GetInt("TempCleanSquare"));
		PlayerPrefs.SetInt("CleanStar", PlayerPrefs.GetInt("TempCleanStar"));
		PlayerPrefs.SetInt("NotClearColorGame", PlayerPrefs.GetInt("TempNotClearColorGame"));
		PlayerPrefs.SetInt("ClearMiniGamePassword2", PlayerPrefs.GetInt("TempClearMiniGamePassword2"));
		PlayerPrefs.SetInt("ClearMiniGamePassword3", PlayerPrefs.GetInt("TempClearMiniGamePassword3"));
		PlayerPrefs.SetInt("ClearMiniGameSelect", PlayerPrefs.GetInt("TempClearMiniGameSelect"));
		PlayerPrefs.SetInt("ClearMiniGameToy", PlayerPrefs.GetInt("TempClearMiniGameToy"));
		PlayerPrefs.SetInt("ClearMiniGameTiming", PlayerPrefs.GetInt("TempClearMiniGameTiming"));

		PlayerPrefs.SetInt("ClearMiniGameBullet", PlayerPrefs.GetInt("TempClearMiniGameBullet"));

		PlayerPrefs.SetInt("ReadyMiniGameGuitar", PlayerPrefs.GetInt("TempReadyMiniGameGuitar"));
		PlayerPrefs.SetInt("ClearMiniGameGuitar", PlayerPrefs.GetInt("TempClearMiniGameGuitar"));

		PlayerPrefs.SetInt("ReadyMiniGameSentence", PlayerPrefs.GetInt("TempReadyMiniGameSentence"));
		PlayerPrefs.SetInt("ClearMiniGameSentence", PlayerPrefs.GetInt("TempClearMiniGameSentence"));

		PlayerPrefs.SetInt("ReadyMiniGamePuzzle", PlayerPrefs.GetInt("TempReadyMiniGamePuzzle"));
		PlayerPrefs.SetInt("ClearMiniGamePuzzle", PlayerPrefs.GetInt("TempClearMiniGamePuzzle"));

		PlayerPrefs.SetInt("ReadyMiniGameHiddenPassword", PlayerPrefs.GetInt("TempReadyMiniGameHiddenPassword"));
		PlayerPrefs.SetInt("ClearMiniGameHiddenPassword", PlayerPrefs.GetInt("TempClearMiniGameHiddenPassword"));

		PlayerPrefs.SetInt("InteractionCCTVCard", PlayerPrefs.GetInt("TempInteractionCCTVCard"));
		PlayerPrefs.SetInt("ClearMiniGameBreathe", PlayerPrefs.GetInt("TempClearMiniGameBreathe"));

		PlayerPrefs.SetInt("SetMiniGamePassword3", PlayerPrefs.GetInt("TempSetMiniGamePassword3"));

		PlayerPrefs.SetInt("SaveItemARoom", PlayerPrefs.GetInt("TempSaveItemARoom"));
		PlayerPrefs.SetInt("SaveItemBRoom", PlayerPrefs.GetInt("TempSaveItemBRoom"));
		PlayerPrefs.SetInt("SaveItemCRoom", PlayerPrefs.GetInt("TempSaveItemCRoom"));
		PlayerPrefs.SetInt("SaveItemDRoom", PlayerPrefs.GetInt("TempSaveItemDRoom"));
		PlayerPrefs.SetInt("SaveItemJRoom", PlayerPrefs.GetInt("TempSaveItemJRoom"));
		PlayerPrefs.SetInt("SaveItemLabRoom", PlayerPrefs.GetInt("TempSaveItemLabRoom"));
		PlayerPrefs.SetInt("SaveItemControlRoom", PlayerPrefs.GetInt("TempSaveItemControlRoom"));
		PlayerPrefs.SetInt("SaveItemGarden", PlayerPrefs.GetInt("TempSaveItemGarden"));

		PlayerPrefs.SetInt("ClearAReadyInHidden", PlayerPrefs.GetInt("TempClearAReadyInHidden"));
		PlayerPrefs.SetInt("ClearBReadyInHidden", PlayerPrefs.GetInt("TempClearBReadyInHidden"));
		PlayerPrefs.SetInt("ClearCReadyInHidden", PlayerPrefs.GetInt("TempClearCReadyInHidden"));

		PlayerPrefs.SetInt("ShowMiniGameColorInformation", PlayerPrefs.GetInt("TempShowMiniGameColorInformation"));
		PlayerPrefs.SetInt("ShowMiniGameRotateInformation", PlayerPrefs.GetInt("TempShowMiniGameRotateInformation"));
		PlayerPrefs.SetInt("ShowMiniGameSortInformation", PlayerPrefs.GetInt("TempShowMiniGameSortInformation"));
		PlayerPrefs.SetInt("ShowMiniGameBoxInformation", PlayerPrefs.GetInt("TempShowMiniGameBoxInformation"));
		PlayerPrefs.SetInt("ShowMiniGamePassword3Information1", PlayerPrefs.GetInt("TempShowMiniGamePassword3Information1"));
		PlayerPrefs.SetInt("ShowMiniGamePassword3Information2", PlayerPrefs.GetInt("TempShowMiniGamePassword3Information2"));
		PlayerPrefs.SetInt("ShowMiniGameLogicInformation", PlayerPrefs.GetInt("TempShowMiniGameLogicInformation"));

		// The timers are floats, so they use the float getter and setter; a missing Temp float key
		// is read as 0.
		PlayerPrefs.SetFloat("ATime", PlayerPrefs.GetFloat("TempATime"));
		PlayerPrefs.SetFloat("BTime", PlayerPrefs.GetFloat("TempBTime"));

		/// 그이후 임시저장 데이터를 지우고 Scene Reset 
		PlayerPrefs.DeleteKey("TempState");
		// Only TempState is deleted, so the other Temp keys keep their values. If Resurrection
		// runs again without a new TempSave, State is restored from a missing key and becomes 0,
		// while every other key gets the same checkpoint values again.
		PlayerPrefs.SetInt("Timer", 1);
		
		// Application.LoadLevel reloads the current build index directly and does not check or set
		// isCheckSceneChange, so it runs even while a MoveScene load is pending.
		Application.LoadLevel(Application.loadedLevel);
	}

	/// <summary>
	/// 게임 오버 
	/// </summary>
	public void GameOver()
	{	
		// Reset must run first: State and TempState are gone before the scene change, so a later
		// Resurrection finds no checkpoint state and writes State as 0.
		Reset ();
		GameManager.instance._achievementManager.ClearAchievement("YOUR_ACHIEVEMENT_ID_GAME_OVER");
		// Goes through the singleton rather than this, so the move runs on the cached instance.
		// MovePrevScene returns at once if another scene change is already pending, and in that
		// case the achievement is still sent and the message still printed.
		instance.MovePrevScene();
		print("GameOver");
	}

	/// <summary>
	/// Writes a checkpoint by copying each live progress key onto its Temp twin; Resurrection later
	/// copies the same keys back in the opposite direction.
	/// </summary>
	public void TempSave()
	{
		// Checkpoints are refused before state 99: a state of 98 shows system message "50" and
		// returns without consuming anything, while 99 or more goes on to save.
		if(Chapter1Control.instance.state < 99)
		{
			// The early return keeps the save item in the inventory when the checkpoint is
			// refused.
			GameManager.instance._systemMessageManager.Init ("50", false, null);
			return;
		}

		// The save item is consumed before any key is copied, and nothing here checks what
		// ConsumeSaveItem does when the player holds none.
		GameManager.instance._inventoryManager.ConsumeSaveItem ();

		// Values are read from PlayerPrefs, not from Chapter1Control, so progress held only in
		// memory and not yet written to PlayerPrefs is not part of the checkpoint.
		PlayerPrefs.SetInt("TempState", PlayerPrefs.GetInt("State"));
		PlayerPrefs.SetString("TempItem", PlayerPrefs.GetString("Item"));
		PlayerPrefs.SetInt("TempPosition", PlayerPrefs.GetInt("Position"));
		PlayerPrefs.SetString("TempQuest", PlayerPrefs.GetString("Quest"));

		/// Global
		PlayerPrefs.SetInt("TempLockRoomA", PlayerPrefs.GetInt("LockRoomA"));
		PlayerPrefs.SetInt("TempLockRoomB", PlayerPrefs.GetInt("LockRoomB"));
		PlayerPrefs.SetInt("TempLockRoomC", PlayerPrefs.GetInt("LockRoomC"));
		PlayerPrefs.SetInt("TempLockRoomD", PlayerPrefs.GetInt("LockRoomD"));
		PlayerPrefs.SetInt("TempLockRoomJ", PlayerPrefs.GetInt("LockRoomJ"));
		PlayerPrefs.SetInt("TempLockLab", PlayerPrefs.GetInt("LockLab"));
		PlayerPrefs.SetInt("TempLockControl", PlayerPrefs.GetInt("LockControl"));
		PlayerPrefs.SetInt("TempLockGarden", PlayerPrefs.GetInt("LockGarden"));
		PlayerPrefs.SetInt("TempLockToilet", PlayerPrefs.GetInt("LockToilet"));
		PlayerPrefs.SetInt("TempLockWarehouse", PlayerPrefs.GetInt("LockWarehouse"));
		PlayerPrefs.SetInt("TempLockAirLock", PlayerPrefs.GetInt("LockAirLock"));
		PlayerPrefs.SetInt("TempARoute", PlayerPrefs.GetInt("ARoute"));
		PlayerPrefs.SetInt("TempBRoute", PlayerPrefs.GetInt("BRoute"));
		PlayerPrefs.SetInt("TempCRoute", PlayerPrefs.GetInt("CRoute"));

		/// Chapter1
		PlayerPrefs.SetInt("TempTouchPen", PlayerPrefs.GetInt("TouchPen"));
		PlayerPrefs.SetInt("TempAirLock", PlayerPrefs.GetInt("AirLock"));
		PlayerPrefs.SetInt("TempTouchInteractionOncePen", PlayerPrefs.GetInt("TouchInteractionOncePen"));
		PlayerPrefs.SetInt("TempChapter2Event", PlayerPrefs.GetInt("Chapter2Event"));
		PlayerPrefs.SetInt("TempUseShovel", PlayerPrefs.GetInt("UseShovel"));

		PlayerPrefs.SetInt("TempGetMessageFromEarth", PlayerPrefs.GetInt("GetMessageFromEarth"));
		PlayerPrefs.SetInt("TempGetMeat", PlayerPrefs.GetInt("GetMeat"));
		PlayerPrefs.SetInt("TempSetMeat", PlayerPrefs.GetInt("SetMeat"));
		PlayerPrefs.SetInt("TempGetBloodyKey", PlayerPrefs.GetInt("GetBloodyKey"));
		PlayerPrefs.SetInt("TempGetBloodyCard", PlayerPrefs.GetInt("GetBloodyCard"));
		PlayerPrefs.SetInt("TempWashBlood", PlayerPrefs.GetInt("WashBlood"));
		PlayerPrefs.SetInt("TempGetKnife", PlayerPrefs.GetInt("GetKnife"));
		PlayerPrefs.SetInt("TempUseKnife", PlayerPrefs.GetInt("UseKnife"));

		PlayerPrefs.SetInt("TempGetPresentBox", PlayerPrefs.GetInt("GetPresentBox"));
		PlayerPrefs.SetInt("TempPresentBoxLevel", PlayerPrefs.GetInt("PresentBoxLevel"));
		PlayerPrefs.SetInt("TempGetJPaper", PlayerPrefs.GetInt("GetJPaper"));
		PlayerPrefs.SetInt("TempJPaperLevel", PlayerPrefs.GetInt("JPaperLevel"));
		PlayerPrefs.SetInt("TempJCCTVCard", PlayerPrefs.GetInt("JCCTVCard"));
		PlayerPrefs.SetInt("TempOpenJDrawer", PlayerPrefs.GetInt("OpenJDrawer"));
		PlayerPrefs.SetInt("TempOpenADrawer", PlayerPrefs.GetInt("OpenADrawer"));

		PlayerPrefs.SetInt("TempGetSmallKey", PlayerPrefs.GetInt("GetSmallKey"));
		PlayerPrefs.SetInt("TempGetAKey", PlayerPrefs.GetInt("GetAKey"));
		PlayerPrefs.SetInt("TempOpenACloset", PlayerPrefs.GetInt("OpenACloset"));
		PlayerPrefs.SetInt("TempTakePicture", PlayerPrefs.GetInt("TakePicture"));
		PlayerPrefs.SetInt("TempOpenPanel", PlayerPrefs.GetInt("OpenPanel"));
		PlayerPrefs.SetInt("TempGetDriver", PlayerPrefs.GetInt("GetDriver"));

		PlayerPrefs.SetInt("TempBOldRecordLevel", PlayerPrefs.GetInt("BOldRecordLevel"));
		PlayerPrefs.SetInt("TempGetRecord", PlayerPrefs.GetInt("GetRecord"));
		PlayerPrefs.SetInt("TempGetCSmallKey", PlayerPrefs.GetInt("GetCSmallKey"));
		PlayerPrefs.SetInt("TempUseCSmallKey", PlayerPrefs.GetInt("UseCSmallKey"));
		PlayerPrefs.SetInt("TempGetCDiary", PlayerPrefs.GetInt("GetCDiary"));
		PlayerPrefs.SetInt("TempGetLogicPaper", PlayerPrefs.GetInt("GetLogicPaper"));
		PlayerPrefs.SetInt("TempGetJCMessage", PlayerPrefs.GetInt("GetJCMessage"));
		PlayerPrefs.SetInt("TempBloodScissorLevel", PlayerPrefs.GetInt("BloodScissorLevel"));
		PlayerPrefs.SetInt("TempGetBloodScissor", PlayerPrefs.GetInt("GetBloodScissor"));

		PlayerPrefs.SetInt("TempPostCard1", PlayerPrefs.GetInt("PostCard1"));
		PlayerPrefs.SetInt("TempPostCard2", PlayerPrefs.GetInt("PostCard2"));
		PlayerPrefs.SetInt("TempPostCard3", PlayerPrefs.GetInt("PostCard3"));
		PlayerPrefs.SetInt("TempPostCard4", PlayerPrefs.GetInt("PostCard4"));
		PlayerPrefs.SetInt("TempBook1", PlayerPrefs.GetInt("Book1"));
		PlayerPrefs.SetInt("TempBook2", PlayerPrefs.GetInt("Book2"));
		PlayerPrefs.SetInt("TempBook3", PlayerPrefs.GetInt("Book3"));
		PlayerPrefs.SetInt("TempBook4", PlayerPrefs.GetInt("Book4"));
		PlayerPrefs.SetInt("TempBook5", PlayerPrefs.GetInt("Book5"));
		PlayerPrefs.SetInt("TempBook6", PlayerPrefs.GetInt("Book6"));
		PlayerPrefs.SetInt("TempBook7", PlayerPrefs.GetInt("Book7"));

		PlayerPrefs.SetInt("TempOff4004", PlayerPrefs.GetInt("Off4004"));
		PlayerPrefs.SetInt("TempOff4005", PlayerPrefs.GetInt("Off4005"));
		PlayerPrefs.SetInt("TempOff4006", PlayerPrefs.GetInt("Off4006"));
		PlayerPrefs.SetInt("TempOff4007", PlayerPrefs.GetInt("Off4007"));
		PlayerPrefs.SetInt("TempGetDPen", PlayerPrefs.GetInt("GetDPen"));
		PlayerPrefs.SetInt("TempGetDKnife", PlayerPrefs.GetInt("GetDKnife"));
		PlayerPrefs.SetInt("TempGetDJoystick", PlayerPrefs.GetInt("GetDJoystick"));
		PlayerPrefs.SetInt("TempReadDDiary", PlayerPrefs.GetInt("ReadDDiary"));
		PlayerPrefs.SetInt("TempSetToABox", PlayerPrefs.GetInt("SetToABox"));
		PlayerPrefs.SetInt("TempGetHiddenJCard", PlayerPrefs.GetInt("GetHiddenJCard"));
		PlayerPrefs.SetInt("TempInteractionBDesk", PlayerPrefs.GetInt("InteractionBDesk"));
		PlayerPrefs.SetInt("TempInteractionBCard", PlayerPrefs.GetInt("InteractionBCard"));
		PlayerPrefs.SetInt("TempGetDearAPaper", PlayerPrefs.GetInt("GetDearAPaper"));
		PlayerPrefs.SetInt("TempHiddenBRoute", PlayerPrefs.GetInt("HiddenBRoute"));
		PlayerPrefs.SetInt("TempReadySleepB", PlayerPrefs.GetInt("ReadySleepB"));
		PlayerPrefs.SetInt("TempAfterJDialog", PlayerPrefs.GetInt("AfterJDialog"));

		PlayerPrefs.SetInt("TempGetTigerPotion", PlayerPrefs.GetInt("GetTigerPotion"));
		PlayerPrefs.SetInt("TempGetSleepPotion", PlayerPrefs.GetInt("GetSleepPotion"));
		PlayerPrefs.SetInt("TempGetPowerPotion", PlayerPrefs.GetInt("GetPowerPotion"));
		PlayerPrefs.SetInt("TempGetPainKillerPotion", PlayerPrefs.GetInt("GetPainKillerPotion"));
		PlayerPrefs.SetInt("TempOpenLabBox", PlayerPrefs.GetInt("OpenLabBox"));
		PlayerPrefs.SetInt("TempNeedCarburetor", PlayerPrefs.GetInt("NeedCarburetor"));
		PlayerPrefs.SetInt("TempGetCarburetor", PlayerPrefs.GetInt("GetCarburetor"));
		PlayerPrefs.SetInt("TempSetCarburetor", PlayerPrefs.GetInt("SetCarburetor"));
		PlayerPrefs.SetInt("TempInputPotion", PlayerPrefs.GetInt("InputPotion"));
		PlayerPrefs.SetInt("TempSleepB", PlayerPrefs.GetInt("SleepB"));
		PlayerPrefs.SetInt("TempWriteDiary", PlayerPrefs.GetInt("WriteDiary"));
		PlayerPrefs.SetInt("TempWriteDDiary", PlayerPrefs.GetInt("WriteDDiary"));
		PlayerPrefs.SetInt("TempReadDDiaryOnce", PlayerPrefs.GetInt("ReadDDiaryOnce"));

		PlayerPrefs.SetInt("TempClearMiniGameFind", PlayerPrefs.GetInt("ClearMiniGameFind"));
		PlayerPrefs.SetInt("TempClearMiniGamePassword", PlayerPrefs.GetInt("ClearMiniGamePassword"));
		PlayerPrefs.SetInt("TempClearMiniGameRotateA", PlayerPrefs.GetInt("ClearMiniGameRotateA"));
		PlayerPrefs.SetInt("TempClearMiniGameColor", PlayerPrefs.GetInt("ClearMiniGameColor"));
		PlayerPrefs.SetInt("TempClearMiniGameLogic", PlayerPrefs.GetInt("ClearMiniGameLogic"));

		PlayerPrefs.SetInt("TempCleanSquare", PlayerPrefs.GetInt("CleanSquare"));
		PlayerPrefs.SetInt("TempCleanStar", PlayerPrefs.GetInt("CleanStar"));
		PlayerPrefs.SetInt("TempNotClearColorGame", PlayerPrefs.GetInt("NotClearColorGame"));
		PlayerPrefs.SetInt("TempClearMiniGamePassword2", PlayerPrefs.GetInt("ClearMiniGamePassword2"));
		PlayerPrefs.SetInt("TempClearMiniGamePassword3", PlayerPrefs.GetInt("ClearMiniGamePassword3"));
		PlayerPrefs.SetInt("TempClearMiniGameSelect", PlayerPrefs.GetInt("ClearMiniGameSelect"));
		PlayerPrefs.SetInt("TempClearMiniGameToy", PlayerPrefs.GetInt("ClearMiniGameToy"));
		PlayerPrefs.SetInt("TempClearMiniGameTiming", PlayerPrefs.GetInt("ClearMiniGameTiming"));

		PlayerPrefs.SetInt("TempClearMiniGameBullet", PlayerPrefs.GetInt("ClearMiniGameBullet"));

		PlayerPrefs.SetInt("TempReadyMiniGameGuitar", PlayerPrefs.GetInt("ReadyMiniGameGuitar"));
		PlayerPrefs.SetInt("TempClearMiniGameGuitar", PlayerPrefs.GetInt("ClearMiniGameGuitar"));

		PlayerPrefs.SetInt("TempReadyMiniGameSentence", PlayerPrefs.GetInt("ReadyMiniGameSentence"));
		PlayerPrefs.SetInt("TempClearMiniGameSentence", PlayerPrefs.GetInt("ClearMiniGameSentence"));

		PlayerPrefs.SetInt("TempReadyMiniGamePuzzle", PlayerPrefs.GetInt("ReadyMiniGamePuzzle"));
		PlayerPrefs.SetInt("TempClearMiniGamePuzzle", PlayerPrefs.GetInt("ClearMiniGamePuzzle"));

		PlayerPrefs.SetInt("TempReadyMiniGameHiddenPassword", PlayerPrefs.GetInt("ReadyMiniGameHiddenPassword"));
		PlayerPrefs.SetInt("TempClearMiniGameHiddenPassword", PlayerPrefs.GetInt("ClearMiniGameHiddenPassword"));

		PlayerPrefs.SetInt("TempInteractionCCTVCard", PlayerPrefs.GetInt("InteractionCCTVCard"));
		PlayerPrefs.SetInt("TempClearMiniGameBreathe", PlayerPrefs.GetInt("ClearMiniGameBreathe"));

		PlayerPrefs.SetInt("TempSetMiniGamePassword3", PlayerPrefs.GetInt("SetMiniGamePassword3"));

		PlayerPrefs.SetInt("TempSaveItemARoom", PlayerPrefs.GetInt("SaveItemARoom"));
		PlayerPrefs.SetInt("TempSaveItemBRoom", PlayerPrefs.GetInt("SaveItemBRoom"));
		PlayerPrefs.SetInt("TempSaveItemCRoom", PlayerPrefs.GetInt("SaveItemCRoom"));
		PlayerPrefs.SetInt("TempSaveItemDRoom", PlayerPrefs.GetInt("SaveItemDRoom"));
		PlayerPrefs.SetInt("TempSaveItemJRoom", PlayerPrefs.GetInt("SaveItemJRoom"));
		PlayerPrefs.SetInt("TempSaveItemLabRoom", PlayerPrefs.GetInt("SaveItemLabRoom"));
		PlayerPrefs.SetInt("TempSaveItemControlRoom", PlayerPrefs.GetInt("SaveItemControlRoom"));
		PlayerPrefs.SetInt("TempSaveItemGarden", PlayerPrefs.GetInt("SaveItemGarden"));

		PlayerPrefs.SetInt("TempClearAReadyInHidden", PlayerPrefs.GetInt("ClearAReadyInHidden"));
		PlayerPrefs.SetInt("TempClearBReadyInHidden", PlayerPrefs.GetInt("ClearBReadyInHidden"));
		PlayerPrefs.SetInt("TempClearCReadyInHidden", PlayerPrefs.GetInt("ClearCReadyInHidden"));

		PlayerPrefs.SetInt("TempShowMiniGameColorInformation", PlayerPrefs.GetInt("ShowMiniGameColorInformation"));
		PlayerPrefs.SetInt("TempShowMiniGameRotateInformation", PlayerPrefs.GetInt("ShowMiniGameRotateInformation"));
		PlayerPrefs.SetInt("TempShowMiniGameSortInformation", PlayerPrefs.GetInt("ShowMiniGameSortInformation"));
		PlayerPrefs.SetInt("TempShowMiniGameBoxInformation", PlayerPrefs.GetInt("ShowMiniGameBoxInformation"));
		PlayerPrefs.SetInt("TempShowMiniGamePassword3Information1", PlayerPrefs.GetInt("ShowMiniGamePassword3Information1"));
		PlayerPrefs.SetInt("TempShowMiniGamePassword3Information2", PlayerPrefs.GetInt("ShowMiniGamePassword3Information2"));
		PlayerPrefs.SetInt("TempShowMiniGameLogicInformation", PlayerPrefs.GetInt("ShowMiniGameLogicInformation"));

		// Read with GetFloat, so if ATime or BTime was never written, 0 is stored; Save writes
		// them only after state 1500.
		PlayerPrefs.SetFloat("TempATime", PlayerPrefs.GetFloat("ATime"));
		PlayerPrefs.SetFloat("TempBTime", PlayerPrefs.GetFloat("BTime"));

		// The message is printed only after every key has been copied.
		print ("Temp Save");
	}

	/// <summary>
	/// Writes the starting values for a new run to the live keys only; the Temp checkpoint keys are
	/// left as they are.
	/// </summary>
	public void DataInit()
	{
		PlayerPrefs.DeleteKey("State");		//state 데이터 때문에 큐브가 유리튜브를 스캔하면 게임오버됨
		PlayerPrefs.DeleteKey("Item");
		// Deleting rather than zeroing means GetInt and GetString return their defaults, 0 and an
		// empty string, until something writes these keys again.
		PlayerPrefs.DeleteKey("Position");
		/// 처음 시작인데 Quest가 없는 경우 문제 발생함
		PlayerPrefs.SetString("Quest", "0");

		/// Global
		PlayerPrefs.SetInt("LockRoomA", 1);
		// Every room starts locked with 1, except LockControl, which starts at 0 two lines below.
		PlayerPrefs.SetInt("LockRoomB", 1);
		PlayerPrefs.SetInt("LockRoomC", 1);
		PlayerPrefs.SetInt("LockRoomD", 1);
		PlayerPrefs.SetInt("LockRoomJ", 1);
		PlayerPrefs.SetInt("LockLab", 1);
		// The one lock flag that starts at 0.
		PlayerPrefs.SetInt("LockControl", 0);
		PlayerPrefs.SetInt("LockGarden", 1);
		PlayerPrefs.SetInt("LockToilet", 1);
		PlayerPrefs.SetInt("LockWarehouse", 1);
		PlayerPrefs.SetInt("LockAirLock", 1);
		PlayerPrefs.SetInt("ARoute", 0);
		PlayerPrefs.SetInt("BRoute", 0);
		PlayerPrefs.SetInt("CRoute", 0);

		/// Chapter1
		PlayerPrefs.SetInt("TouchPen", 0);
		PlayerPrefs.SetInt("AirLock", 0);
		PlayerPrefs.SetInt("TouchInteractionOncePen", 0);
		PlayerPrefs.SetInt("Chapter2Event", 0);
		PlayerPrefs.SetInt("UseShovel", 0);

		PlayerPrefs.SetInt("GetMessageFromEarth", 0);
		PlayerPrefs.SetInt("GetMeat", 0);
		PlayerPrefs.SetInt("SetMeat", 0);
		PlayerPrefs.SetInt("GetBloodyKey", 0);
		PlayerPrefs.SetInt("GetBloodyCard", 0);
		PlayerPrefs.SetInt("WashBlood", 0);
		PlayerPrefs.SetInt("GetKnife", 0);
		PlayerPrefs.SetInt("UseKnife", 0);

		PlayerPrefs.SetInt("GetPresentBox", 0);
		PlayerPrefs.SetInt("PresentBoxLevel", 0);
		PlayerPrefs.SetInt("GetJPaper", 0);
		PlayerPrefs.SetInt("JPaperLevel", 0);
		PlayerPrefs.SetInt("JCCTVCard", 0);
		PlayerPrefs.SetInt("OpenJDrawer", 0);
		PlayerPrefs.SetInt("OpenADrawer", 0);

		PlayerPrefs.SetInt("GetSmallKey", 0);
		PlayerPrefs.SetInt("GetAKey", 0);
		PlayerPrefs.SetInt("OpenACloset", 0);
		PlayerPrefs.SetInt("TakePicture", 0);
		PlayerPrefs.SetInt("OpenPanel", 0);
		PlayerPrefs.SetInt("GetDriver", 0);

		PlayerPrefs.SetInt("BOldRecordLevel", 0);
		PlayerPrefs.SetInt("GetRecord", 0);
		PlayerPrefs.SetInt("GetCSmallKey", 0);
		PlayerPrefs.SetInt("UseCSmallKey", 0);
		PlayerPrefs.SetInt("GetCDiary", 0);
		PlayerPrefs.SetInt("GetLogicPaper", 0);
		PlayerPrefs.SetInt("GetJCMessage", 0);
		PlayerPrefs.SetInt("BloodScissorLevel", 0);
		PlayerPrefs.SetInt("GetBloodScissor", 0);

		PlayerPrefs.SetInt("PostCard1", 0);
		PlayerPrefs.SetInt("PostCard2", 0);
		PlayerPrefs.SetInt("PostCard3", 0);
		PlayerPrefs.SetInt("PostCard4", 0);
		PlayerPrefs.SetInt("Book1", 0);
		PlayerPrefs.SetInt("Book2", 0);
		PlayerPrefs.SetInt("Book3", 0);
		PlayerPrefs.SetInt("Book4", 0);
		PlayerPrefs.SetInt("Book5", 0);
		PlayerPrefs.SetInt("Book6", 0);
		PlayerPrefs.SetInt("Book7", 0);

		PlayerPrefs.SetInt("Off4004", 0);
		PlayerPrefs.SetInt("Off4005", 0);
		PlayerPrefs.SetInt("Off4006", 0);
		PlayerPrefs.SetInt("Off4007", 0);
		PlayerPrefs.SetInt("GetDPen", 0);
		PlayerPrefs.SetInt("GetDKnife", 0);
		PlayerPrefs.SetInt("GetDJoystick", 0);
		PlayerPrefs.SetInt("ReadDDiary", 0);
		PlayerPrefs.SetInt("SetToABox", 0);
		PlayerPrefs.SetInt("GetHiddenJCard", 0);
		PlayerPrefs.SetInt("InteractionBDesk", 0);
		PlayerPrefs.SetInt("InteractionBCard", 0);
		PlayerPrefs.SetInt("GetDearAPaper", 0);
		PlayerPrefs.SetInt("HiddenBRoute", 0);
		PlayerPrefs.SetInt("ReadySleepB", 0);
		PlayerPrefs.SetInt("AfterJDialog", 0);

		PlayerPrefs.SetInt("GetTigerPotion", 0);
		PlayerPrefs.SetInt("GetSleepPotion", 0);
		PlayerPrefs.SetInt("GetPowerPotion", 0);
		PlayerPrefs.SetInt("GetPainKillerPotion", 0);
		PlayerPrefs.SetInt("OpenLabBox", 0);
		PlayerPrefs.SetInt("NeedCarburetor", 0);
		PlayerPrefs.SetInt("GetCarburetor", 0);
		PlayerPrefs.SetInt("SetCarburetor", 0);
		PlayerPrefs.SetInt("InputPotion", 0);
		PlayerPrefs.SetInt("SleepB", 0);
		PlayerPrefs.SetInt("WriteDiary", 0);
		PlayerPrefs.SetInt("WriteDDiary", 0);
		PlayerPrefs.SetInt("ReadDDiaryOnce", 0);

		PlayerPrefs.SetInt("ClearMiniGameFind", 0);
		PlayerPrefs.SetInt("ClearMiniGamePassword", 0);
		PlayerPrefs.SetInt("ClearMiniGameRotateA", 0);
		PlayerPrefs.SetInt("ClearMiniGameColor", 0);
		PlayerPrefs.SetInt("ClearMiniGameLogic", 0);

		PlayerPrefs.SetInt("CleanSquare", 0);
		PlayerPrefs.SetInt("CleanStar", 0);
		PlayerPrefs.SetInt("NotClearColorGame", 0);
		PlayerPrefs.SetInt("ClearMiniGamePassword2", 0);
		PlayerPrefs.SetInt("ClearMiniGamePassword3", 0);
		PlayerPrefs.SetInt("ClearMiniGameSelect", 0);
		PlayerPrefs.SetInt("ClearMiniGameToy", 0);
		PlayerPrefs.SetInt("ClearMiniGameTiming", 0);

		PlayerPrefs.SetInt("ClearMiniGameBullet", 0);

		PlayerPrefs.SetInt("ReadyMiniGameGuitar", 0);
		PlayerPrefs.SetInt("ClearMiniGameGuitar", 0);

		PlayerPrefs.SetInt("ReadyMiniGameSentence", 0);
		PlayerPrefs.SetInt("ClearMiniGameSentence", 0);

		PlayerPrefs.SetInt("ReadyMiniGamePuzzle", 0);
		PlayerPrefs.SetInt("ClearMiniGamePuzzle", 0);

		PlayerPrefs.SetInt("ReadyMiniGameHiddenPassword", 0);
		PlayerPrefs.SetInt("ClearMiniGameHiddenPassword", 0);

		PlayerPrefs.SetInt("InteractionCCTVCard", 0);
		PlayerPrefs.SetInt("ClearMiniGameBreathe", 0);

		PlayerPrefs.SetInt("SetMiniGamePassword3", 0);

		PlayerPrefs.SetInt("ClearAReadyInHidden", 0);
		PlayerPrefs.SetInt("ClearBReadyInHidden", 0);
		PlayerPrefs.SetInt("ClearCReadyInHidden", 0);

		PlayerPrefs.SetInt("ShowMiniGameColorInformation", 0);
		PlayerPrefs.SetInt("ShowMiniGameRotateInformation", 0);
		PlayerPrefs.SetInt("ShowMiniGameSortInformation", 0);
		PlayerPrefs.SetInt("ShowMiniGameBoxInformation", 0);
		PlayerPrefs.SetInt("ShowMiniGamePassword3Information1", 0);
		PlayerPrefs.SetInt("ShowMiniGamePassword3Information2", 0);
		PlayerPrefs.SetInt("ShowMiniGameLogicInformation", 0);

		// Both checkpoint item counters start at 0; the profile check at the end may raise
		// GetCheckPointItemCount to 1.
		PlayerPrefs.SetInt("GetCheckPointItemCount", 0);
		PlayerPrefs.SetInt("TotalCheckPointItemCount", 0);
		// The per-room SaveItem keys are deleted rather than set to 0, so reads of them return the
		// GetInt default until something writes them again.
		PlayerPrefs.DeleteKey("SaveItemARoom");
		PlayerPrefs.DeleteKey("SaveItemBRoom");
		PlayerPrefs.DeleteKey("SaveItemCRoom");
		PlayerPrefs.DeleteKey("SaveItemDRoom");
		PlayerPrefs.DeleteKey("SaveItemJRoom");
		PlayerPrefs.DeleteKey("SaveItemLabRoom");
		PlayerPrefs.DeleteKey("SaveItemControlRoom");
		PlayerPrefs.DeleteKey("SaveItemGarden");

		// Per-room checkpoint item flags, all reset to 0; neither TempSave nor Resurrection copies
		// these keys or the two counters above.
		PlayerPrefs.SetInt("GetCheckPointItemInARoom", 0);
		PlayerPrefs.SetInt("GetCheckPointItemInBRoom", 0);
		PlayerPrefs.SetInt("GetCheckPointItemInCRoom", 0);
		PlayerPrefs.SetInt("GetCheckPointItemInDRoom", 0);
		PlayerPrefs.SetInt("GetCheckPointItemInJRoom", 0);
		PlayerPrefs.SetInt("GetCheckPointItemInLab", 0);
		PlayerPrefs.SetInt("GetCheckPointItemInControlRoom", 0);
		PlayerPrefs.SetInt("GetCheckPointItemInGarden", 0);

		// Both timers start at 0, the same value GetFloat returns for a missing key.
		PlayerPrefs.SetFloat ("ATime", 0.0f);
		PlayerPrefs.SetFloat ("BTime", 0.0f);

		// Each stored int is compared with the float 60 after widening, so 60 or more in any one
		// profile passes: A at 59 and B at 60 gives true, while all three at 59 gives false.
		if (PlayerPrefs.GetInt ("AProfilePercent") >= 60f || PlayerPrefs.GetInt ("BProfilePercent") >= 60f || PlayerPrefs.GetInt ("CProfilePercent") >= 60f) 
		{
			// Overwrites the Item string that was deleted above and marks one checkpoint item as
			// already gained, raising GetCheckPointItemCount from 0 to 1.
			PlayerPrefs.SetString ("Item", "1");
			PlayerPrefs.SetInt ("GetCheckPointItem", 1);
			PlayerPrefs.SetInt ("GetCheckPointItemCount", 1);
		}
	}

	void OnLevelWasLoaded()
	{
		// Clears the lock once a level has finished loading, so the next MoveScene, MovePrevScene
		// or MoveNextScene call is accepted.
		GlobalValue.instance.isCheckSceneChange = false;
	}

	/// <summary>
	/// 씬 이동 (number)	
	/// </summary>
	public void MoveScene(int i)
	{
		// A request made while a load is pending is dropped without any message, so only the first
		// of several quick calls changes the scene.
		if(GlobalValue.instance.isCheckSceneChange == true)
			return;
	
		// The flag is set before the coroutine starts, so a second call made in the same frame
		// already sees it.
		GlobalValue.instance.isCheckSceneChange = true;
		// StartCoroutine runs Move up to its first yield at once, so the async load is already
		// started when this call returns.
		StartCoroutine(Move(i));
	}

	/// <summary>
	/// 씬 이동 (name)	
	/// </summary>
	public void MoveScene(string s)
	{
		// Same guard as the numeric overload; both overloads share the one flag on GlobalValue.
		if(GlobalValue.instance.isCheckSceneChange == true)
			return;
		
		GlobalValue.instance.isCheckSceneChange = true;
		StartCoroutine(Move(s));
	}

	/// <summary>
	/// 한단계 아래로 이동	
	/// </summary>
	public void MovePrevScene()
	{
		// GameOver reaches this method through the instance property, so this guard can also drop
		// a game-over move.
		if(GlobalValue.instance.isCheckSceneChange == true)
			return;
		
		GlobalValue.instance.isCheckSceneChange = true;
		// Target is the current build index minus one: with scene 3 loaded, scene 2 is loaded.
		StartCoroutine(Move(Application.loadedLevel - 1));
		// The analytics event is sent after the async load has started, and only when the guard
		// above lets the move through.
		GAv3Control.instance.ThrowData ("Go Title");
	}

	/// <summary>
	/// 한단계 위로 이동	
	/// </summary>
	public void MoveNextScene()
	{
		// Same lock as the other move methods.
		if(GlobalValue.instance.isCheckSceneChange == true)
			return;
		
		GlobalValue.instance.isCheckSceneChange = true;
		// Target is the current build index plus one: with scene 3 loaded, scene 4 is loaded.
		StartCoroutine(Move(Application.loadedLevel + 1));
	}

	/// <summary>
	/// 씬 이동 코루틴(number)	
	/// </summary>
	private IEnumerator Move(int i)
	{
		// Yielding the AsyncOperation suspends the coroutine until loading finishes; nothing
		// follows, so the coroutine only starts the load and waits for it.
		yield return Application.LoadLevelAsync(i);
	}

	/// <summary>
	/// 씬 이동 코루틴(name)	
	/// </summary>
	private IEnumerator Move(string str)
	{
		// Same as the numeric version, with the scene chosen by name.
		yield return Application.LoadLevelAsync(str);
	}

	/// <summary>
	/// 플랫폼 이름 반환 (android)
	/// </summary>
	public string CheckPlatform()
	{
		// Returns the same string on every platform, without checking where the game is running.
		return "android";
	}

	/// <summary>
	/// Reports only what kind of network can be reached, not whether any request will succeed.
	/// </summary>
	public bool InternetStatus()
	{
		// Only NotReachable gives false; carrier data and local area network reachability both
		// give true.
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			return false;
		}

		return true;
	}
}
