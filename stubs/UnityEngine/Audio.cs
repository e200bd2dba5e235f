// Stand-in for UnityEngine's audio: clips and sources; nothing is heard. A clip has the length it was made with, and
// a source plays it for that long (divided by its pitch), or for ever when it loops.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
            => new AudioClip { name = name, length = frequency > 0 ? (float)lengthSamples / frequency : 0 };
    }

    public class AudioSource : Behaviour
    {
        bool playing;
        float startedAt;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public float pitch { get; set; } = 1;
        public bool loop { get; set; }

        public bool isPlaying => playing && clip != null && (loop || Time.time - startedAt < clip.length / Mathf.Abs(pitch == 0 ? 1 : pitch));

        public void Play()
        {
            playing = true;
            startedAt = Time.time;
        }

        public void Stop() => playing = false;
    }
}
