using System;
using UnityEngine;

/// <summary>
/// Small calculations on numbers.
/// </summary>
public static class Calcola
{
	/// <summary>The frames per second the game can run at, as SbloccaFPS allows them.</summary>
	public const int fpsMinimo = 1;
	public const int fpsMassimo = 480;

	public static int ValoreForzatoTraMinimoEMassimo(int valore)
	{
		return Mathf.Clamp(valore, fpsMinimo, fpsMassimo);
	}

	public static float ArrotondaDecimali(float valore, int decimali)
	{
		return (float)Math.Round(valore, decimali);
	}
}
