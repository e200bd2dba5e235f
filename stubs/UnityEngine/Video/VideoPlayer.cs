// Stand-in for UnityEngine.Video: a video player and its clips; nothing is shown, playing moves its frame on each frame.
namespace UnityEngine.Video
{
    public class VideoClip : Object { }

    public class VideoPlayer : Behaviour
    {
        public string url { get; set; }
        public VideoClip clip { get; set; }
        public bool isPlaying { get; private set; }
        public long frame { get; private set; } = -1;
        public Texture texture { get; } = new Texture();

        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;

        void Update()
        {
            if (isPlaying) frame++;
        }
    }
}
