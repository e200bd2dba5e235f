using UnityEngine;

/// <summary>
/// Drawing helpers for the editor's gizmos.
/// </summary>
public static class Utility
{
	/// <summary>
	/// A capsule of the given radius and height as lines: its two end circles in the plane the
	/// rotation gives, joined.
	/// </summary>
	public static void DisegnaCapsula(Vector3 centro, Quaternion rotazione, float raggio, float altezza, Color colore)
	{
		Vector3 su = rotazione * Vector3.up * (altezza / 2);
		const int segmenti = 16;
		for (int i = 0; i < segmenti; i++)
		{
			Vector3 a = rotazione * Quaternion.Euler(0, 0, i * 360f / segmenti) * Vector3.right * raggio;
			Vector3 b = rotazione * Quaternion.Euler(0, 0, (i + 1) * 360f / segmenti) * Vector3.right * raggio;
			Debug.DrawLine(centro + su + a, centro + su + b, colore);
			Debug.DrawLine(centro - su + a, centro - su + b, colore);
			Debug.DrawLine(centro + su + a, centro - su + a, colore);
		}
	}
}
