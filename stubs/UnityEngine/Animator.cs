// Stand-in for UnityEngine.Animator: the player of an animation state machine; nothing animates.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public void SetBool(string name, bool value) { }

        /// <summary>How fast the animations play, 1 their own speed; nothing animates.</summary>
        public float speed { get; set; } = 1;

        /// <summary>Goes to the named state of a layer, at a share of its length; nothing animates.</summary>
        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) { }

        /// <summary>Starts the machine again; nothing animates.</summary>
        public void Rebind() { }

        /// <summary>Moves the animation on by that many seconds; nothing animates.</summary>
        public void Update(float deltaTime) { }
    }
}
