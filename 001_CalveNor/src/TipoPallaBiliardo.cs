/// <summary>
/// NESSUNA stands for the absence of a ball type. Files also write the colours in lower case.
/// </summary>
public enum TipoPallaBiliardo
{
	ROSSA,

	BLU,

	BIANCA,

	NERA,

	NESSUNA,

	Rossa = ROSSA,

	Blu = BLU,

	Bianca = BIANCA,

	Nera = NERA
}
