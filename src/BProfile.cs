/*
 * Shows the B profile screen, where black cover sprites hide entries until matching PlayerPrefs
 * flags are set. Start reveals entries whose flags are already set and counts them. ProfileProcess
 * runs Setting, which turns held inventory item IDs and temp keys into flags, and then starts the
 * Process coroutine. Process fades out newly unlocked covers, adds them to the same count, saves
 * the percentage and crossfades the face sprites. Process ends by setting isComplete, which Prev
 * requires before it grants hidden items or leaves the scene.
 */
using UnityEngine;
using System.Collections;

public class BProfile : MonoBehaviour {

	public UISprite[] howBlack1;
	public UISprite[] howBlack2;
	public UISprite[] reasonBlack;
	public UISprite[] factBlack1;
	public UISprite[] factBlack2;	
	public UISprite[] factBlack3;
	public UISprite[] factBlack4;
	public UISprite[] factBlack5;
	public UISprite[] factBlack6 ;

	public UILabel label;

	/// <summary>
	/// Alpha step applied once per frame in every fade, so a full 0-to-1 fade takes about 40
	/// frames.
	/// </summary>
	float deltaDelay = 0.025f;
	/// <summary>
	/// Set only at the end of Process; Prev does nothing until then.
	/// </summary>
	bool isComplete ;
	/// <summary>
	/// Number of revealed entries, out of 10. Start sets the baseline from saved flags, and Process
	/// adds only the entries it newly fades out.
	/// </summary>
	int count;
	public UISprite[] face;

	public TweenAlpha Paper;
	public UISprite Paper_Behind;

	/// <summary>
	/// Progress of a face crossfade, tracked separately because the face alphas start from
	/// different values.
	/// </summary>
	float faceOpenValue;

	public UISprite homeBtn;

	public HiddenItem hiddenItemControl;

	void Start () {

		count  = 0;
		isComplete = false;
		// Gray marks the home button as unusable until Process turns it white along with
		// isComplete.
		homeBtn.color = Color.gray;

		// Uses the percentage saved on an earlier visit; below 30 the face sprites keep their
		// authored alphas.
		if(PlayerPrefs.GetInt("BProfilePercent") >= 60)
		{
			face[0].alpha = 0;
			face[1].alpha = 0;
			face[2].alpha = 1;
		}else if(PlayerPrefs.GetInt("BProfilePercent") >= 30)
		{
			face[0].alpha = 0;
			face[1].alpha = 1;
		}



		// Each set flag hides its covers at once and adds one to count. Process checks for a first
		// cover still at alpha 1, so it skips these groups.
		if(PlayerPrefs.GetInt("SetBReason") == 1)
		{
			for(int i=0;i<reasonBlack.Length;i++)
			{
				reasonBlack[i].alpha = 0;
			}
			count++;
		}	
		if(PlayerPrefs.GetInt("SetBHow1") == 1)
		{
			count++;
			for(int i=0;i<howBlack1.Length;i++)
			{
				howBlack1[i].alpha = 0;
			}
		}
		if(PlayerPrefs.GetInt("SetBHow2") == 1)
		{
			count++;
			for(int i=0;i<howBlack2.Length;i++)
			{
				howBlack2[i].alpha = 0;
			}
		}

		if(PlayerPrefs.GetInt("SetBFact1") == 1)
		{
			count++;
			for(int i=0;i<factBlack1.Length;i++)
			{
				factBlack1[i].alpha = 0;
			}
		}

		if(PlayerPrefs.GetInt("SetBFact2") == 1)
		{
			count++;
			for(int i=0;i<factBlack2.Length;i++)
			{
				factBlack2[i].alpha = 0;
			}
		}

		if(PlayerPrefs.GetInt("SetBFact3") == 1)
		{
			count++;
			for(int i=0;i<factBlack3.Length;i++)
			{
				factBlack3[i].alpha = 0;
			}
		}
		if(PlayerPrefs.GetInt("SetBFact4") == 1)
		{
			count++;
			for(int i=0;i<factBlack4.Length;i++)
			{
				factBlack4[i].alpha = 0;
			}
		}
		if(PlayerPrefs.GetInt("SetBFact5") == 1)
		{
			count++;
			for(int i=0;i<factBlack5.Length;i++)
			{
				factBlack5[i].alpha = 0;
			}
		}
		if(PlayerPrefs.GetInt("SetBFact6") == 1)
		{
			count++;
			for(int i=0;i<factBlack6.Length;i++)
			{
				factBlack6[i].alpha = 0;
			}
		}

		// SetBFact7 is written by Process on a full profile; it shows the label and paper backing
		// but adds nothing to count.
		if(PlayerPrefs.GetInt("SetBFact7") == 1)
		{	
			label.alpha = 1;
			Paper_Behind.alpha = 1;
		}		


		if(PlayerPrefs.GetInt("SetBFact8") == 1)
		{
			Paper_Behind.alpha = 1;
			count++;
		}

		// Ten countable entries: the reason, both how groups, facts 1 to 6 and fact 8. For
		// example, count 5 gives 0.5 * 100 = 50.
		int percent = (int)( count/(float)10 *100);
		PlayerPrefs.SetInt("BProfilePercent",percent);
	}

