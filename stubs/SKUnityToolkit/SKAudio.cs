// Stand-in for SKUnityToolkit's audio helper: a clip played once, on a source of its own.
using UnityEngine;

namespace SKUnityToolkit
{
    public static class SKAudio
    {
        public static void Play(AudioClip clip) => AudioSource.PlayClipAtPoint(clip, Vector3.zero);
    }
}
