using UnityEngine;

/// <summary>
/// An axis of space, or none; files write it in capitals or not.
/// </summary>
public enum Asse
{
	X,
	Y,
	Z,
	nessuno,
	x = X,
	y = Y,
	z = Z
}

public static class AsseExtensionMethod
{
	extension(Asse asse)
	{
		/// <summary>The unit vector of the axis, zero for none.</summary>
		public Vector3 Vector => asse == Asse.X ? Vector3.right : asse == Asse.Y ? Vector3.up : asse == Asse.Z ? Vector3.forward : Vector3.zero;
	}
}
