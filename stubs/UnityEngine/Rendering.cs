// Stand-in for UnityEngine's rendering objects: textures (their pixels real), sprites, materials, renderers; nothing is drawn, properties keep their values.
using System.Collections.Immutable;

namespace UnityEngine
{
    /// <summary>A picture of width by height pixels, row by row from the bottom one.</summary>
    public class Texture : Object
    {
        internal readonly Color[] pixels = new Color[0];

        public Texture() { }
        internal Texture(int width, int height) { this.width = width; this.height = height; pixels = new Color[width * height]; }

        public int width { get; }
        public int height { get; }
        public FilterMode filterMode { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) : base(width, height) { }

        public Color[] GetPixels() => (Color[])pixels.Clone();
        public Color32[] GetPixels32() => System.Array.ConvertAll(pixels, c => (Color32)c);
        public void SetPixels(Color[] colors) => colors.CopyTo(pixels, 0);

        /// <summary>Copies the rectangle of the active render texture into this one from (destX, destY).</summary>
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true)
        {
            RenderTexture active = RenderTexture.active;
            for (int y = 0; y < (int)source.height; y++)
                for (int x = 0; x < (int)source.width; x++)
                    pixels[(destY + y) * width + destX + x] = active.pixels[((int)source.y + y) * active.width + (int)source.x + x];
        }

        /// <summary>Sends the pixels to the graphics card; there is none, the pixels are already readable.</summary>
        public void Apply() { }
    }

    public class Sprite : Object { }

    public class Material : Object
    {
        readonly System.Collections.Generic.Dictionary<string, Color> colors = new System.Collections.Generic.Dictionary<string, Color>();
        readonly System.Collections.Generic.Dictionary<string, Texture> textures = new System.Collections.Generic.Dictionary<string, Texture>();

        public Material() { }

        /// <summary>A copy of the source's colours and texture, changed apart from it.</summary>
        public Material(Material source) : this()
        {
            foreach (var pair in source.colors) colors[pair.Key] = pair.Value;
            mainTexture = source.mainTexture;
            name = source.name;
        }

        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Color GetColor(string name) => colors.TryGetValue(name, out Color c) ? c : Color.white;
        public void SetColor(string name, Color value) => colors[name] = value;
        public void SetFloat(string name, float value) { }

        public Texture mainTexture { get => GetTexture("_MainTex"); set => textures["_MainTex"] = value; }
        public Texture GetTexture(string name) => textures.TryGetValue(name, out Texture t) ? t : null;
    }

    public class Renderer : Component
    {
        Material[] materialList = new Material[0];

        public Material[] materials { get => materialList; set => materialList = value; }
        public Material[] sharedMaterials { get => materialList; set => materialList = value; }
        public Material material { get => materialList.Length > 0 ? materialList[0] : null; set => materialList = new[] { value }; }
        public Material sharedMaterial { get => material; set => material = value; }
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        /// <summary>The placeholder art is a square of a unit, scaled with the object, at its place.</summary>
        public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
    }

    /// <summary>A layer of the renderers' drawing order; the files only keep one in a field.</summary>
    public struct SortingLayer { }

    public class MeshRenderer : Renderer { }

    /// <summary>A mesh bent by its bones and blend shapes; the blend shapes' weights are kept by index.</summary>
    public class SkinnedMeshRenderer : Renderer
    {
        // Immutable, so that a copy made by Instantiate does not share the weights set on the original later.
        ImmutableDictionary<int, float> weights = ImmutableDictionary<int, float>.Empty;

        /// <summary>The weight last set for that blend shape; 0 where none was.</summary>
        public float GetBlendShapeWeight(int index) => weights.TryGetValue(index, out float weight) ? weight : 0;
        public void SetBlendShapeWeight(int index, float value) => weights = weights.SetItem(index, value);
    }

    /// <summary>A trail behind a moving object; its width and whether it gives off trail are kept, nothing is drawn.</summary>
    public class TrailRenderer : Renderer
    {
        public float widthMultiplier { get; set; } = 1;
        public float startWidth { get; set; } = 1;
        public Gradient colorGradient { get; set; } = new Gradient();
        public bool emitting { get; set; } = true;
        public void Clear() { } // nothing is drawn, so no points are kept to clear
    }

    public class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = Color.white;
        public Sprite sprite { get; set; }
        public bool flipX { get; set; }
        public bool flipY { get; set; }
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

    /// <summary>The device the player runs on; the stand-in's phone has 4 GB, Vulkan and textures up to 4096 pixels a side.</summary>
    public static class SystemInfo
    {
        public static int systemMemorySize => 4096;
        public static Rendering.GraphicsDeviceType graphicsDeviceType => Rendering.GraphicsDeviceType.Vulkan;
        public static int maxTextureSize => 4096;
    }
}
