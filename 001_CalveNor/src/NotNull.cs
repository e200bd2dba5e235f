using System;

/// <summary>
/// Checks that a value to work on is there.
/// </summary>
public static class NotNull
{
	public static void Verify<T>(T valore)
	{
		if (valore == null)
			throw new ArgumentNullException(nameof(valore), "Il valore non può essere null");
	}
}
