// Stand-in for UnityEngine.Animation: legacy animation clips reached by name; nothing moves, each state keeps its time.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name] => states.TryGetValue(name ?? "", out AnimationState s) ? s : states[name ?? ""] = new AnimationState();
    }

    public class AnimationState
    {
        public float normalizedTime { get; set; }
    }
}
