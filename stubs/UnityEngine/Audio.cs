// Stand-in for the Unity engine (the host program): audio sources and clips. No sound is made; a
// source only remembers what it was told.
namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f;
        public bool loop, mute, playOnAwake;
        public bool isPlaying;
        public int playCount;

        public void Play() { if (enabled) { isPlaying = true; playCount++; } }
        public void PlayOneShot(AudioClip c) { if (enabled) playCount++; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
    }
}
