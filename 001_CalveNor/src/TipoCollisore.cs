/// <summary>
/// Which surface a collider is: the north racket, the south racket or the table.
/// </summary>
public enum TipoCollisore
{
	RacchettaNord,

	RacchettaSud,

	Tavolo
}
