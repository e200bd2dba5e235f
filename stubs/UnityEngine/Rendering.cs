// Stand-in for UnityEngine's rendering objects: textures, sprites, materials, renderers; nothing is drawn, properties keep their values.
namespace UnityEngine
{
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Sprite : Object { }

    public class Material : Object
    {
        readonly System.Collections.Generic.Dictionary<string, Color> colors = new System.Collections.Generic.Dictionary<string, Color>();

        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Color GetColor(string name) => colors.TryGetValue(name, out Color c) ? c : Color.white;
        public void SetColor(string name, Color value) => colors[name] = value;
    }

    public class Renderer : Component
    {
        Material[] materialList = new Material[0];

        public Material[] materials { get => materialList; set => materialList = value; }
        public Material[] sharedMaterials { get => materialList; set => materialList = value; }
        public Material material { get => materialList.Length > 0 ? materialList[0] : null; set => materialList = new[] { value }; }
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    /// <summary>A trail behind a moving object; its width is kept, nothing is drawn.</summary>
    public class TrailRenderer : Renderer
    {
        public float widthMultiplier { get; set; } = 1;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = Color.white;
        public Sprite sprite { get; set; }
    }

    public class TextMesh : Component
    {
        public string text { get; set; }
        public Color color { get; set; } = Color.white;
        public int fontSize { get; set; }
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }

    /// <summary>The device the player runs on; the stand-in's phone has 4 GB and Vulkan.</summary>
    public static class SystemInfo
    {
        public static int systemMemorySize => 4096;
        public static Rendering.GraphicsDeviceType graphicsDeviceType => Rendering.GraphicsDeviceType.Vulkan;
    }
}
