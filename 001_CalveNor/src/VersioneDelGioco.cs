/// <summary>
/// The versions the game ships in; GameInformation.VERSIONE_GIOCO names one of them.
/// </summary>
public enum VersioneDelGioco
{
	Gratuita,
	Completa
}
