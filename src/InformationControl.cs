using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 방 안의 터치할 수 있는 정보( 오브젝트 이름이 정보 코드 )
/// </summary>
public class InformationControl : MonoBehaviour
{
	public int itemCode;

	private InformationManager _informationManager;
	private InformationStruct inform;
	// 체크포인트 아이템이 놓인 방 이름 ( 없으면 null )
	private string checkPointRoom;

	// 가져간 아이템의 저장 키 ( InventoryManager.DeleteControl 이 아이템을 돌려놓을 때 지우는 키 )
	static readonly Dictionary<int, string> takenKeys = new Dictionary<int, string> {
		{ 1106, "GetJPaper" }, { 1109, "GetSmallKey" }, { 1110, "GetAKey" }, { 1204, "GetRecord" }, { 1207, "GetDriver" },
		{ 1208, "GetKnife" }, { 1209, "GetMeat" }, { 1211, "GetShovel" }, { 1212, "GetBloodScissor" }, { 1302, "GetJCMessage" },
		{ 1303, "GetCDiary" }, { 1304, "GetLogicPaper" }, { 1307, "GetBloodyCard" }, { 1308, "WashBlood" }, { 1309, "GetCSmallKey" },
		{ 1310, "GetBullet" }, { 1400, "GetDPen" }, { 1401, "GetDKnife" }, { 1402, "GetHiddenJCard" }, { 1403, "GetDearAPaper" },
		{ 1404, "GetCarburetor" }, { 1405, "GetTigerPotion" }, { 1406, "GetPowerPotion" }, { 1407, "GetSleepPotion" },
		{ 1408, "GetPainKillerPotion" }, { 1409, "GetDJoystick" }, { 1500, "GetBloodyKey" } };
	// 미니게임 패널을 여는 메소드 ( 게임마다 이름이 다르다 )
	static readonly string[] miniGameStarts = { "Show", "OpenMiniGame", "ShowInformation", "Init" };

	public void Init()
	{
		_informationManager = GameManager.instance._informationManager;
		inform = _informationManager.informList.Find(x => x.informationCode == gameObject.name);
		itemCode = inform.itemCode;
		// 이미 가져간 아이템과 꺼 둔 정보는 방을 불러올 때 숨긴다
		string key = TakenKey();
		if (key != null && PlayerPrefs.GetInt(key) != 0)
		{
			Taken(key);
			UnactiveInformation();
		}
		if (PlayerPrefs.GetInt("Off" + gameObject.name) == 1) UnactiveInformation();
	}

	string TakenKey()
	{
		if (inform.type != InformationType.GetItem) return null;
		if (itemCode >= 1200 && itemCode <= 1203) return "PostCard" + (itemCode - 1199);
		if (itemCode >= 1311 && itemCode <= 1317) return "Book" + (itemCode - 1310);
		string key;
		return takenKeys.TryGetValue(itemCode, out key) ? key : null;
	}

	// 엽서와 책은 가진 수를 센다
	void Taken(string key)
	{
		if (key.StartsWith("PostCard")) _informationManager.PostCardCounting();
		if (key.StartsWith("Book")) _informationManager.GetBook();
	}

	public string ReturnName()
	{
		return gameObject.name;
	}

	public void ActiveInformation()
	{
		gameObject.SetActive(true);
	}

	public void UnactiveInformation()
	{
		gameObject.SetActive(false);
	}

	public void SetCheckPointItem(string room)
	{
		// 이미 주운 방이면 놓지 않는다 ( "GetCheckPointItemInARoom", ... "GetCheckPointItemInControlRoom" )
		room = room.Length == 1 ? room + "Room" : room == "Con" ? "ControlRoom" : room;
		if (PlayerPrefs.GetInt("GetCheckPointItemIn" + room) == 0) checkPointRoom = room;
	}

