/*
 * Lists the four states a Dama game moves through: Scelta, PedinaInMano, Mosso and SceltaCatena.
 */
namespace Dama
{
	public enum StatoDelGioco
	{
		Scelta,

		PedinaInMano,

		Mosso,

		SceltaCatena
	}
}
