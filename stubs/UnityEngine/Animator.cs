// Stand-in for UnityEngine.Animator: the player of an animation state machine; it keeps the parameters it is told, nothing animates.
using System.Collections.Immutable;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        // Immutable, so that a copy made by Instantiate does not share what the original is told later.
        ImmutableDictionary<string, bool> bools = ImmutableDictionary<string, bool>.Empty;

        public void SetBool(string name, bool value) => bools = bools.SetItem(name, value);

        /// <summary>The value last set; false for a parameter never set.</summary>
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

        /// <summary>How fast the animations play, 1 their own speed; nothing animates.</summary>
        public float speed { get; set; } = 1;

        /// <summary>Goes to the named state of a layer, at a share of its length; nothing animates.</summary>
        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) { }

        /// <summary>Starts the machine again: its parameters go back to their defaults.</summary>
        public void Rebind() => bools = bools.Clear();

        /// <summary>Moves the animation on by that many seconds; nothing animates.</summary>
        public void Update(float deltaTime) { }
    }
}