	/// <summary>
	/// 터치: 정보 데이터의 타입대로 아이템 획득, 아이템 사용, 다음 정보로 교체, 팝업/미니게임/대화 열기, 메시지
	/// </summary>
	public void OnClick()
	{
		if (_informationManager.isLock) return;

		// 체크포인트 아이템이 놓인 곳이면 한 번 넣어 준다
		if (checkPointRoom != null)
		{
			PlayerPrefs.SetInt("GetCheckPointItemIn" + checkPointRoom, 1);
			checkPointRoom = null;
			GameManager.instance._inventoryManager.InputSaveItem();
			CheckPointItemControl.instance.GetItem();
		}

		// 숨겨진 루트 D: 기다리는 단계에서 과제의 곳을 누르면 과제가 시작된다 ( 퍼즐 4209a, A 방, 숨쉬기, B 방, J 방의 대화 17 )
		int task = System.Array.IndexOf(new[] { "4209", "4306", "4607", "4019", "4110" }, gameObject.name);
		if (task >= 0 && Chapter1Control.instance.state == new[] { 2009, 2104, 2112, 2207, 2212 }[task])
		{
			if (task == 4) GameManager.instance._dialogManager.StartDialog(17, false);
			else
			{
				Chapter1Control.instance.state = new[] { 2099, 2109, 2200, 2209 }[task];
				GameManager.instance.NextProcess();
			}
			return;
		}

		switch (inform.type)
		{
		case InformationType.GetItem:
			if (!GameManager.instance._inventoryManager.isGetItem(itemCode)) return;
			GameManager.instance._inventoryManager.InputItem(itemCode, true);
			string taken = TakenKey();
			if (taken != null)
			{
				PlayerPrefs.SetInt(taken, 1);
				Taken(taken);
			}
			UnactiveInformation();
			break;
		case InformationType.ChangeItem:
			if (GameManager.instance._inventoryManager.ReturnSelectedItemIndex() == inform.interactionItemCode)
			{
				GameManager.instance._inventoryManager.ChangeItem(inform.interactionItemCode, inform.changeItemCode, true);
			}
			else
			{
				GameManager.instance._systemMessageManager.Init(gameObject.name, false);
			}
			break;
		case InformationType.ChangeInformation:
			UnactiveInformation();
			_informationManager.ActiveInformation(inform.next);
			break;
		case InformationType.Popup:
			foreach (UIPanel p in _informationManager.Popup)
			{
				if (p.name == inform.panel) OpenPanel(p);
			}
			break;
		case InformationType.MiniGame:
			if (inform.panel == "Color") _informationManager.colorGame.OpenMiniGame();
			else if (inform.panel == "Bullet") _informationManager.BulletMiniGame.SetActive(true);
			else
			{
				OpenPanel(_informationManager.miniGameList[inform.pattern]);
				foreach (string start in miniGameStarts)
				{
					_informationManager.miniGameList[inform.pattern].SendMessage(start, SendMessageOptions.DontRequireReceiver);
				}
			}
			break;
		case InformationType.Dialog:
			GameManager.instance._dialogManager.StartDialog(inform.pattern, false);
			break;
		default:
			// 튜토리얼 6단계에서는 메시지를 닫으면 튜토리얼이 끝난다 ( Chapter1_Tutorial7 )
			bool tutorial = PlayerPrefs.GetString("Word") == "Chapter1_Tutorial" && Chapter1Control.instance.state == 6;
			if (tutorial) _informationManager.tutorialFlag = true;
			// 17단계: 카드키(1306)를 고른 채 CCTV(4002)를 만지면 메시지를 닫을 때 진행 ( Chapter1_19 )
			bool card = Chapter1Control.instance.state == 17 && gameObject.name == "4002" && GameManager.instance._inventoryManager.ReturnSelectedItemIndex() == 1306;
			GameManager.instance._systemMessageManager.Init(gameObject.name, tutorial || card);
			break;
		}
	}

	void OpenPanel(UIPanel p)
	{
		p.gameObject.SetActive(true);
		p.alpha = 1f;
	}
}
