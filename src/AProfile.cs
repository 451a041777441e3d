/*
 * Shows a profile screen whose entries sit under black cover sprites and are uncovered as saved
 * PlayerPrefs flags get set. Start uncovers at once every entry already unlocked and counts it.
 * ProfileProcess first turns inventory item ids into those flags through Setting. The Process
 * coroutine then fades in each newly unlocked entry, adds it to the same count, saves the
 * completion percentage, crossfades the face sprites and finally sets isComplete. Prev does
 * nothing before that point; after it, Prev chooses between a chapter advance, a hidden-item
 * reward panel and returning to the previous scene.
 */
using UnityEngine;
using System.Collections;

public class AProfile : MonoBehaviour
{    
    /// <summary>
    /// Each array holds the black cover sprites over one profile entry. Process treats an entry as
    /// still covered while element 0 of its array has alpha exactly 1.
    /// </summary>
    public UISprite[] howBlack1;
    public UISprite[] howBlack2;
    public UISprite[] reasonBlack;
    public UISprite[] factBlack1;
    public UISprite[] factBlack2;
    public UISprite[] factBlack3;
    public UISprite[] factBlack4;
    public UISprite[] factBlack5;
    public UISprite[] factBlack6;
    public UISprite[] factBlack7;
    /// <summary>
    /// Shown only once all 11 counted entries are revealed; its flag SetAFact8 is not itself part
    /// of the count.
    /// </summary>
    public UILabel label;
    
    /// <summary>
    /// Set at the end of Process; until then Prev returns at once and homeBtn stays gray.
    /// </summary>
    bool isComplete;
    /// <summary>
    /// Revealed entries out of 11: Start counts those already unlocked and Process adds the ones it
    /// reveals. Process skips entries Start has already uncovered, so each entry is counted once.
    /// </summary>
    int count;

    public UISprite[] face;
    public TweenAlpha Paper;
    public UISprite Paper_Behind;
    /// <summary>
    /// Alpha step per frame for every fade here, so a full 0 to 1 fade takes 40 frames.
    /// </summary>
    float deltaDelay = 0.025f;
    /// <summary>
    /// Progress of a face crossfade, advanced by deltaDelay until it reaches 1.
    /// </summary>
    float faceOpenValue;

    public UISprite homeBtn;

    public HiddenItem hiddenItemControl;

