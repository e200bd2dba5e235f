// Stand-in for UnityEngine.RenderTexture: a texture a camera draws into, holding real pixels that Graphics.Blit
// fills and Texture2D.ReadPixels reads back while it is the active one.
namespace UnityEngine
{
    public enum RenderTextureFormat { Default }
    public enum FilterMode { Point }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth = 0, RenderTextureFormat format = RenderTextureFormat.Default) : base(width, height) { }

        /// <summary>The one Texture2D.ReadPixels reads from.</summary>
        public static RenderTexture active { get; set; }

        public static RenderTexture GetTemporary(int width, int height) => new RenderTexture(width, height);

        public static void ReleaseTemporary(RenderTexture temp) { }

        /// <summary>Frees the texture's memory on the graphics card; there is no card here, so nothing changes.</summary>
        public void Release() { }
    }
}
