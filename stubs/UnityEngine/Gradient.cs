// Stand-in for UnityEngine.Gradient: a colour ramp, passed from one renderer to another; nothing is drawn.
namespace UnityEngine
{
    public class Gradient
    {
        public GradientColorKey[] colorKeys { get; set; } = new GradientColorKey[0];
    }

    /// <summary>A colour of a gradient and the time, from 0 to 1, where it is.</summary>
    public struct GradientColorKey
    {
        public Color color;
        public float time;

        public GradientColorKey(Color col, float time)
        {
            color = col;
            this.time = time;
        }
    }
}
