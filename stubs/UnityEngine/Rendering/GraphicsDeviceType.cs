// Stand-in for UnityEngine.Rendering: the graphics API kinds.
namespace UnityEngine.Rendering
{
    public enum GraphicsDeviceType { OpenGLES2 = 8, OpenGLES3 = 11, Vulkan = 21 }
}
