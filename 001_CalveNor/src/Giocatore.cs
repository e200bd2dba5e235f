/// <summary>
/// Identifies which of the two players on the shared device owns an input or a piece.
/// </summary>
public enum Giocatore
{
	ROSSO,

	BLU
}
