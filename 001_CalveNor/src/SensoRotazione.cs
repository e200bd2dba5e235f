/// <summary>
/// Direction a rotation helper spins.
/// </summary>
public enum SensoRotazione
{
	Orario,

	Antiorario
}
