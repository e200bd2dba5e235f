// Stand-in for UnityEngine.Handheld: the phone's vibration; nothing vibrates here.
namespace UnityEngine
{
    public static class Handheld
    {
        public static void Vibrate() { }
    }
}
