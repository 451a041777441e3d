/*
 * Shows the C profile screen, where black cover sprites hide eleven countable entries until
 * matching PlayerPrefs flags are set. Start reveals entries whose flags are already set and counts
 * them. ProfileProcess calls Setting to turn held item IDs and temp keys into flags, then starts
 * Process. Process fades out covers not yet revealed, adds them to the same count, saves the
 * percentage and crossfades the face sprites. Prev works only after Process sets isComplete; it
 * then resets for a later story state, grants hidden items, or returns to the previous scene.
 */
using UnityEngine;
using System.Collections;

public class CProfile : MonoBehaviour {
	public UISprite[] howBlack1;
	public UISprite[] howBlack2;
	public UISprite[] reasonBlack1;
	public UISprite[] factBlack1 ;
	public UISprite[] factBlack2 ;
	public UISprite[] factBlack3 ;
	public UISprite[] factBlack4 ;
	public UISprite[] factBlack5 ;
	public UISprite[] factBlack6 ;
	public UISprite[] factBlack7 ;
		
	/// <summary>
	/// Becomes true only at the end of Process, which is what unlocks Prev.
	/// </summary>
	bool isComplete ;
	/// <summary>
	/// Revealed entries out of 11; Start fills it from saved flags, and Process adds the entries it
	/// fades out.
	/// </summary>
	int count;
	public UILabel label;

	public UISprite[] face;

	public TweenAlpha Paper;
	public UISprite Paper_Behind;

	/// <summary>
	/// Progress counter for a face crossfade, rising from 0 to 1 in deltaDelay steps.
	/// </summary>
	float faceOpenValue;
	/// <summary>
	/// Per-frame alpha change for every fade here; 0.025 means about 40 frames for a full fade.
	/// </summary>
	float deltaDelay = 0.025f;

	public UISprite homeBtn;
	public HiddenItem hiddenItemControl;

	void Start () {
		isComplete = false;
		count =0;
		// Gray shows the home button is inactive until Process finishes.
		homeBtn.color = Color.gray;

		// Picks the face from the last saved percentage: 60 or more shows face 2, 30 to 59 shows
		// face 1, and lower values leave the authored alphas.
		if(PlayerPrefs.GetInt("CProfilePercent") >= 60)
		{
			face[0].alpha = 0;
			face[1].alpha = 0;
			face[2].alpha = 1;
		}else if(PlayerPrefs.GetInt("CProfilePercent") >= 30)
		{
			face[0].alpha = 0;
			face[1].alpha = 1;
		}
		
		
		// Already unlocked groups are hidden at once and counted here, so Process skips them
		// because their first cover is no longer at alpha 1.
		if(PlayerPrefs.GetInt("SetCReason") == 1)
		{
			for(int i=0;i<reasonBlack1.Length;i++)
			{
				reasonBlack1[i].alpha = 0;
			}
			count++;
		}	
		if(PlayerPrefs.GetInt("SetCHow1") == 1)
		{
			for(int i=0;i<howBlack1.Length;i++)
			{
				howBlack1[i].alpha = 0;
			}
			count++;
			
		}
		if(PlayerPrefs.GetInt("SetCHow2") == 1)
		{
			for(int i=0;i<howBlack2.Length;i++)
			{
				howBlack2[i].alpha = 0;
			}
			count++;
		}
		
		if(PlayerPrefs.GetInt("SetCFact1") == 1)
		{
			for(int i=0;i<factBlack1.Length;i++)
			{
				factBlack1[i].alpha = 0;
			}
			count++;
		}
		
		if(PlayerPrefs.GetInt("SetCFact2") == 1)
		{
			for(int i=0;i<factBlack2.Length;i++)
			{
				factBlack2[i].alpha = 0;
			}
			count++;
		}
		
		if(PlayerPrefs.GetInt("SetCFact3") == 1)
		{
			for(int i=0;i<factBlack3.Length;i++)
			{
				factBlack3[i].alpha = 0;
			}
			count++;
		}
		if(PlayerPrefs.GetInt("SetCFact4") == 1)
		{
			for(int i=0;i<factBlack4.Length;i++)
			{
				factBlack4[i].alpha = 0;
			}
			count++;
		}
		if(PlayerPrefs.GetInt("SetCFact5") == 1)
		{
			for(int i=0;i<factBlack5.Length;i++)
			{
				factBlack5[i].alpha = 0;
			}
			count++;
		}
		if(PlayerPrefs.GetInt("SetCFact6") == 1)
		{
			for(int i=0;i<factBlack6.Length;i++)
			{
				factBlack6[i].alpha = 0;
			}
			count++;
		}
		if(PlayerPrefs.GetInt("SetCFact7") == 1)
		{
			for(int i=0;i<factBlack7.Length;i++)
			{
				factBlack7[i].alpha = 0;
			}
			count++;
		}

		// SetCFact8 marks a completed profile; it shows the label and is not counted.
		if(PlayerPrefs.GetInt("SetCFact8") == 1)
		{	
			label.alpha = 1;
		}

		// Fact 9 is the paper backing, and it counts like the covered entries.
		if(PlayerPrefs.GetInt("SetCFact9") == 1)
		{
			Paper_Behind.alpha = 1;
			count++;
		}

		// Eleven countable entries: the reason, two how groups, facts 1 to 7 and fact 9. For
		// example, count 6 gives 600/11, about 54.5, truncated to 54, and count 11 gives 100.
		int percent = (int)( count/(float)11 *100);
		PlayerPrefs.SetInt("CProfilePercent",percent);
	}

