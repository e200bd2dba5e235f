// Stand-in for UnityEngine.CustomRenderTexture: a render texture filled by a material; nothing is drawn, so Update
// leaves its pixels as they are.
namespace UnityEngine
{
    public class CustomRenderTexture : RenderTexture
    {
        public CustomRenderTexture(int width, int height) : base(width, height) { }

        public bool doubleBuffered { get; set; }
        public Material initializationMaterial { get; set; }

        public void Update(int count = 1) { }
    }
}
