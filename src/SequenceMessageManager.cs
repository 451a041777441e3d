using UnityEngine;
using System.Collections;

/// <summary>
/// 스토리 진행되면서 출력되는 메시지를 컨트롤하는 스크리립트
/// </summary>
public class SequenceMessageManager : TextManager
{
	public SystemMessageManager manager;

	// 다른 메시지창이 활성화 되어있으면 true가 되면서 init가 안되게 하는 Boolean 형 변수
	bool isProgress;
	string temp;

	// Text box를 닫았을 때 원래 보이던 긴급 상황 판넬을 보이게 해주기 위해 담아 놓는 변수
	UIPanel panel;


	/// <summary>
	/// 텍스트 타이핑을 호출하고 시작하게 하는 메소드
	/// </summary>
	/// <param name="index">텍스트 인덱스값</param>
	/// <param name="isNext">다음 진행여부</param>
	public override void Init(string index, bool isNext, UIPanel panel)
	{
		// While isProgress is set, new messages are ignored instead of being queued.
		if (isProgress) { return; }
		// 긴급메시지가 활성화되어 있으면 숨겨지게
		if (GameManager.instance._systemMessageManager.GetComponent<UIPanel>().alpha > 0)
		{
			GameManager.instance._systemMessageManager.SystemMessagePanelHide();
		}

		// 아이템메뉴 이미지 숨겨지게
		if (EvidenceManager.instance.panel.alpha > 0)
		{
			EvidenceManager.instance.panel.alpha = 0;
		}

		// 준비 과정
		isReady = true;
		// Story messages read the "system_" + index localization key, not the guide key.
		tempStr = s = Localization.Get("system_" + index);
		isNextFlag = isNext;

		ta.to = 1f;
		ta.from = 0f;
		ta.ResetToBeginning();

		// Value 초기화( count, len )
		count = 1;
		len = s.Length;
		textLabel.text = string.Empty;

		FlagManager.instance.isSystemMessageFlag = true;				// true가 되면 다음 안내 메시지가 나오지 않음.
		ta.enabled = true;
		GameManager.instance._inventoryManager.CancelInventoryIndex();

		// The caller's panel is kept so Hide can show it again at full alpha once this box closes.
		this.panel = panel;

		StartCoroutine(ShowPanel());
	}

