using UnityEngine;
using System.Collections;

public class TypingEffectModule : MonoBehaviour {
	private string s;
	private string tempStr;
	private string temp;
	private int count;
	private int len;
	private bool isFinished;
	private bool isTitleFinished;

	private float typingSpeed = 0.05f;

	public PopupControl control;

	public UILabel nameLabel;
	public UILabel contextLabel;
	private UILabel label;

	/// <summary>
	/// Types the name label first; when it finishes, Typing starts the context text, and after that
	/// the close button appears.
	/// </summary>
	public void StartTitleTyping() {
		isFinished = true;
		isTitleFinished = false;
		if (this.gameObject.name == "0000") {
			s = Localization.Get ("system_62");
		} else {
			s = Localization.Get ("Popup_4604_4_name");
		}
		len = s.Length;
		label = nameLabel;
		StartCoroutine (Typing ());
	}

	void StartContextTyping() {
		isFinished = true;
		if (this.gameObject.name == "0000") {
			s = Localization.Get ("system_63");
		} else {
			s = Localization.Get ("Popup_4604_4");
		}
		len = s.Length;
		label = contextLabel;
		StartCoroutine (Typing ());
	}

	protected IEnumerator Typing() {
		// 특수 문자 개수 검사
		int specialLen = 0;
		int index = 0;
		// Counts each "[-]" closing tag, so the typed length can jump over markup.
		for (int i = 0; i <= s.Length - 3; i++) {
			if (s.Substring(i, 3) == "[-]") {
				specialLen++;
			}
		}
		// 시작 문자열 위치
		int[] findStartNum;
		// 끝 문자열 위치
		int[] findEndNum;
		if (specialLen == 0) {
			findStartNum = new int[1];
			findEndNum = new int[1];
			findStartNum [0] = 0;
			findEndNum [0] = 0;
		} else {
			findStartNum = new int[specialLen];
			findEndNum = new int[specialLen];
			for (int i = 0; i <= s.Length - 3; i++) {
				if (s.Substring(i, 3) == "[-]") {
					// Marks the position just after the tag's opening bracket, where typing skips
					// forward 3 characters; likewise its opening tag, the last "[" before it, 8.
					findEndNum[index] = i+1;
					findStartNum[index] = s.Substring (0, i).LastIndexOf ('[') + 1;
					index++;
				}
			}
		}

		int startIndex = 0;
		int endIndex = 0;
		count = 0;
		tempStr += "[-]";
		isFinished = true;
		while (isFinished) {
			if (findStartNum[startIndex] != 0 && count == findStartNum[startIndex]) {
				startIndex++;
				if (startIndex == specialLen) {
					startIndex--;
				}
				// Skipping 8 characters here and 3 at a closing tag keeps Substring from cutting
				// through colour markup.
				count += 8;
			}
			if (findEndNum[endIndex] != 0 && count == findEndNum[endIndex]) {
				endIndex++;
				if (endIndex == specialLen) {
					endIndex--;
				}
				count += 3;
			}
			// A skip over a closing tag at the very end passes s.Length, which Substring cannot take.
			label.text = s.Substring (0, System.Math.Min (count, len));
			count++;
			if (count <= len) {
				yield return new WaitForSeconds (typingSpeed);
			} else {
				isFinished = false;
				// Writes the whole string last so the label ends complete whatever skipping
				// happened.
				label.text = s;
				if (!isTitleFinished) {
					isTitleFinished = true;
					StartContextTyping ();
					// The context text runs in its own coroutine; this one ends here.
					yield break;
				} else {
					control.CloseBtn.SetActive (true);
					if (this.gameObject.name == "0000") {
						this.gameObject.GetComponent<PopupControl> ().Left.color = Color.white;
						this.gameObject.GetComponent<PopupControl> ().Left.GetComponent<BoxCollider> ().enabled = true;
					}
				}
			}
		}
	}
}
