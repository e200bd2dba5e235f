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
        bool playing, paused;
        float startedAt, pausedAt;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public float pitch { get; set; } = 1;
        public bool loop { get; set; }

        public bool isPlaying => playing && !paused && clip != null && (loop || time < clip.length);

        /// <summary>Seconds into the clip.</summary>
        public float time => clip == null || !playing ? 0 : ((paused ? pausedAt : Time.time) - startedAt) * Mathf.Abs(pitch == 0 ? 1 : pitch) % (loop && clip.length > 0 ? clip.length : float.MaxValue);

        /// <summary>Plays the clip from its start; a paused source goes on from where it stopped.</summary>
        public void Play()
        {
            if (paused)
            {
                UnPause();
                return;
            }
            playing = true;
            startedAt = Time.time;
        }

        public void Stop() => playing = paused = false;

        /// <summary>Plays a clip once at a point, from a source on an object of its own that goes when the clip ends.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1)
        {
            var gameObject = new GameObject("One shot audio");
            gameObject.transform.position = position;
            AudioSource source = gameObject.AddComponent<AudioSource>();
            source.clip = clip;
            source.volume = volume;
            source.Play();
            Object.Destroy(gameObject, clip.length);
        }

        /// <summary>Plays a clip once over what the source plays; it is not heard here either.</summary>
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) { }

        public void Pause()
        {
            if (!playing || paused) return;
            paused = true;
            pausedAt = Time.time;
        }

        public void UnPause()
        {
            if (!paused) return;
            startedAt += Time.time - pausedAt;
            paused = false;
        }
    }

    /// <summary>The listener: its volume is the master volume of everything heard.</summary>
    public static class AudioListener
    {
        static AudioListener() => Engine.Resetting += () => volume = 1;

        public static float volume { get; set; } = 1;
    }
}
