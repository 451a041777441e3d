/*
 * Runs a four-step sentence-choice minigame. At each step Init fills four example labels from keys
 * built from level, and BtnClicked records the pick, shows it in masterLabel and advances. After
 * the fourth pick the answers are scored against 1, 3, 4, 2. A full score shows the clear message,
 * upgrades an item and sets a PlayerPrefs flag; anything less shows a failure message and resets
 * through GameInit. In both cases the panel is hidden by setting its alpha to 0.
 */
using UnityEngine;
using System.Collections;

public class MiniGameSentance : MonoBehaviour {
	public UILabel[] exampleLabel;
	public UILabel[] masterLabel;
	public UISprite[] Pen;
	int[] Answer;
	public GameObject[] Frame;
	public UISprite[] Label;
	int level = 0;
	string str;

	int answerValue = 0;
	// Use this for initialization
	void Start () {
		GameInit ();
	}

	public void GameInit()
	{
		Answer = new int[4];
		answerValue = 0;
		level = 0;
		Init ();
		
		// The loop runs over Pen.Length but also indexes Label, masterLabel and Frame, so those
		// arrays need at least as many entries as Pen.
		for(int i = 0; i < Pen.Length; i++)
		{
			if(level == i)
			{
				Pen[i].alpha = 1;
			}else
			{
				Pen[i].alpha = 0;
			}
			Label[i].alpha = 1;
			masterLabel[i].text = string.Empty;
			Frame[i].SetActive(false);
		}
	}

	IEnumerator ClearProcess()
	{
		GameManager.instance._systemMessageManager.Init("4609a", false, null);
		if(GameManager.instance._inventoryManager.FindItem(1010))
		{
			GameManager.instance._inventoryManager.ChangeItem(1010, 1011);
		}else if(GameManager.instance._inventoryManager.FindItem(1011))
		{
			GameManager.instance._inventoryManager.ChangeItem(1011, 1012);
		}
		PlayerPrefs.SetInt("ClearMiniGameSentence", 1);
		GameManager.instance._informationManager.UnactiveInformation("4608");
		yield return new WaitForSeconds(0.5f);
		EffectSoundManager.instance.PlaySound(EffectSound.MiniGameClear);
		yield return new WaitForSeconds(1f);
		gameObject.GetComponent<UIPanel>().alpha = 0;
	}

	void Init()
	{
		for(int i = 0; i < Pen.Length; i++)
		{
			if(level == i)
			{
				Pen[i].alpha = 1;
			}else
			{
				Pen[i].alpha = 0;
			}
		}

		// Keys take the form MiniGameSentance{step}Label{n}. For example, level 1 gives
		// MiniGameSentance2Label1 through MiniGameSentance2Label4.
		str = "MiniGameSentance"+(level+1)+"Label"+(1);
		exampleLabel[0].text = "1. "+Localization.Get (str);
		str = "MiniGameSentance"+(level+1)+"Label"+(2);
		exampleLabel[1].text = "2. "+Localization.Get (str);
		str = "MiniGameSentance"+(level+1)+"Label"+(3);
		exampleLabel[2].text = "3. "+Localization.Get (str);
		str = "MiniGameSentance"+(level+1)+"Label"+(4);
		exampleLabel[3].text = "4. "+Localization.Get (str);
	}

	public void BtnClicked(int i)
	{
		Answer [level] = i;
		Label [level].alpha = 0;
		// The clicked number is used directly as the Label suffix, so button numbers must be 1 to
		// 4 to match the example keys.
		masterLabel[level].text = Localization.Get ("MiniGameSentance"+(level+1)+"Label"+i);
		Frame [level].SetActive (true);
		level++;
		
		if (level >= 4) {
			// Matches are counted in answerValue. For example, the picks 1, 3, 2, 4 score 2 and
			// fail.
			for(int j=0; j< Answer.Length; j++)
			{
				if(j==0)
				{
					if(Answer[j]==1)
					{
						answerValue++;
					}
				}else if(j==1)
				{
					if(Answer[j]==3)
					{
						answerValue++;
					}
				}else if(j==2)
				{
					if(Answer[j]==4)
					{
						answerValue++;
					}
				}else if(j==3)
				{
					if(Answer[j]==2)
					{
						answerValue++;
					}
				}
			}
			if(answerValue>=4)
			{
				GetComponent<UIPanel>().alpha = 0;
				GameManager.instance._systemMessageManager.Init("4609a", false, null);
				if(GameManager.instance._inventoryManager.FindItem(1010))
				{
					GameManager.instance._inventoryManager.ChangeItem(1010, 1011);
				}else if(GameManager.instance._inventoryManager.FindItem(1011))
				{
					GameManager.instance._inventoryManager.ChangeItem(1011, 1012);
				}
				PlayerPrefs.SetInt("ClearMiniGameSentence", 1);
				GameManager.instance._informationManager.UnactiveInformation("4608");
			}else
			{
				GetComponent<UIPanel>().alpha = 0;
				GameManager.instance._systemMessageManager.Init("4608a", false, null);
				// GameInit zeroes answerValue and level, so a retry is scored from scratch.
				GameInit();
			}
		} else {
			Init();
		}
	}
}
