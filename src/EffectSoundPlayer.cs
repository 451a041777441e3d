using UnityEngine;

public class EffectSoundPlayer : MonoBehaviour
{
    private UIPlaySound audiosource;

	private void Awake ()
	{
	    audiosource = GetComponent<UIPlaySound>();
	}

    public void Mute()
    {
        // Muting sets the volume to zero and Play restores it to 1, so click sounds stay wired.
        audiosource.volume = 0;
    }

    public void Play()
    {
        audiosource.volume = 1;
    }
}
