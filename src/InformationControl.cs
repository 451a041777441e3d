using UnityEngine;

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

	public void Init()
	{
		_informationManager = GameManager.instance._informationManager;
		inform = _informationManager.informList.Find(x => x.informationCode == gameObject.name);
		itemCode = inform.itemCode;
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

		switch (inform.type)
		{
		case InformationType.GetItem:
			if (!GameManager.instance._inventoryManager.isGetItem(itemCode)) return;
			GameManager.instance._inventoryManager.InputItem(itemCode, true);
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
			else OpenPanel(_informationManager.miniGameList[inform.pattern]);
			break;
		case InformationType.Dialog:
			GameManager.instance._dialogManager.StartDialog(inform.pattern, false);
			break;
		default:
			// 튜토리얼 6단계에서는 메시지를 닫으면 튜토리얼이 끝난다 ( Chapter1_Tutorial7 )
			bool tutorial = PlayerPrefs.GetString("Word") == "Chapter1_Tutorial" && Chapter1Control.instance.state == 6;
			if (tutorial) _informationManager.tutorialFlag = true;
			// 17, 31단계: 카드키(1306)를 고른 채 CCTV(4002)를 만지면 메시지를 닫을 때 진행 ( Chapter1_19, Chapter1_32의 4002a )
			bool card = (Chapter1Control.instance.state == 17 || Chapter1Control.instance.state == 31) && gameObject.name == "4002" && GameManager.instance._inventoryManager.ReturnSelectedItemIndex() == 1306;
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
