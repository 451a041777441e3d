/*
 * Starts background music on Awake and plays effects through one shared source, so each PlaySound
 * replaces the clip of any effect still sounding.
 */
using UnityEngine;

public class EffectSoundManager : MonoBehaviour
{
    public AudioClip[] effectSoundList;
    private static EffectSoundManager _instance;
    public AudioSource sources;
    public AudioSource bgmSources;

    public static EffectSoundManager instance
    {
        get { return _instance; }
        set { _instance = value; }
    }

	private void Awake ()
	{
        _instance = this;
        bgmSources.Play();
	}

    public void PlaySound(EffectSound index)
    {
        sources.clip = effectSoundList[(int)index];
        sources.Play();
    }
}
