using UnityEngine;

public class EffectSoundControl : MonoBehaviour
{
    private static EffectSoundControl _instance;
    EffectSoundPlayer[] control;

    public static EffectSoundControl instance
    {
        get { return _instance; }
        set { _instance = value; }
    }

	private void Awake ()
	{
        _instance = this;		
	}

    private void Start()
    {
        control = gameObject.GetComponentsInChildren<EffectSoundPlayer>();
        // This reads the "effect" key, not the "sfx" key that GameManager writes.
        if (PlayerPrefs.GetInt("effect") == 1)
        {
            for (int i = 0; i < control.Length; i++)
            {
                control[i].Mute();
            }
        }
    }

    /// <summary>
    /// Before Start has collected the players, Mute and Play do nothing.
    /// </summary>
    public void Mute()
    {
        if (control == null)
        {
            return;
        }

        for (int i = 0; i < control.Length; i++)
        {
            control[i].Mute();
        }
    }

    public void Play()
    {
        if (control == null)
        {
            return;
        }

        for (int i = 0; i < control.Length; i++)
        {
            control[i].Play();
        }
    }
}
