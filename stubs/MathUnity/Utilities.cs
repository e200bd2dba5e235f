// Stand-in for MathUnity's Utilities: the frame's time step, scaled or not, and moving a transform along a direction.
using UnityEngine;

namespace MathUnity
{
    public static class Utilities
    {
        /// <summary>The unscaled time step when the caller is independent of Time.timeScale, else the scaled one.</summary>
        public static float _deltaTime(bool timeIndipendent) => timeIndipendent ? Time.unscaledDeltaTime : Time.deltaTime;

        public static void moveInDirection(Transform transform, Vector3 direction, float distance) => transform.position += direction * distance;
    }
}
