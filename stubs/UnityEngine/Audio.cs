// Part of the plain stand-in of the Unity engine API used by the game's scripts: sounds, which play only into the log.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; }
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, spatialBlend;
        public bool playOnAwake = true;
        bool playing;
        float end;

        public bool isPlaying => playing && clip != null && Time.time < end;

        public void Play()
        {
            if (clip == null) return;
            Host.Log("sound: " + clip.name);
            playing = true;
            end = Time.time + clip.length;
        }

    }

    public class AudioListener : Behaviour
    {
        public static bool pause;
    }
}
