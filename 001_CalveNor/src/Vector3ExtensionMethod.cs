using UnityEngine;

public static class Vector3ExtensionMethod
{
	/// <summary>
	/// The largest of the three components, never below the minimum given.
	/// </summary>
	public static float MaxFiltrato(this Vector3 vettore, float minimo)
	{
		return Mathf.Max(Mathf.Max(vettore.x, vettore.y), Mathf.Max(vettore.z, minimo));
	}
}
