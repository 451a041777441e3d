/*
 * On click, makes its colour the current palette selection and plays the colour sound.
 */
using UnityEngine;

public class ColorPallet : MonoBehaviour {

	public ColorValueInMiniGame type;
	public MiniGameColor script;
	
	public void ClickObj()
	{
		script.SelectPalletColor((int)type);
		EffectSoundManager.instance.PlaySound(EffectSound.MiniGameColor);
	}
}
