// Stand-in for UnityEngine.Animation: legacy animation clips reached by name; nothing moves, each state keeps its time.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        /// <summary>The default clip; one of a second where none is set, as the placeholders here are.</summary>
        public AnimationClip clip { get; set; } = new AnimationClip();

        float playingUntil = float.NegativeInfinity;

        /// <summary>Plays the named state from its start.</summary>
        public bool Play(string animation)
        {
            this[animation].normalizedTime = 0;
            playingUntil = Time.time + clip.length;
            return true;
        }

        /// <summary>Plays the default clip from its start.</summary>
        public bool Play() => Play(clip.name);

        /// <summary>Whether a state was played within the default clip's length.</summary>
        public bool isPlaying => Time.time < playingUntil;

        public AnimationState this[string name] => states.TryGetValue(name ?? "", out AnimationState s) ? s : states[name ?? ""] = new AnimationState();
    }

    public class AnimationClip : Object
    {
        public float length { get; set; } = 1;
    }

    public class AnimationState
    {
        public float normalizedTime { get; set; }
        public float speed { get; set; } = 1;
    }
}
