// Stand-in for UnityEngine.Assertions, imported by Joystick: its Assert class, so that the namespace exists.
namespace UnityEngine.Assertions
{
    public static class Assert { }
}
