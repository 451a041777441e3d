/*
 * Pages through Page objects with left and right arrows, hiding an arrow by setting its alpha to 0
 * at either end and moving the lit Navi sprite with the page. Start takes the first active page as
 * currentPage, or 0 if none is active. Popups named "4604", "4604_1" and "0000" get extra rules
 * tied to the "WriteDDiary" flag and the chapter state. Close may advance the script before fading
 * the panel out.
 */
using UnityEngine;
using System.Collections;

public class PopupControl : MonoBehaviour {
	public GameObject[] Page;
	public UISprite[] Navi;
	public UISprite Left, Right;
	int currentPage;
	int len, naviLen;
	public GameObject CloseBtn;
	public TypingEffectModule module;
	void Start()
	{
		len = Page.Length;
		naviLen = Navi.Length;
		for(int i = 0; i < len; i++)
		{
			if(Page[i].gameObject.activeInHierarchy)
			{
				currentPage = i; break;
			}
		}
		if(gameObject.name == "4604")
		{
			if(PlayerPrefs.GetInt("WriteDDiary") == 0)
			{
				CloseBtn.gameObject.SetActive(false);
			}
			else
			{
				Navi[3].gameObject.SetActive(true);
			}
		}
		else if(gameObject.name == "0000")
		{
			module.StartTitleTyping();
			Chapter1Control.instance.DRoomTutorial[0].SetActive(false);
			Left.color = Color.gray;
			Left.GetComponent<BoxCollider>().enabled = false;

		}
	}
	
	public void ClickRight()
	{
		if(HiddenEndingProcess.instance.ReturnLock()) return;

		if(Right.alpha < 1) return;
		
		Page[currentPage].SetActive(false);
		currentPage++;
		Page[currentPage].SetActive(true);
		
		// With 4 pages, reaching page 3 makes currentPage+1 equal 4, so the right arrow hides.
		if(currentPage+1 == len)
		{
			Right.alpha = 0;
		}
		
		if(Left.alpha == 0)
		{
			Left.alpha = 1;
		}
		
		// Navi is indexed by page, so when it has entries it needs one for every page reached.
		if(naviLen > 0)
		{
			Navi[currentPage].spriteName = "Digital_On_Switch";
			Navi[currentPage-1].spriteName = "Digital_Off_Switch";
		}
		// At state 2005 in popup 4604, reaching page 2 hides the right arrow and then fades it
		// back in through ShowNewPopup.
		if(Chapter1Control.instance.state == 2005 &&
		   gameObject.name == "4604" &&
		   currentPage == 2)
		{
			Right.alpha = 0;
			StartCoroutine(ShowNewPopup());
			
		}
		if(PlayerPrefs.GetInt("WriteDDiary") == 0 && currentPage == 3)
		{
			// This return also skips the state checks below.
			if(CloseBtn == null) return;
			CloseBtn.SetActive(true);
		}
		if(Chapter1Control.instance.state < 2400 &&
		   gameObject.name == "4604" &&
		   currentPage == 3)
		{
			Right.alpha = 0; // new update popup
		}
		if(Chapter1Control.instance.state == 2400 &&
		   gameObject.name == "4604" &&
		   currentPage == 3)
		{
			if(CloseBtn == null) return;
			CloseBtn.SetActive(true);
		}
	}

	/// <summary>
	/// Adds 0.02 alpha every 0.02 s by restarting itself, about 50 steps, and then shows Navi[3].
	/// </summary>
	IEnumerator ShowNewPopup()
	{
		Right.alpha += 0.02f;
		yield return new WaitForSeconds(0.02f);
		if(Right.alpha < 1)
		{
			StartCoroutine(ShowNewPopup());
		}
		else
		{
			Navi[3].gameObject.SetActive(true);
		}
	}
	
	public void ClickLeft()
	{
		if(HiddenEndingProcess.instance.ReturnLock()) return;
		
		if(gameObject.name == "0000")
		{
			GameManager.instance._systemMessageManager.Init("61", false); // 게임의도 설명
			return;
		}
		
		// Hidden by alpha like the right arrow, so a faded arrow is treated as not clickable.
		if(Left.alpha < 1) return;
		
		Page[currentPage].SetActive(false);
		currentPage--;
		Page[currentPage].SetActive(true);
		
		if(currentPage == 0)
		{
			Left.alpha = 0;
		}
		if(Right.alpha == 0)
		{
			Right.alpha = 1;
		}
		if(naviLen > 0)
		{
			Navi[currentPage].spriteName = "Digital_On_Switch";
			Navi[currentPage+1].spriteName = "Digital_Off_Switch";
		}
	}
	
	/// <summary>
	/// For 4604 only the first close advances the script, and it sets WriteDDiary to 1. 4604_1
	/// advances on every close, and 0000 advances only at state 4.
	/// </summary>
	public void Close()
	{
		if(gameObject.name == "4604")
		{
			if(PlayerPrefs.GetInt("WriteDDiary") == 0)
			{
				GameManager.instance.NextProcess();
				PlayerPrefs.SetInt("WriteDDiary", 1);
			}
		}
		else if(gameObject.name == "4604_1")
		{
			GameManager.instance.NextProcess();
		}		
		else if(gameObject.name == "0000")
		{
			if(Chapter1Control.instance.state == 4)
			{
				GameManager.instance.NextProcess();
			}
		}
		
		GetComponent<UIPanel>().alpha = 0;
	}
}
