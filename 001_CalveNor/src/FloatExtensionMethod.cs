using System;

public static class FloatExtensionMethod
{
	/// <summary>
	/// The value rounded to the given number of decimal digits.
	/// </summary>
	public static float Filtrato(this float valore, int cifreDecimali)
	{
		return (float)Math.Round(valore, cifreDecimali);
	}

	/// <summary>
	/// A length in the world grown with the screen's width against its height, as an orthographic
	/// camera shows more of the world across a wider screen: as it is on a 9:16 phone.
	/// </summary>
	public static float MoltiplicaGrandezzaSchermo(this float valore)
	{
		return valore * UnityEngine.Screen.width / UnityEngine.Screen.height * 16f / 9f;
	}
}
