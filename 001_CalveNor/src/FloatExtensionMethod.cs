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
}