    void Start()
    {
        count = 0;
        homeBtn.color = Color.gray;
        isComplete = false;
        Debug.Log("a : " + PlayerPrefs.GetInt("GetHiddenItemA"));

        // The face comes from the percentage saved earlier, before this run's count replaces it
        // below: 60 or more shows face[2], 30 to 59 shows face[1].
        if(PlayerPrefs.GetInt("AProfilePercent") >= 60)
        {
            face[0].alpha = 0.0f;
            face[1].alpha = 0.0f;
            face[2].alpha = 1.0f;
        }
        else if(PlayerPrefs.GetInt("AProfilePercent") >= 30)
        {
            face[0].alpha = 0.0f;
            face[1].alpha = 1.0f;
        }

        // Each flagged entry is uncovered instantly and counted. The counted flags are reason, the
        // two how flags, facts 1 to 7 and fact 9, eleven in all.
        if(PlayerPrefs.GetInt("SetAReason") == 1)
        {
            count++;
            
            for(int a = 0; a < reasonBlack.Length; ++a)
            {
                reasonBlack[a].alpha = 0.0f;
            }
        }

        

        if(PlayerPrefs.GetInt("SetAHow1") == 1)
        {
            count++;
            
            for(int a = 0; a < howBlack1.Length; ++a)
            {
                howBlack1[a].alpha = 0.0f;
            }
        }

        if(PlayerPrefs.GetInt("SetAHow2") == 1)
        {
            count++;
            
            for(int a = 0; a < howBlack2.Length; ++a)
            {
                howBlack2[a].alpha = 0.0f;
            }
        }

        if(PlayerPrefs.GetInt("SetAFact1") == 1)
        {
            count++;
            
            for(int a = 0; a < factBlack1.Length; ++a)
            {
                factBlack1[a].alpha = 0.0f;
            }
        }

        if(PlayerPrefs.GetInt("SetAFact2") == 1)
        {
            count++;
            
            for(int a = 0; a < factBlack2.Length; ++a)
            {
                factBlack2[a].alpha = 0.0f;
            }
        }

        if(PlayerPrefs.GetInt("SetAFact3") == 1)
        {
            count++;
            
            for(int a = 0; a < factBlack3.Length; ++a)
            {
                factBlack3[a].alpha = 0.0f;
            }
        }

        if(PlayerPrefs.GetInt("SetAFact4") == 1)
        {
            count++;
            
            for(int a = 0; a < factBlack4.Length; ++a)
            {
                factBlack4[a].alpha = 0.0f;
            }
        }

        if(PlayerPrefs.GetInt("SetAFact5") == 1)
        {
            count++;
            
            for(int a = 0; a < factBlack5.Length; ++a)
            {
                factBlack5[a].alpha = 0.0f;
            }
        }

        if(PlayerPrefs.GetInt("SetAFact6") == 1)
        {
            count++;
            
            for(int a = 0; a < factBlack6.Length; ++a)
            {
                factBlack6[a].alpha = 0.0f;
            }
        }

        if(PlayerPrefs.GetInt("SetAFact7") == 1)
        {
            count++;
            
            for(int a = 0; a < factBlack7.Length; ++a)
            {
                factBlack7[a].alpha = 0.0f;
            }
        }

        // This flag only shows the label. Process sets it when count reaches 11, and it does not
        // add to count.
        if(PlayerPrefs.GetInt("SetAFact8") == 1)
        {
            label.alpha = 1.0f;
        }

        // Fact 9 works the other way round: its sprite is shown instead of a cover being hidden.
        if(PlayerPrefs.GetInt("SetAFact9") == 1)
        {
            Paper_Behind.alpha = 1.0f;
            count++;
        }

        // The percentage is truncated to an int: 4 of 11 gives 36.36, stored as 36; 10 of 11 gives
        // 90; 11 of 11 gives exactly 100.
        int per = (int)(((float)count / 11.0f) * 100);
        PlayerPrefs.SetInt("AProfilePercent", per);


    }

    /// <summary>
    /// The fade-in starts only from full transparency, so a call while the paper is visible or
    /// mid-fade does nothing.
    /// </summary>
    public void ShowPaper()
    {
        if(Paper.alpha > 0.0f) { return; }

        Paper.from = 0.0f;
        Paper.to = 1.0f;
        Paper.ResetToBeginning();
        Paper.enabled = true;
    }

    /// <summary>
    /// Mirrors ShowPaper: the fade-out starts only from full opacity.
    /// </summary>
    public void HidePaper()
    {
        if(Paper.alpha < 1.0f) { return; }
        Paper.from = 1.0f;
        Paper.to = 0.0f;
        Paper.ResetToBeginning();
        Paper.enabled = true;
    }


