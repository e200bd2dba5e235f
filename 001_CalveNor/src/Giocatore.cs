/// <summary>
/// Identifies which of the two players on the shared device owns an input or a piece.
/// </summary>
public enum Giocatore
{
	ROSSO,

	// The other names the games give to the red player; they follow it so that it prints as ROSSO.
	Rosso = ROSSO,
	rosso = ROSSO,
	Uno = ROSSO,
	A = ROSSO,
	Giocatore1 = ROSSO,
	Arancia = ROSSO,
	GIOCATORE_ARANCIONE = ROSSO,
	Talpa = ROSSO,
	Player = ROSSO,
	Giocatore = ROSSO,

	BLU,

	// The other names of the blue player, after it for the same reason.
	Blu = BLU,
	blu = BLU,
	Due = BLU,
	B = BLU,
	Giocatore2 = BLU,
	GIOCATORE_BLU = BLU,
	Gatto = BLU,

	// Sides that are neither player alone.
	Nessuno,
	Entrambi,
	CPU,
	C,
	Crescia
}
