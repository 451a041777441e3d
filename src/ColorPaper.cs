using UnityEngine;

public class ColorPaper : MonoBehaviour {

	private int index;
	public ColorValueInMiniGame asnwerType;
	public ColorValueInMiniGame answerTypeInJapan;
	int i;

	public	MiniGameColor script;

	private string sprtieName;
	private UISprite sprite;

	void Awake()
	{
		// The object name must be an integer, or Awake throws.
		i = int.Parse(gameObject.name);
		sprite = GetComponent<UISprite>();
	}
	public void Reset()
	{
		sprtieName = "dot_remove";
		sprite.spriteName = sprtieName;
	}
	public void ClickObj()
	{
		sprtieName = "dot_remove";
		
		index = script.ReturnColorValue();
		// Values outside 0-3 show the removed dot but are still passed to Check unchanged.
		switch(index)
		{
		case 0:
			sprtieName = "dot_remove";
			break;
			
		case 1:
			sprtieName = "dot_black";
			break;
			
		case 2:
			sprtieName = "dot_red";
			break;
			
		case 3:
			sprtieName = "dot_pink";
			break;
		}
		EffectSoundManager.instance.PlaySound(EffectSound.MiniGameBlockTouch);
		sprite.spriteName = sprtieName;
		script.Check(i,index);
		
	}
}
