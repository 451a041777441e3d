/*
 * Switches the click sound on the same object between silent and full volume.
 */
using UnityEngine;

public class EffectSoundPlayer : MonoBehaviour
{
    private UIPlaySound clickSound;

	private void Awake ()
	{
	    clickSound = GetComponent<UIPlaySound>();
	}

    public void Mute()
    {
        clickSound.volume = 0;
    }

    public void Play()
    {
        clickSound.volume = 1;
    }
}
