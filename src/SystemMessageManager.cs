using UnityEngine;

/// <summary>
/// 긴급(시스템) 메시지창: "system_" 키의 메시지를 SequenceMessageManager와 같은 방식으로 타이핑하고,
/// 터치하면 완성, 다시 터치하면 닫힌다.
/// </summary>
public class SystemMessageManager : SequenceMessageManager
{
	public override void Init(string index, bool isNext, UIPanel panel)
	{
		// 아이템 획득 메시지( 1000 + 아이템 코드 )면 닫힐 때 넣어 줄 아이템의 위치를 담아 둔다.
		if (FlagManager.instance.isItemInput)
		{
			string item = "evidence" + (int.Parse(index) - 1000);
			this.index = System.Array.FindIndex(EvidenceManager.instance.EvidenceList, e => e.name == item);
		}
		base.Init(index, isNext, panel);
	}

	/// <summary>
	/// 다른 메시지창이 열릴 때 이 메시지창을 바로 숨기는 메소드
	/// </summary>
	public void SystemMessagePanelHide()
	{
		StopAllCoroutines();
		ta.enabled = false;
		GetComponent<UIPanel>().alpha = 0f;
		isFinished = false;
		isReady = true;
	}
}
