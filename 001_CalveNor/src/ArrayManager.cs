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
}
