using UnityEngine;

/// <summary>
/// A tile's size, between the smallest and the largest; Ease gives the size a share of the way
/// between two, slow at both ends.
/// </summary>
public static class Tile
{
    public const float minTileSize = 0f;
    public const float maxTileSize = 1f;

    /// <summary>
    /// The value at share t (clamped to 0..1) of the way from intervallo.x to intervallo.y, eased
    /// in and out (smoothstep).
    /// </summary>
    public static float Ease(float t, Vector2 intervallo)
    {
        t = Mathf.Clamp01(t);
        return Mathf.Lerp(intervallo.x, intervallo.y, t * t * (3f - 2f * t));
    }
}
