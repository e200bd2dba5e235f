// Stand-in for UnityEngine.Graphics: Blit copies a texture's pixels into a render texture of any size, each
// destination pixel taking the source pixel under its centre.
namespace UnityEngine
{
    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest)
        {
            for (int y = 0; y < dest.height; y++)
                for (int x = 0; x < dest.width; x++)
                    dest.pixels[y * dest.width + x] = source.pixels[(y * 2 + 1) * source.height / (dest.height * 2) * source.width + (x * 2 + 1) * source.width / (dest.width * 2)];
        }
    }
}
