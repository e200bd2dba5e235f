/// <summary>
/// Small helpers on bools: the opposite of a value, and whether a set of flags are all true or all false.
/// </summary>
public static class Boolify
{
	public static void INVERTITA(bool valore, out bool invertita)
	{
		invertita = !valore;
	}

	/// <summary>Whether all the values are true.</summary>
	public static bool TRUE(params bool[] valori)
	{
		return System.Array.TrueForAll(valori, v => v);
	}

	/// <summary>Whether all the values are false.</summary>
	public static bool FALSE(params bool[] valori)
	{
		return System.Array.TrueForAll(valori, v => !v);
	}
}
