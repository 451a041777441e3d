/*
 * Runs a four-step choice minigame. Once the info panel closes, GameStart arms a 60-second
 * countdown that Update runs down. At each step the player picks a button and confirms it by
 * picking it again or by talking. Decide compares the pick with answer[level]: four right answers
 * run ClearProcess, while a wrong pick or the timer reaching zero sets a failure state on
 * Chapter1Control and calls GameManager.NextProcess.
 */
using UnityEngine;
using System.Collections;

public class MiniGameReceive : MonoBehaviour {
	int SelectNum;
	int level;
	int[] answer;
	public UILabel TimerLabel;
	public UILabel NoticeLabel;
	bool isReady = false;
	bool isGameOver = false;
	public MiniGameReceiveBtn[] btns;
	float time;
	public UISprite popup;

	public GameObject information;

	public void GameStart()
	{
		SelectNum = -1;
		// These are the correct buttons per step: 0, then 3, 1 and 4. Because of the last one,
		// btns needs at least five entries.
		answer = new int[4];
		answer[0] = 0;
		answer[1] = 3;
		answer[2] = 1;
		answer[3] = 4;
		time = 60f;
		Init();
		isReady = true;
	}

	void Start () {
		ShowInformation();
	}

	public void ShowInformation()
	{
		information.SetActive(true);
	}

	public void HideInformation()
	{
		information.SetActive(false);
		GameStart ();
	}

	// Update is called once per frame
	void Update () {
		if(isReady)
		{
			time -= Time.deltaTime;
			TimerLabel.text = time.ToString();
			if(time <= 0)
			{
				isGameOver = true;
				isReady = false;
				time = 0f;
				TimerLabel.text = "0";
				Chapter1Control.instance.state = 2259;
				GameManager.instance.NextProcess();
			}
		}
	}

	void Init()
	{
		// The notice key follows level, from MiniGameReceiveNotice1 to MiniGameReceiveNotice4; key
		// 5 is the prompt that TalkJ prepends when nothing is selected.
		NoticeLabel.text = Localization.Get("MiniGameReceiveNotice"+(level+1));
		for(int i = 0; i < btns.Length; i++)
		{
			btns[i].Clear();
		}
	}

	public void SelectBtn(int i)
	{
		if(isGameOver)
			return;
		if(i == SelectNum)
		{
			Decide();
		}else
		{
			for(int j = 0 ; j < btns.Length; j++)
			{
				btns[j].Clear();
			}
			SelectNum = i;
			btns[SelectNum].Select();
		}
	}

	public void TalkJ()
	{
		if(isGameOver)
			return;
		if(SelectNum == -1)
		{
			NoticeLabel.text = Localization.Get("MiniGameReceiveNotice5")+" "+Localization.Get("MiniGameReceiveNotice"+(level+1));
		}else
		{
			Decide();
		}
	}

	IEnumerator ClearProcess()
	{
		PlayerPrefs.SetInt("AfterJDialog",4);
		PlayerPrefs.SetInt("NeedCarburetor", 1);
		yield return new WaitForSeconds(0.5f);
		EffectSoundManager.instance.PlaySound(EffectSound.MiniGameClear);
		yield return new WaitForSeconds(1f);
		gameObject.GetComponent<UIPanel>().alpha = 0;
		Chapter1Control.instance.NextProcess();
	}

	void Decide()
	{
		if(answer[level] == SelectNum)
		{
			// A correct button is hidden and the selection returns to -1, so the next step starts
			// with nothing chosen.
			btns[SelectNum].GetComponent<UISprite>().alpha = 0;
			level++;
			SelectNum = -1;

			if(level >= 4)
			{
				isReady = false;
				isGameOver = true;
				StartCoroutine(ClearProcess());
			}else
			{
				Init();
			}
		}else
		{
			isReady = false;
			isGameOver = true;
			Chapter1Control.instance.state = 2269;
			GameManager.instance.NextProcess();
		}
	}

	public void ShowPopup()
	{
		popup.alpha = 1;
	}

	public void HidePopup()
	{
		popup.alpha = 0;
	}

	public bool ReturnGameOverFlag()
	{
		return isGameOver;
	}
}