	public void ShowPaper()
	{
		// Ignores the call unless the paper is fully hidden, so a running fade is not restarted.
		if(Paper.alpha>0)
			return;
		
		Paper.from =0;
		Paper.to =1;
		// ResetToBeginning puts the tween back at its from value before it is re-enabled.
		Paper.ResetToBeginning();
		Paper.enabled =true;
	}
	
	public void HidePaper()
	{
		// Fades out only from full opacity.
		if(Paper.alpha <1)
			return;
		
		Paper.from = 1;
		Paper.to =0;
		Paper.ResetToBeginning();
		Paper.enabled =true;
	}

	public void ProfileProcess()
	{
        // Order matters: Setting writes the flags that Process then reads.
        GameManager.instance._achievementManager.ClearAchievement("ACHIEVEMENT_ID_C_PROFILE_OPENED");
        Setting();
		StartCoroutine(Process());
	}


	public void Prev()
	{
		if(!isComplete)
			return;

            // When hidden items A to D are all held, the saved item list is replaced with "0", the
            // inventory is cleared and reloaded, and the story jumps to Chapter1Control state
            // 2402.
            if (PlayerPrefs.GetInt("GetHiddenItemA") == 1 &&
                PlayerPrefs.GetInt("GetHiddenItemB") == 1 &&
                PlayerPrefs.GetInt("GetHiddenItemC") == 1 &&
                PlayerPrefs.GetInt("GetHiddenItemD") == 1)
            {
                PlayerPrefs.DeleteKey("Item");
                PlayerPrefs.SetString("Item", "0");
                GameManager.instance._inventoryManager.Clear();
                GameManager.instance._inventoryManager.Load();

                UIManager.instance.HideProfilePanel();

                Chapter1Control.instance.state = 2402;
                GameManager.instance.NextProcess();
                gameObject.SetActive(false);
            }
            else
            {
                // Reports completion of the C route, then resets data through GlobalMethod before
                // choosing where to go.
                GAv3Control.instance.ThrowData("C Route. Profile Complete");
                GlobalMethod.instance.DataInit();
                if (PlayerPrefs.GetString("Language") == "Japanese")
                {
                    GlobalMethod.instance.MovePrevScene();
                }
                else if (PlayerPrefs.GetInt("AProfilePercent") > 99 &&
                PlayerPrefs.GetInt("BProfilePercent") > 99 &&
                PlayerPrefs.GetInt("CProfilePercent") > 99 &&
                PlayerPrefs.GetInt("GetHiddenItemE") == 0)
                {
                    PlayerPrefs.SetInt("GetHiddenItemE", 1);
                    if (PlayerPrefs.GetInt("GetHiddenItemC") == 0)
                        PlayerPrefs.SetInt("GetHiddenItemC", 1);
                    hiddenItemControl.ShowItemPanel();
                    gameObject.SetActive(false);
                }
                else if (PlayerPrefs.GetInt("GetHiddenItemC") == 0 &&
                PlayerPrefs.GetInt("CProfilePercent") > 99)
                {
                    if (PlayerPrefs.GetInt("AProfilePercent") > 99 &&
                PlayerPrefs.GetInt("BProfilePercent") > 99 &&
                PlayerPrefs.GetInt("CProfilePercent") > 99 &&
                PlayerPrefs.GetInt("GetHiddenItemE") == 0)
                    {
                        PlayerPrefs.SetInt("GetHiddenItemE", 1);
                    }
                    PlayerPrefs.SetInt("GetHiddenItemC", 1);
                    hiddenItemControl.ShowItemPanel();
                    gameObject.SetActive(false);
                }
                else
                {
                    GlobalMethod.instance.MovePrevScene();
                }
            }
	}

