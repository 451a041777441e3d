/*
 * Paints a grid cell with the palette's current colour when clicked and reports its cell number
 * and colour index to MiniGameColor.Check. Reset clears the cell back to the removed dot.
 */
using UnityEngine;

public class ColorPaper : MonoBehaviour {

	private int index;
	public ColorValueInMiniGame asnwerType;
	public ColorValueInMiniGame answerTypeInJapan;
	int i;

	public	MiniGameColor script;

	private string spriteName;
	private UISprite sprite;

	void Awake()
	{
		// The object name must be a whole number, which becomes the cell number passed to Check;
		// int.Parse throws otherwise.
		i = int.Parse(gameObject.name);
		sprite = GetComponent<UISprite>();
	}
	public void Reset()
	{
		spriteName = "dot_remove";
		sprite.spriteName = spriteName;
	}
	public void ClickObj()
	{
		spriteName = "dot_remove";
		
		index = script.ReturnColorValue();
		switch(index)
		{
		case 0:
			spriteName = "dot_remove";
			break;
			
		case 1:
			spriteName = "dot_black";
			break;
			
		case 2:
			spriteName = "dot_red";
			break;
			
		case 3:
			spriteName = "dot_pink";
			break;
		}
		EffectSoundManager.instance.PlaySound(EffectSound.MiniGameBlockTouch);
		sprite.spriteName = spriteName;
		script.Check(i,index);
		
	}
}
