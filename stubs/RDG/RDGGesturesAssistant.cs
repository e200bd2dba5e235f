// Stand-in for the RDG gestures package's RDGGesturesAssistant: a point of the screen as a fraction of its size.
using UnityEngine;

namespace RDG
{
    public static class RDGGesturesAssistant
    {
        /// <summary>(0, 0) is the lower left corner of the screen, (1, 1) the upper right.</summary>
        public static Vector2 screenToNormalized(Vector2 posizioneSchermo)
            => new Vector2(posizioneSchermo.x / Screen.width, posizioneSchermo.y / Screen.height);
    }
}