	IEnumerator Process()
	{		
		// One frame passes so Start's instant reveals are in place before the checks read cover
		// alphas.
		yield return new WaitForEndOfFrame();
		// Covers in a group fade one at a time, each down to alpha 0 or below, and count rises
		// only after the whole group is gone.
		if(PlayerPrefs.GetInt("SetCHow1") == 1&& howBlack1[0].alpha ==1 )
		{
			
			for(int i=0;i<howBlack1.Length;i++)
			{
				while(howBlack1[i].alpha >0)
				{				
					yield return new WaitForEndOfFrame();
					howBlack1[i].alpha -= deltaDelay; 
				}
			}
			count ++;
		}	
		
		if(PlayerPrefs.GetInt("SetCHow2") == 1&& howBlack2[0].alpha ==1 )
		{
			for(int i=0;i<howBlack2.Length;i++)
			{
				while(howBlack2[i].alpha >0)
				{				
					yield return new WaitForEndOfFrame();
					howBlack2[i].alpha -= deltaDelay; 
				}
			}
			count ++;
		}	
		
		if(PlayerPrefs.GetInt("SetCReason") == 1&& reasonBlack1[0].alpha ==1 )
		{
			
			for(int i=0;i<reasonBlack1.Length;i++)
			{

				while(reasonBlack1[i].alpha >0)
				{				
					yield return new WaitForEndOfFrame();
					reasonBlack1[i].alpha -= deltaDelay; 
				}
			}
			count ++;
		}
		
		if(PlayerPrefs.GetInt("SetCFact1") == 1 && factBlack1[0].alpha ==1 )
		{
			for(int i=0;i<factBlack1.Length;i++)
			{

				while(factBlack1[i].alpha >0)
				{				
					yield return new WaitForEndOfFrame();
					factBlack1[i].alpha -= deltaDelay; 
				}
			}
			count ++;
		}
		
		if(PlayerPrefs.GetInt("SetCFact2") == 1 && factBlack2[0].alpha ==1 )
		{
			for(int i=0;i<factBlack2.Length;i++)
			{

				while(factBlack2[i].alpha >0)
				{				
					yield return new WaitForEndOfFrame();
					factBlack2[i].alpha -= deltaDelay; 
				}
			}
			count ++;
		}
		
		if(PlayerPrefs.GetInt("SetCFact3") == 1 && factBlack3[0].alpha ==1 )
		{

			for(int i=0;i<factBlack3.Length;i++)
			{

				while(factBlack3[i].alpha >0)
				{				
					yield return new WaitForEndOfFrame();
					factBlack3[i].alpha -= deltaDelay; 
				}
			}
			count ++;
		}
		
		if(PlayerPrefs.GetInt("SetCFact4") == 1 && factBlack4[0].alpha ==1 )
		{

			for(int i=0;i<factBlack4.Length;i++)
			{

				while(factBlack4[i].alpha >0)
				{				
					yield return new WaitForEndOfFrame();
					factBlack4[i].alpha -= deltaDelay; 
				}
			}
			count ++;
		}
		
		if(PlayerPrefs.GetInt("SetCFact5") == 1 && factBlack5[0].alpha ==1 )
		{
			for(int i=0;i<factBlack5.Length;i++)
			{

				while(factBlack5[i].alpha >0)
				{				
					yield return new WaitForEndOfFrame();
					factBlack5[i].alpha -= deltaDelay; 
				}
			}
			count ++;
		}
		
		if(PlayerPrefs.GetInt("SetCFact6") == 1 && factBlack6[0].alpha ==1 )
		{

			for(int i=0;i<factBlack6.Length;i++)
			{

				while(factBlack6[i].alpha >0)
				{				
					yield return new WaitForEndOfFrame();
					factBlack6[i].alpha -= deltaDelay; 
				}
			}
			count ++;
		}
		
		if(PlayerPrefs.GetInt("SetCFact7") == 1 && factBlack7[0].alpha ==1 )
		{			
			for(int i=0;i<factBlack7.Length;i++)
			{

				while(factBlack7[i].alpha >0)
				{				
					yield return new WaitForEndOfFrame();
					factBlack7[i].alpha -= deltaDelay; 
				}
			}
			count ++;
		}

		// The paper backing fades in, and here count rises before the fade, unlike the cover
		// groups.
		if(PlayerPrefs.GetInt("SetCFact9") == 1 && Paper_Behind.alpha==0)
		{
			count++;
			while(Paper_Behind.alpha <1)
			{	
				yield return new WaitForEndOfFrame();
				Paper_Behind.alpha += deltaDelay; 
			}
		}		

		yield return new WaitForSeconds(1f);
		
		// Recomputes the percentage with the entries from this run included; this value replaces
		// the one Start saved.
		int _percentage = (int)((float)count/11*100);
		
		PlayerPrefs.SetInt("CProfilePercent", _percentage);

		// Increments a per-profile run counter, creating it at 1 on the first run.
		if(!PlayerPrefs.HasKey("CClearCount"))
		{
			PlayerPrefs.SetInt("CClearCount", 1);
		}else
		{
			PlayerPrefs.SetInt("CClearCount", PlayerPrefs.GetInt("CClearCount")+1 );
		}

		// Only one crossfade runs: 30 to 59 moves from face 0 to face 1, while 60 or more fades
		// faces 0 and 1 out and face 2 in.
		faceOpenValue = 0;
		if(_percentage >= 30 && _percentage < 60)
		{
			while(faceOpenValue < 1f)
			{
				yield return new WaitForEndOfFrame();
				face[0].alpha -= deltaDelay;
				face[1].alpha += deltaDelay;
				faceOpenValue += deltaDelay;
			}
		}
		
		faceOpenValue = 0;
		if(_percentage >= 60 )
		{
			while(faceOpenValue < 1f)
			{
				yield return new WaitForEndOfFrame();
				face[0].alpha -= deltaDelay;
				face[1].alpha -= deltaDelay;
				face[2].alpha += deltaDelay;
				faceOpenValue += deltaDelay;
			}
		}

		// Only a full count saves SetCFact8, so the next Start shows the label immediately; here
		// it fades in.
		if(count == 11)
		{
			PlayerPrefs.SetInt("SetCFact8",1);
            GameManager.instance._achievementManager.ClearAchievement("ACHIEVEMENT_ID_C_PROFILE_COMPLETE");
            while(label.alpha <1)
			{	
				yield return new WaitForEndOfFrame();
				label.alpha += deltaDelay; 
			}
		}

        // Checked after this profile's new percentage has been saved, so this run can complete the
        // set.
        if (PlayerPrefs.GetInt("AProfilePercent") >= 99 &&
            PlayerPrefs.GetInt("BProfilePercent") >= 99 &&
            PlayerPrefs.GetInt("CProfilePercent") >= 99)
        {
            GameManager.instance._achievementManager.ClearAchievement("ACHIEVEMENT_ID_ALL_PROFILES_COMPLETE");
        }

        // The home button turns white as Prev becomes usable.
        isComplete = true;
		homeBtn.color = Color.white;
		
	}


