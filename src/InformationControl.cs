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
		checkPointRoom = room;
	}
}
