using System;

/// <summary>
/// Helpers for arrays that the inspector edits.
/// </summary>
public static class ArrayManager
{
	public static void Aggiungi<T>(ref T[] array, T elemento)
	{
		Array.Resize(ref array, (array?.Length ?? 0) + 1);
		array[array.Length - 1] = elemento;
	}

	public static void Svuota<T>(out T[] array)
	{
		array = new T[0];
	}

	/// <summary>One of the elements at random, from SKUnityToolkit's shared random source.</summary>
	public static T GetRandomElement<T>(this T[] array) => SKUnityToolkit.RngSingleton.main.Choose(array);
}
