// Stand-in for UnityEngine.Experimental.Rendering: the pixel formats a texture may be given; nothing reads them.
namespace UnityEngine.Experimental.Rendering
{
    public enum GraphicsFormat { None }
}