    /// <summary>
    /// Scans every inventory slot and turns item ids into persistent profile flags. Flags are only
    /// set to 1 here, so an item no longer held leaves its earlier flag in place.
    /// </summary>
    public void Setting()
    {

        for(int a = 0; a < GameManager.instance._inventoryManager.Inventory.Length; ++a)
        {
            if(GameManager.instance._inventoryManager.Inventory[a] == 1001)
            {
                Debug.Log("reason"); 
                PlayerPrefs.SetInt("SetAReason", 1);
            }
            else if(GameManager.instance._inventoryManager.Inventory[a] == 1004)
            {
                Debug.Log("how1");
                PlayerPrefs.SetInt("SetAHow1", 1);
            }

            else if(GameManager.instance._inventoryManager.Inventory[a] == 1107)
            {
                Debug.Log("how2");

                Debug.Log("fact4");
                // Item 1107 unlocks two entries at once, as 1103 below does.
                PlayerPrefs.SetInt("SetAHow2", 1);
                PlayerPrefs.SetInt("SetAFact4", 1);
            }

            else if(GameManager.instance._inventoryManager.Inventory[a] == 1103)
            {
                Debug.Log("fact1");
                PlayerPrefs.SetInt("SetAFact1", 1);
                PlayerPrefs.SetInt("SetAFact2", 1);
            }
            else if(GameManager.instance._inventoryManager.Inventory[a] == 1104)
            {
                Debug.Log("fact3");
                PlayerPrefs.SetInt("SetAFact3", 1);
            }
            else if(GameManager.instance._inventoryManager.Inventory[a] == 1501)
            {
                Debug.Log("fact4");
                PlayerPrefs.SetInt("SetAFact5", 1);
            }
        }

        // Facts 6 and 7 come from the SetAFactTemp6 and SetAFactTemp7 flags rather than from the
        // inventory, and are copied to the keys that Start and Process read.
        if(PlayerPrefs.GetInt("SetAFactTemp6") == 1)
        {
            PlayerPrefs.SetInt("SetAFact6", 1);
        }
        if(PlayerPrefs.GetInt("SetAFactTemp7") == 1)
        {
            PlayerPrefs.SetInt("SetAFact7", 1);
        }
    }

    /// <summary>
    /// Setting must run before Process starts, because the coroutine reads the flags that Setting
    /// writes.
    /// </summary>
    public void ProfileProcess()
    {
        GameManager.instance._achievementManager.ClearAchievement("ACHIEVEMENT_ID_PROFILE_OPEN");
        Setting();
        StartCoroutine(Process());
    }  

    /// <summary>
    /// Returns at once until Process has finished. If all four hidden items A to D are held, it
    /// resets the saved Item string to "0", clears and reloads the inventory, hides the profile and
    /// moves Chapter1Control to state 2402. Otherwise it leaves the profile, either through the
    /// hidden-item panel or by going back a scene.
    /// </summary>
    public void Prev()
    {
        if(!isComplete) 
        {
            Debug.Log("return");
            return;
        }
        if(PlayerPrefs.GetInt("GetHiddenItemA") == 1 && PlayerPrefs.GetInt("GetHiddenItemB") == 1 && PlayerPrefs.GetInt("GetHiddenItemC") == 1 && PlayerPrefs.GetInt("GetHiddenItemD") == 1)
        {

            PlayerPrefs.DeleteKey("Item");

            PlayerPrefs.SetString("Item", "0");

            GameManager.instance._inventoryManager.Clear();
            GameManager.instance._inventoryManager.Load();
            UIManager.instance.HideProfilePanel();
            Chapter1Control.instance.state = 2402;
            GameManager.instance.NextProcess();
            this.gameObject.SetActive(false);
        }
        else
        {
            GAv3Control.instance.ThrowData("A Route. Profile Complete");
            GlobalMethod.instance.DataInit();
            // Japanese-language players always go straight back and skip both hidden-item rewards.
            if(PlayerPrefs.GetString("Language") == "Japanese") {
                GlobalMethod.instance.MovePrevScene();
            } else if(PlayerPrefs.GetInt("AProfilePercent") > 99 && PlayerPrefs.GetInt("BProfilePercent") > 99 && PlayerPrefs.GetInt("CProfilePercent") > 99 && PlayerPrefs.GetInt("GetHiddenItemE") == 0) {
                PlayerPrefs.SetInt("GetHiddenItemE", 1);
                if(PlayerPrefs.GetInt("GetHiddenItemA") == 0) {
                    PlayerPrefs.SetInt("GetHiddenItemA", 1);
                }
                hiddenItemControl.ShowItemPanel();
                this.gameObject.SetActive(false);
            } else if(PlayerPrefs.GetInt("GetHiddenItemA") == 0 && PlayerPrefs.GetInt("AProfilePercent") > 99) {
                if(PlayerPrefs.GetInt("AProfilePercent") > 99 && PlayerPrefs.GetInt("BProfilePercent") > 99 && PlayerPrefs.GetInt("CProfilePercent") > 99 && PlayerPrefs.GetInt("GetHiddenItemE") == 0) {
                    PlayerPrefs.SetInt("GetHiddenItemE", 1);
                }
                // Otherwise a full A profile on its own grants reward A once and shows the item
                // panel.
                PlayerPrefs.SetInt("GetHiddenItemA", 1);
                hiddenItemControl.ShowItemPanel();
                this.gameObject.SetActive(false);
            } else {
                // No reward is due, so return to the previous scene.
                GlobalMethod.instance.MovePrevScene();
            }
        }
    }
        
       

    

