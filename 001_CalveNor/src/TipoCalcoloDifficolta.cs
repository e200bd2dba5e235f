/// <summary>
/// Ways to compute difficulty: Nessuno for none, Elastico or Casuale.
/// </summary>
public enum TipoCalcoloDifficolta
{
	Nessuno,

	Elastico,

	Casuale
}
