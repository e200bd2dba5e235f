/// <summary>
/// What the graphic elements share: the colour property they read and write by default.
/// </summary>
public static class ControlloreGrafico
{
	public const string NomeProprietaColoreDefault = "_Color";

	public static bool IsNullOrEmpty(this string testo)
	{
		return string.IsNullOrEmpty(testo);
	}
}
