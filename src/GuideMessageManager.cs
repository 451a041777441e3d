using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 안내메시지를 컨트롤하는 스크립트
/// </summary>
public class GuideMessageManager : TextManager
{
	/// <summary>
	/// 안내메시지를 호출하고 타이핑을 시작하게하는 메소드
	/// </summary>
	/// <param name="index">메시지 index</param>
	/// <param name="isNext">다음 진행여부</param>
	public override void Init(string index, bool isNext, UIPanel panel)
	{
		// 아이템메뉴 이미지 숨겨지게
		if (EvidenceManager.instance.panel.alpha > 0)
		{
			EvidenceManager.instance.panel.alpha = 0;
		}

		// Both the working copy and the source come from the "guide_" + index localization key;
		// len is taken here, before Typing appends "[-]", so it counts only the message's own
		// characters.
		tempStr	= s = Localization.Get("guide_" + index);
		isNextFlag = isNext;

		ta.to				= 1f;
		ta.from				= 0f;
		ta.ResetToBeginning();

		// Value 초기화( count, len )
		count				= 1;
		len					= s.Length;
		textLabel.text		= string.Empty;

		FlagManager.instance.isGuideMessageFlag = true;				// true가 되면 다음 안내 메시지가 나오지 않음.
		ta.enabled = true;
		GameManager.instance._inventoryManager.CancelInventoryIndex();

		StartCoroutine(ShowPanel());
	}

	/// <summary>
	/// 타이핑을 진행시키는 메소드
	/// </summary>
	/// <returns>타이핑을 하는 시간</returns>
	protected override IEnumerator Typing()
	{
		FlagManager.instance.isGuideMessageFlag = true;				// true가 되면 다음 안내 메시지가 나오지 않음.
		isFinished = true;

		// 특정 문자를 체크해서 그 위치에 원하는 문자열을 삽입해서 컬러문자를 출력하게 하는 부분.
		findStartNum = 0;
		findEndNum = 0;

		if (s.Contains("[-]"))
		{
			if (s.Contains(colortext5))
			{
				// A highlight position is stored one past the tag's first character, because the
				// typed-out prefix would otherwise end inside the tag.
				findStartNum = s.IndexOf(colortext5) + 1;
				// Only the first "[-]" is tracked, so only one highlighted span per guide message
				// gets skipped over.
				findEndNum = s.IndexOf("[-]") + 1;
			}
			else if (s.Contains(colortext4))
			{
				findStartNum = s.IndexOf(colortext4) + 1;
				findEndNum = s.IndexOf("[-]") + 1;
			}
		}

		// The extra closing tag keeps the string longer than len, so Insert at any count up to len
		// stays in range.
		s = s + "[-]";

		// 타이핑 과정
		while (isFinished)
		{
			// A tick sound plays on every fifth character, for example at counts 5, 10 and 15.
			if (count % 5 == 0)
				EffectSoundManager.instance.PlaySound(EffectSound.guideAlram);

			if (findStartNum != 0)
			{
				if (count == findStartNum)
				{
					// This jumps over the opening colour tag and assumes the tag is eight
					// characters long.
					count = count + 8;
				}
			}

			if (findEndNum != 0)
			{
				if (count == findEndNum)
				{
					count = count + 2;
				}
			}

			tempStr = s.Insert(count, "[55]");
			textLabel.text = tempStr;

			count++;

			// Typing ends once count passes len. The last frame inserts the marker at len, after
			// the whole message.
			if (count <= len)
			{
				yield return new WaitForSeconds(typingSpeed);
			}
			else
			{
				isFinished = false;
			}
		}

		// The text stays for one second, then fades out for one second. NextProcess runs only
		// after the fade, so the next step never overlaps the closing message.
		yield return new WaitForSeconds(1f);

		ta.to = 0f;
		ta.from = 1f;
		ta.ResetToBeginning();
		ta.enabled = true;

		yield return new WaitForSeconds(1f);

		if (isNextFlag)
			GameManager.instance.NextProcess();
	}
}
