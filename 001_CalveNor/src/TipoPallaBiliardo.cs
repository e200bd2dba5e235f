/// <summary>
/// NESSUNA stands for the absence of a ball type.
/// </summary>
public enum TipoPallaBiliardo
{
	ROSSA,

	BLU,

	BIANCA,

	NERA,

	NESSUNA
}
