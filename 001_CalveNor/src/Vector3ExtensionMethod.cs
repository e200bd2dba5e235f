using UnityEngine;

public static class Vector3ExtensionMethod
{
	/// <summary>
	/// With "TO2" the XZ ground of a 3D scene becomes the XY plane of a 2D one: (x, y, z) gives
	/// (x, z, 0). Other conversions leave the vector as it is.
	/// </summary>
	public static Vector3 RimappaXZ(this Vector3 vettore, string conversione)
	{
		return conversione == "TO2" ? new Vector3(vettore.x, vettore.z, 0) : vettore;
	}

	/// <summary>
	/// The largest of the three components, never below the minimum given.
	/// </summary>
	public static float MaxFiltrato(this Vector3 vettore, float minimo)
	{
		return Mathf.Max(Mathf.Max(vettore.x, vettore.y), Mathf.Max(vettore.z, minimo));
	}

	/// <summary>
	/// The length of the vector (its magnitude).
	/// </summary>
	public static float modulo(this Vector3 vettore)
	{
		return vettore.magnitude;
	}

	/// <summary>
	/// The vector with every component made positive, as the size between two corners.
	/// </summary>
	public static Vector3 Absolute(this Vector3 vettore)
	{
		return new Vector3(Mathf.Abs(vettore.x), Mathf.Abs(vettore.y), Mathf.Abs(vettore.z));
	}
}
