/// <summary>
/// How the time machine's arrow keeps time in fishing, which decides when the CPU's blue rod may
/// cast: each step in turn (Passo), a step repeated (ClonazionePasso), or at random
/// (ScrambioCasuale).
/// </summary>
public enum TempoFreccia
{
	Passo,
	ClonazionePasso,
	ScrambioCasuale
}
