/// <summary>
/// Three ways to choose a save path: automatic, portable or manual.
/// </summary>
public enum TipoPercorsoSalvataggio
{
	Automatico,

	Portable,

	Manuale
}
