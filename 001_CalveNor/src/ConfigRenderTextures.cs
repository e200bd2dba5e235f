using UnityEngine;

/// <summary>
/// Limits shared by the render textures of CameraDrawTexture.
/// </summary>
public static class ConfigRenderTextures
{
	/// <summary>
	/// The largest side in pixels that a texture may have on the device the game runs on.
	/// </summary>
	public static int DimensioneMassimaConDeviceVersion()
	{
		return SystemInfo.maxTextureSize;
	}
}
