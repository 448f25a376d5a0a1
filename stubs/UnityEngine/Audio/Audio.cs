// Stand-in for the engine (UnityEngine): audio sources, clips and the listener. No sound is made: a source plays
// its clip for the clip's length (over real time, as the engine's audio does) unless it loops.
using System;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1f;
        public bool mute;
        public bool loop;
        float volumeLevel = 1f;
        [NonSerialized] bool playing;
        [NonSerialized] float played;

        public float volume { get { return volumeLevel; } set { volumeLevel = Math.Max(0f, Math.Min(1f, value)); } }
        public bool isPlaying { get { return playing && isActiveAndEnabled; } }

        public void Play() { playing = clip != null; played = 0f; }
        public void Stop() { playing = false; played = 0f; }
        public void Pause() { playing = false; }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }

        internal override void EngineTick()
        {
            if (!playing) return;
            played += Time.unscaledDeltaTime * Math.Abs(pitch);
            if (!loop && played >= clip.length) playing = false;
        }
    }

    public sealed class AudioClip : Object
    {
        public float length { get; set; } = 1f;
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume = 1f;
    }
}
