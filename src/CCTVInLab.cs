/*
 * Handles clicks on a CCTV object according to Chapter1Control state. Above 1500 it shows a system
 * message. Below 100 it adds item 1306, but only when state is 13 and the player holds neither
 * 1306 nor 1000, then hides go and advances once. In between it adds item 1000 once, and shows a
 * different message on later clicks.
 */
using UnityEngine;

public class CCTVInLab : MonoBehaviour {

	public GameObject go;
    private bool nextProcessed;

	
	public void ClickCCTV()
	{
		if(Chapter1Control.instance.state> 1500)
		{
			GameManager.instance._systemMessageManager.Init("10",false);
			return;
		}
		else if(Chapter1Control.instance.state<100)
		{
			if(!GameManager.instance._inventoryManager.FindItem(1306))
			{
				if(GameManager.instance._inventoryManager.FindItem(1000))
				{
					return;
				}else if (Chapter1Control.instance.state != 13)
				{
					return;
				}else
				{	
					GameManager.instance._inventoryManager.InputItem(1306,true);
                    if (Chapter1Control.instance.state == 13 && !nextProcessed)
					{

						go.SetActive(false);
                        nextProcessed = true;
						GameManager.instance.NextProcess();
					}
				}
			}
		}else
		{
			if(!GameManager.instance._inventoryManager.FindItem(1000))
			{	
				GameManager.instance._inventoryManager.InputItem(1000,false);
				GameManager.instance._systemMessageManager.Init("4002a",false);
			}else
				GameManager.instance._systemMessageManager.Init("9",false);
		}
	}
}