	/// <summary>
	/// Maps held item IDs to entry flags; item 1302 unlocks both the second how group and fact 2.
	/// Flags are never reset here.
	/// </summary>
	public void Setting()
	{
		for(int i=0;i < GameManager.instance._inventoryManager.Inventory.Length;i++)
		{
			if(GameManager.instance._inventoryManager.Inventory[i] == 1003)
			{
				PlayerPrefs.SetInt("SetCReason",1);
			}else if(GameManager.instance._inventoryManager.Inventory[i] == 1006)
			{
				PlayerPrefs.SetInt("SetCHow1",1);
			}else if(GameManager.instance._inventoryManager.Inventory[i] == 1302)
			{
				PlayerPrefs.SetInt("SetCHow2",1);
				PlayerPrefs.SetInt("SetCFact2",1);
			}else if(GameManager.instance._inventoryManager.Inventory[i] == 1000)
			{
				PlayerPrefs.SetInt("SetCFact1",1);
			}else if(GameManager.instance._inventoryManager.Inventory[i] == 1303)
			{
				PlayerPrefs.SetInt("SetCFact3",1);
			}else if(GameManager.instance._inventoryManager.Inventory[i] == 1501)
			{
				PlayerPrefs.SetInt("SetCFact4",1);
			}
		} 

		// Temp keys set elsewhere become fact flags 5 to 7.
		if(PlayerPrefs.GetInt("SetCFactTemp5") == 1)
		{
			PlayerPrefs.SetInt("SetCFact5",1);		
		}
		if(PlayerPrefs.GetInt("SetCFactTemp6") == 1)
		{
			PlayerPrefs.SetInt("SetCFact6",1);		
		}
		if(PlayerPrefs.GetInt("SetCFactTemp7") == 1)
		{
			PlayerPrefs.SetInt("SetCFact7",1);		
		}

	}


}
