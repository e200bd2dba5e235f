// Stand-in for UnityEngine.Audio: a group of the audio mixer that sources play through, by name.
namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object { }
}
