/*
 * Sends a click carrying this button's num to MiniGameReceive, and shows or hides its highlight
 * sprite.
 */
using UnityEngine;

public class MiniGameReceiveBtn : MonoBehaviour {
	public MiniGameReceive master;
	public int num;
	public UISprite sprite;

	public void ClickBtn()
	{
		master.SelectBtn(num);
	}

	public void Clear()
	{
		sprite.alpha = 0;
	}

	public void Select()
	{
		sprite.alpha = 1;
	}
}