    /// <summary>
    /// Each section below runs only when its flag is set and its cover is still opaque, which
    /// excludes entries Start uncovered. Covers fade one sprite at a time, 40 frames each, so
    /// reveals happen in this order: how1, how2, reason, facts 1 to 7, then fact 9.
    /// </summary>
    IEnumerator Process()
    {
        if(PlayerPrefs.GetInt("SetAHow1") == 1 && howBlack1[0].alpha == 1.0f)
        {
            count++;
            
            for(int a = 0; a < howBlack1.Length; ++a)
            {
                while(howBlack1[a].alpha > 0.0f)
                {
                    yield return new WaitForEndOfFrame();
                    howBlack1[a].alpha -= deltaDelay;
                }
            }
        }
        
        

        if(PlayerPrefs.GetInt("SetAHow2") == 1 && howBlack2[0].alpha == 1.0f)
        {
            count++;
            
            for(int a = 0; a < howBlack2.Length; ++a)
            {
                while(howBlack2[a].alpha > 0.0f)
                {
                    yield return new WaitForEndOfFrame();
                    howBlack2[a].alpha -= deltaDelay;
                }
            }
        }

        if(PlayerPrefs.GetInt("SetAReason") == 1 && reasonBlack[0].alpha == 1.0f)
        {
            count++;
            
            for(int a = 0; a < reasonBlack.Length; ++a)
            {
                while(reasonBlack[a].alpha > 0.0f)
                {
                    yield return new WaitForEndOfFrame();
                    reasonBlack[a].alpha -= deltaDelay;
                }
            }
        }

        if(PlayerPrefs.GetInt("SetAFact1") == 1 && factBlack1[0].alpha == 1.0f)
        {
            count++;
            
            for(int a = 0; a < factBlack1.Length; ++a)
            {
                while(factBlack1[a].alpha > 0.0f)
                {
                    yield return new WaitForEndOfFrame();
                    factBlack1[a].alpha -= deltaDelay;
                }
            }
        }

        if(PlayerPrefs.GetInt("SetAFact2") == 1 && factBlack2[0].alpha == 1.0f)
        {
            count++;
            
            for(int a = 0; a < factBlack2.Length; ++a)
            {
                while(factBlack2[a].alpha > 0.0f)
                {
                    yield return new WaitForEndOfFrame();
                    factBlack2[a].alpha -= deltaDelay;
                }
            }
        }

        if(PlayerPrefs.GetInt("SetAFact3") == 1 && factBlack3[0].alpha == 1.0f)
        {
            count++;
            
            for(int a = 0; a < factBlack3.Length; ++a)
            {
                while(factBlack3[a].alpha > 0.0f)
                {
                    yield return new WaitForEndOfFrame();
                    factBlack3[a].alpha -= deltaDelay;
                }
            }
        }

        if(PlayerPrefs.GetInt("SetAFact4") == 1 && factBlack4[0].alpha == 1.0f)
        {
            count++;
            
            for(int a = 0; a < factBlack4.Length; ++a)
            {
                while(factBlack4[a].alpha > 0.0f)
                {
                    yield return new WaitForEndOfFrame();
                    factBlack4[a].alpha -= deltaDelay;
                }
            }
        }

        if(PlayerPrefs.GetInt("SetAFact5") == 1 && factBlack5[0].alpha == 1.0f)
        {
            count++;
            
            for(int a = 0; a < factBlack5.Length; ++a)
            {
                while(factBlack5[a].alpha > 0.0f)
                {
                    yield return new WaitForEndOfFrame();
                    factBlack5[a].alpha -= deltaDelay;
                }
            }
        }

        if(PlayerPrefs.GetInt("SetAFact6") == 1 && factBlack6[0].alpha == 1.0f)
        {
            count++;
            
            for(int a = 0; a < factBlack6.Length; ++a)
            {
                while(factBlack6[a].alpha > 0.0f)
                {
                    yield return new WaitForEndOfFrame();
                    factBlack6[a].alpha -= deltaDelay;
                }
            }
        }

        if(PlayerPrefs.GetInt("SetAFact7") == 1 && factBlack7[0].alpha == 1.0f)
        {
            count++;
            
            for(int a = 0; a < factBlack7.Length; ++a)
            {
                while(factBlack7[a].alpha > 0.0f)
                {
                    yield return new WaitForEndOfFrame();
                    factBlack7[a].alpha -= deltaDelay;
                }
            }
        }

        // Here the behind-paper sprite fades in from exactly 0, instead of a cover fading out.
        if(PlayerPrefs.GetInt("SetAFact9") == 1 && Paper_Behind.alpha == 0.0f)
        {
            count++;
            
            while(Paper_Behind.alpha < 1.0f)
            {
                yield return new WaitForEndOfFrame();
                Paper_Behind.alpha += deltaDelay;
            }
        }

        // Waits one second after the last reveal before the totals and face change.
        yield return new WaitForSeconds(1.0f);

        // Recomputed from the combined Start and Process count, overwriting the value Start saved.
        int p = (int)(((float)count / 11.0f) * 100);
        PlayerPrefs.SetInt("AProfilePercent", p);

        // AClearCount starts at 1 and is incremented on each completed run.
        if(!PlayerPrefs.HasKey("AClearCount"))
        {
            PlayerPrefs.SetInt("AClearCount", 1);
        }
        else
        {
            PlayerPrefs.SetInt("AClearCount", (PlayerPrefs.GetInt("AClearCount") + 1));    
        }

        faceOpenValue = 0.0f;
        // Crossfade to the middle face for 30 to 59 percent: 40 frames of 0.025 lower face[0] and
        // raise face[1] by 1.
        if(p >= 30 && p < 60) 
        {
            
            while(faceOpenValue < 1.0f) 
            {
                yield return new WaitForEndOfFrame();
                face[0].alpha -= deltaDelay;
                face[1].alpha += deltaDelay;
                faceOpenValue += deltaDelay;
            }
            
        }
        faceOpenValue = 0.0f;
        // At 60 percent or more, both lower faces fade out while face[2] fades in. The two ranges
        // do not overlap, so at most one crossfade runs.
        if(p >= 60) 
        {
            
            while(faceOpenValue < 1.0f) 
            {
                yield return new WaitForEndOfFrame();
                face[0].alpha -= deltaDelay;    
                face[1].alpha -= deltaDelay;
                face[2].alpha += deltaDelay;
                faceOpenValue += deltaDelay;
            }
        }

        // Only a complete profile unlocks the achievement and records SetAFact8, so later Start
        // calls show the label straight away.
        if(count == 11)
        {
            GameManager.instance._achievementManager.ClearAchievement("ACHIEVEMENT_ID_PROFILE_A_COMPLETE");
            PlayerPrefs.SetInt("SetAFact8", 1);
            while(label.alpha < 1.0f)
            {
                yield return new WaitForEndOfFrame();
                label.alpha += deltaDelay;
            }

        }
        // For A, 10 of 11 gives only 90, so this check needs A at 100.
        if(PlayerPrefs.GetInt("AProfilePercent") >= 99 && PlayerPrefs.GetInt("BProfilePercent") >= 99 && PlayerPrefs.GetInt("CProfilePercent") >= 99)
        {
            GameManager.instance._achievementManager.ClearAchievement("ACHIEVEMENT_ID_ALL_PROFILES_COMPLETE");
        }

        // Only from here on does Prev act, and the home button shows as active.
        isComplete = true;
        homeBtn.color = Color.white;
    }
}
