/*
 * Keeps a static handle to the latest instance and switches click-sound volume on all child sound
 * players at once; Start mutes them when the stored effect setting is 1.
 */
using UnityEngine;

public class EffectSoundControl : MonoBehaviour
{
    private static EffectSoundControl _instance;
    EffectSoundPlayer[] players;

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
        players = gameObject.GetComponentsInChildren<EffectSoundPlayer>();
        if (PlayerPrefs.GetInt("effect") == 1)
        {
            for (int i = 0; i < players.Length; i++)
            {
                players[i].Mute();
            }
        }
    }

    public void Mute()
    {
        // players is only filled in Start, so a call arriving earlier does nothing.
        if (players == null)
        {
            return;
        }

        for (int i = 0; i < players.Length; i++)
        {
            players[i].Mute();
        }
    }

    public void Play()
    {
        if (players == null)
        {
            return;
        }

        for (int i = 0; i < players.Length; i++)
        {
            players[i].Play();
        }
    }
}