	public void ShowPaper()
	{
		// Starts the fade-in only from fully hidden, so repeated calls during a running tween are
		// ignored.
		if(Paper.alpha>0)
			return;
		
		Paper.from =0;
		Paper.to =1;
		// Resetting before enabling makes the tween start again from the new from value instead of
		// where a previous run stopped.
		Paper.ResetToBeginning();
		Paper.enabled =true;
	}
	
	public void HidePaper()
	{
		// Fades out only from fully shown, mirroring ShowPaper.
		if(Paper.alpha <1)
			return;

		Paper.from = 1;
		Paper.to =0;
		Paper.ResetToBeginning();
		Paper.enabled =true;
	}

	public void ProfileProcess()
	{
        // Setting must run before Process because Process reads the flags that Setting writes.
        GameManager.instance._achievementManager.ClearAchievement("ACHIEVEMENT_ID_B_PROFILE_OPENED");
		Setting();
		StartCoroutine(Process());
	}

	public void Prev()
	{
		if(!isComplete)
			return;

            // With hidden items A to D all held, the saved item list is reset to "0" and reloaded,
            // the profile panel hides, and Chapter1Control jumps to state 2402 before NextProcess.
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
                GAv3Control.instance.ThrowData("B Route. Profile Complete");                
                GlobalMethod.instance.DataInit();
                // Japanese language returns to the previous scene here, skipping the hidden item
                // grants below.
                if (PlayerPrefs.GetString("Language") == "Japanese")
                {
                    GlobalMethod.instance.MovePrevScene();
                }
                else if (PlayerPrefs.GetInt("AProfilePercent") > 99 &&
                PlayerPrefs.GetInt("BProfilePercent") > 99 &&
                PlayerPrefs.GetInt("CProfilePercent") > 99 &&
                PlayerPrefs.GetInt("GetHiddenItemE") == 0)
                {
                    // Granting E also grants B if it is missing, and the item panel takes over
                    // from this profile.
                    PlayerPrefs.SetInt("GetHiddenItemE", 1);
                    if (PlayerPrefs.GetInt("GetHiddenItemB") == 0)
                        PlayerPrefs.SetInt("GetHiddenItemB", 1);
                    hiddenItemControl.ShowItemPanel();
                    gameObject.SetActive(false);
                }
                else if (PlayerPrefs.GetInt("GetHiddenItemB") == 0 &&
                PlayerPrefs.GetInt("BProfilePercent") > 99)
                {
                    if (PlayerPrefs.GetInt("AProfilePercent") > 99 &&
                PlayerPrefs.GetInt("BProfilePercent") > 99 &&
                PlayerPrefs.GetInt("CProfilePercent") > 99 &&
                PlayerPrefs.GetInt("GetHiddenItemE") == 0)
                    {
                        PlayerPrefs.SetInt("GetHiddenItemE", 1);
                    }
                    PlayerPrefs.SetInt("GetHiddenItemB", 1);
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
		// Waits one frame so the values set in Start and Setting are in place before the fades
		// begin.
		yield return new WaitForEndOfFrame();

		// An entry is animated only if its flag is set and its first cover is still fully opaque,
		// meaning Start did not already reveal and count it. Covers within a group fade one after
		// another.
		if(PlayerPrefs.GetInt("SetBHow1") == 1&& howBlack1[0].alpha ==1 )
		{

			count++;
			for(int i=0;i<howBlack1.Length;i++)
			{
				while(howBlack1[i].alpha >0)
				{				
					yield return new WaitForEndOfFrame();
					howBlack1[i].alpha -= deltaDelay; 
				}
			}
		}
		if(PlayerPrefs.GetInt("SetBHow2") == 1 && howBlack2[0].alpha == 1)
		{
			count ++;
			for(int i=0;i<howBlack2.Length;i++)
			{
				while(howBlack2[i].alpha >0)
				{				
					yield return new WaitForEndOfFrame();
					howBlack2[i].alpha -= deltaDelay; 
				}
			}
		}
		if(PlayerPrefs.GetInt("SetBReason") == 1 && reasonBlack[0].alpha ==1 )
		{
			
			count ++;
			for(int i=0;i<reasonBlack.Length;i++)
			{

				while(reasonBlack[i].alpha >0)
				{				
					yield return new WaitForEndOfFrame();
					reasonBlack[i].alpha -= deltaDelay; 
				}
			}
		}

		if(PlayerPrefs.GetInt("SetBFact1") == 1 && factBlack1[0].alpha ==1 )
		{
			
			count ++;
			for(int i=0;i<factBlack1.Length;i++)
			{


				while(factBlack1[i].alpha >0)
				{				
					yield return new WaitForEndOfFrame();
					factBlack1[i].alpha -= deltaDelay; 
				}
			}
		}

		if(PlayerPrefs.GetInt("SetBFact2") == 1 && factBlack2[0].alpha ==1 )
		{
			
			count ++;
			for(int i=0;i<factBlack2.Length;i++)
			{

				while(factBlack2[i].alpha >0)
				{				
					yield return new WaitForEndOfFrame();
					factBlack2[i].alpha -= deltaDelay; 
				}
			}
		}

		if(PlayerPrefs.GetInt("SetBFact3") == 1 && factBlack3[0].alpha ==1 )
		{
			count ++;
			for(int i=0;i<factBlack3.Length;i++)
			{

				while(factBlack3[i].alpha >0)
				{				
					yield return new WaitForEndOfFrame();
					factBlack3[i].alpha -= deltaDelay; 
				}
			}
		}

		if(PlayerPrefs.GetInt("SetBFact4") == 1 && factBlack4[0].alpha ==1 )
		{
			count ++;
			for(int i=0;i<factBlack4.Length;i++)
			{

				while(factBlack4[i].alpha >0)
				{				
					yield return new WaitForEndOfFrame();
					factBlack4[i].alpha -= deltaDelay; 
				}
			}
		}

		if(PlayerPrefs.GetInt("SetBFact5") == 1 && factBlack5[0].alpha ==1 )
		{
			count ++;
			for(int i=0;i<factBlack5.Length;i++)
			{

				while(factBlack5[i].alpha >0)
				{				
					yield return new WaitForEndOfFrame();
					factBlack5[i].alpha -= deltaDelay; 
				}
			}
		}

		if(PlayerPrefs.GetInt("SetBFact6") == 1 && factBlack6[0].alpha ==1 )
		{
			count ++;
			for(int i=0;i<factBlack6.Length;i++)
			{

				while(factBlack6[i].alpha >0)
				{				
					yield return new WaitForEndOfFrame();
					factBlack6[i].alpha -= deltaDelay; 
				}
			}
		}

		// Fact 8 fades the paper backing in instead of fading a cover out.
		if(PlayerPrefs.GetInt("SetBFact8") == 1 && Paper_Behind.alpha==0)
		{
			count ++;
			while(Paper_Behind.alpha <1)
			{	
				yield return new WaitForEndOfFrame();
				Paper_Behind.alpha += deltaDelay; 
			}
		}


		// Pauses one second between the reveals and the score update.
		yield return new WaitForSeconds(1f);

		// Same formula as Start, now including the entries revealed by this run; it replaces the
		// value Start saved.
		int _percentage = (int)((float)count/10*100);
		PlayerPrefs.SetInt("BProfilePercent", _percentage);

		// Counts how many times Process has finished for this profile, starting at 1 if the key is
		// absent.
		if(!PlayerPrefs.HasKey("BClearCount"))
		{
			PlayerPrefs.SetInt("BClearCount", 1);
		}else
		{
			PlayerPrefs.SetInt("BClearCount", PlayerPrefs.GetInt("BClearCount")+1 );
		}

		// A result from 30 to 59 crossfades from face 0 to face 1 over about 40 frames.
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

		// At 60 or more, faces 0 and 1 fade out while face 2 fades in; only one of the two
		// crossfades can run.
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



		// A full profile stores SetBFact7 so the next Start shows the label and paper at once;
		// here the label fades in.
		if(count == 10)
		{
			PlayerPrefs.SetInt("SetBFact7",1);
            GameManager.instance._achievementManager.ClearAchievement("ACHIEVEMENT_ID_B_PROFILE_COMPLETE");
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

        // From here on, Prev can run.
        isComplete = true;
		homeBtn.color = Color.white;
		


	}

	/// <summary>
	/// Flags are only ever set to 1 here, never cleared, so an unlocked entry stays unlocked even
	/// if the item later leaves the inventory.
	/// </summary>
	public void Setting()
	{
		for(int i=0;i < GameManager.instance._inventoryManager.Inventory.Length;i++)
		{
			if(GameManager.instance._inventoryManager.Inventory[i] == 1002)
			{
				PlayerPrefs.SetInt("SetBReason",1);
			}else if(GameManager.instance._inventoryManager.Inventory[i] == 1005)
			{
				PlayerPrefs.SetInt("SetBHow1",1);
			}else if(GameManager.instance._inventoryManager.Inventory[i] == 1204)
			{
				PlayerPrefs.SetInt("SetBHow2",1);
			}else if(GameManager.instance._inventoryManager.Inventory[i] == 1215)
			{
				PlayerPrefs.SetInt("SetBFact1",1);
			}else if(GameManager.instance._inventoryManager.Inventory[i] == 1203)
			{
				PlayerPrefs.SetInt("SetBFact3",1);
			}else if(GameManager.instance._inventoryManager.Inventory[i] == 1501)
			{
				PlayerPrefs.SetInt("SetBFact2",1);
			}
		}

		// Temp keys set elsewhere are copied into fact flags 4 to 6.
		if(PlayerPrefs.GetInt("SetBFactTemp4") == 1)
		{
			PlayerPrefs.SetInt("SetBFact4",1);
		}
		if(PlayerPrefs.GetInt("SetBFactTemp5") == 1)
		{
			PlayerPrefs.SetInt("SetBFact5",1);
		}
		if(PlayerPrefs.GetInt("SetBFactTemp6") == 1)
		{
			PlayerPrefs.SetInt("SetBFact6",1);
		}
	}


}