	/// <summary>
	/// 타이핑을 진행시키는 메소드
	/// </summary>
	/// <returns>타이핑을 하는 시간(입력한 값에 따라 속도가 다름)</returns>
	protected override IEnumerator Typing()
	{
		#region 다단계 문자열 변경
		int specialLen = 0;
		int index = 0;
		// There is one array slot per closing tag.
		for (int i = 0; i <= s.Length - 3; i++)
		{
			if (s.Substring(i, 3) == "[-]")
			{
				specialLen++;
			}
		}

		int[] findStartNum;
		int[] findEndNum;

		// With no tags, single zero entries keep index 0 valid. A zero position means "no
		// highlight", so the skip checks never fire.
		if (specialLen == 0)
		{
			findStartNum = new int[1];
			findEndNum = new int[1];
			findStartNum[0] = 0;
			findEndNum[0] = 0;
		}
		else
		{
			findStartNum = new int[specialLen];
			findEndNum = new int[specialLen];

			for (int i = 0; i <= s.Length - 3; i++)
			{
				if (s.Substring(i, 3) == "[-]")
				{
					// End positions are one past each "[-]", in order of appearance.
					findEndNum[index] = i + 1;
					index++;
				}
			}
		}

		// Only the colortext4 branch records several start positions, by scanning for that literal
		// eight-character tag. The other colours fill slot 0 only.
		if (s.Contains("[-]"))
		{
			if (s.Contains(colortext1))
			{
				findStartNum[0] = s.IndexOf(colortext1) + 1;
				findEndNum[0] = s.IndexOf("[-]") + 1;
			}
			else if (s.Contains(colortext2))
			{
				findStartNum[0] = s.IndexOf(colortext2) + 1;
				findEndNum[0] = s.IndexOf("[-]") + 1;
			}
			else if (s.Contains(colortext3))
			{
				findStartNum[0] = s.IndexOf(colortext3) + 1;
				findEndNum[0] = s.IndexOf("[-]") + 1;
			}
			else if (s.Contains(colortext4))
			{
				index = 0;
				for (int i = 0; i < s.Length - 8; i++)
				{
					if (s.Substring(i, 8) == "[7CC6FF]")
					{
						findStartNum[index] = i + 1;
						index++;
					}
				}
			}
			else if (s.Contains(colortext5))
			{
				findStartNum[0] = s.IndexOf(colortext5) + 1;
				findEndNum[0] = s.IndexOf("[-]") + 1;
			}
		}
		#endregion

		// These walk the position arrays in step with typing. Each is clamped at specialLen - 1,
		// so after the last tag the final entry is reused instead of reading past the end.
		int startIndex = 0;
		int endIndex = 0;

		// 타이핑 과정
		count = 0;
		// The closing tag goes on tempStr only. s stays unchanged and is shown as the final text.
		tempStr += "[-]";
		isFinished = true;
		while (isFinished)
		{
			if (findStartNum[startIndex] != 0)
			{
				if (count == findStartNum[startIndex])
				{
					startIndex++;
					if (startIndex == specialLen)
					{
						startIndex--;
					}
					// This skips the eight-character opening tag so the marker never lands inside
					// it.
					count += 8;
				}
			}

			if (findEndNum[endIndex] != 0)
			{
				if (count == findEndNum[endIndex])
				{
					endIndex++;
					if (endIndex == specialLen)
					{
						endIndex--;
					}
					// This skips past the three-character closing tag.
					count += 3;
				}
			}

			temp = tempStr.Insert(count, "[55]");
			textLabel.text = temp;

			count++;

			if (count <= len)
			{
				yield return new WaitForSeconds(typingSpeed);
			}
			else
			{
				isFinished = false;
				textLabel.text = s;
			}
		}
	}

	/// <summary>
	/// 텍스트 박스를 건드렸을 때 접히거나 타이핑이 진행되게 하는 메소드
	/// 연속으로 건드렸을 때 다음으로 넘어가지게 하는 기능.
	/// </summary>
	public void TouchBG()
	{
		// Touches are ignored while the box is opening or closing.
		if (isReady) { return; }

		// A touch after typing has finished closes the box. A touch during typing stops it and
		// shows the full text at once.
		if (!isFinished)
		{
			HidePanel();
		}
		else
		{
			// 다시 모든 코루틴을 멈추게 하고 ( 텍스트를 건드렸을 때 빠르게 타이핑되게 )
			StopAllCoroutines();
			textLabel.text = tempStr;
			isFinished = false;
		}
	}

	/// <summary>
	/// 텍스트 박스를 접게 하는 코루틴을 진행시키는 메소드
	/// </summary>
	protected override void HidePanel()
	{
		StopAllCoroutines();		// 이 메시지창이 꺼지면 코루틴 모두 정지
		// 이 GameObject가 꺼질 때 (이벤트 검사)
		if (FlagManager.instance.isItemInput)
		{
			// 리스트에 있는 아이템을 건네주고 ( 이벤트 진행 )
			EvidenceManager.instance.EvidenceList[index].PutItem();
			FlagManager.instance.isItemInput = false;
		}
		StartCoroutine(Hide());
	}

	/// <summary>
	/// 텍스트 박스를 접게 하는 코루틴 메소드
	/// </summary>
	/// <returns>접는데 타입 (몇 초)</returns>
	IEnumerator Hide()
	{
		ta.to = 0f;
		ta.from = 1f;
		ta.ResetToBeginning();
		ta.enabled = true;

		isReady = true;

		yield return new WaitForSeconds(1f);

		// isProgress is cleared before NextProcess so that the step it starts can open a new
		// message.
		if (isNextFlag) { isProgress = false;  GameManager.instance.NextProcess(); }

		// The stored panel is restored once and then dropped.
		if (panel != null)
		{
			panel.alpha = 1;
			panel = null;
		}
		isProgress = false;
	}
}
