/// <summary>
/// The colour of the notes a speaker makes: red's, blue's, or either at random.
/// </summary>
public enum RitmoNote
{
	ROSSO,
	BLU,
	ALTERNATO
}
