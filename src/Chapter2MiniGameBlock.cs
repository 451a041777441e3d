/*
 * Defines a rotate-puzzle block that starts at a random rotation step and advances one step per
 * click, reporting the new step to MiniGameRotate. Straight blocks cycle two steps of 90 degrees,
 * clamp blocks four steps of -90 degrees, and blanks stay at step 0. The blocks named 02 and 54
 * are fixed at their answer and ignore clicks. ReturnValue tells whether the current step equals
 * the answer.
 */
using UnityEngine;
public enum RotateMiniGameBlockType
{
	Blank,
	Straight,
	Clamp
}
public class Chapter2MiniGameBlock : MonoBehaviour {

	private int index;
	public RotateMiniGameBlockType type;
	public int i;
	public int answer;
	public	MiniGameRotate script;
	private UISprite sprite;
	void Awake()
	{
		index = 0;
		sprite = gameObject.GetComponent<UISprite>();
		Init ();
	}
	public void Init()
	{
		if(type == RotateMiniGameBlockType.Blank)
		{
			index = 0;
			sprite.spriteName = "RotateGameBlank";
		}
		else if(type == RotateMiniGameBlockType.Straight)
		{
			index = Random.Range(0,2);
			sprite.spriteName = "RotateGameStraight";
			sprite.transform.localEulerAngles = new Vector3(0,0,index*90);

			if(gameObject.name == "02")
			{
				answer = 0;
				index = 0;
				sprite.spriteName = "RotateGameStraightFix";
				sprite.transform.localEulerAngles = Vector3.zero;
			}
		}
		else
		{
//			0, -90, 180, 90
			index = Random.Range(0,4);
			sprite.spriteName = "RotateGameClamp";
			sprite.transform.localEulerAngles = new Vector3(0,0,index*-90);

			if(gameObject.name == "54")
			{
				answer = 1;
				index = 1;
				sprite.spriteName = "RotateGameClampFix";
				sprite.transform.localEulerAngles = new Vector3(0,0,180);
			}
		}
	}
	public void ClickObj()
	{
		// Clicks are ignored once the puzzle is complete, so no further steps are reported.
		if(script.ReturnComplete())
		{
			return;
		}
		if(type == RotateMiniGameBlockType.Blank)
		{
			index = 0;
		}
		else if(type == RotateMiniGameBlockType.Straight)
		{

			if(gameObject.name == "02")
			{
				return;
			}
			index ++;
			if(index > 1)
			{
				index = 0;
			}
			sprite.transform.localEulerAngles = new Vector3(0,0,index*90);
		}
		else
		{
			if(gameObject.name == "54")
			{
				return;
			}
			index ++;
			if(index > 3)
			{
				index = 0;
			}
			sprite.transform.localEulerAngles = new Vector3(0,0,index*-90);
		}
		// Blanks also reach this and always report step 0, while fixed blocks return before it.
		script.ClickBlock(i,index);
	}

	public bool ReturnValue()
	{
		if(answer == index)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
}
