// Stand-in for UnityEngine.Gradient: a colour ramp, passed from one renderer to another; nothing is drawn.
namespace UnityEngine
{
    public class Gradient { }
}
