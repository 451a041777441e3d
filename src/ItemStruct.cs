using UnityEngine;

/// <summary>
/// As a value type, a copy read from a collection must be written back for any flag change to
/// persist.
/// </summary>
public struct ItemStruct
{
	public int itemCode;
	public string itemName;
	public string description;

	public bool isView;		// 인벤토리 화면에 보이기 플래그
	public bool isReturn;	// 제귀환 목적에 의한 플래그
	public bool isUse;		// 사용 유무 플래그
}
