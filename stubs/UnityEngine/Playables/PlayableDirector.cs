// Stand-in for UnityEngine.Playables, imported by some files: its timeline player.
namespace UnityEngine.Playables
{
    public class PlayableDirector : Behaviour { }
}
