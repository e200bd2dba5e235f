using UnityEngine;

/// <summary>
/// Screen points turned into the world through a camera.
/// </summary>
public static class MVector
{
	/// <summary>Where the camera's ray through the screen point starts.</summary>
	public static Vector3 ScreenPointToRayOrigin(Camera telecamera, Vector2 puntoSchermo)
	{
		return telecamera.ScreenPointToRay(puntoSchermo).origin;
	}

	/// <summary>The world point under the screen point, at the camera's near plane.</summary>
	public static Vector3 ScreenPointToPointInTrasform(Camera telecamera, Vector2 puntoSchermo)
	{
		return telecamera.ScreenToWorldPoint(new Vector3(puntoSchermo.x, puntoSchermo.y, telecamera.nearClipPlane));
	}
}
