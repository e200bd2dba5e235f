/// <summary>
/// Something the player unlocks.
/// </summary>
public class UnlockOggetto
{
	public enum Tipo
	{
		VsCPU,
		VsHuman
	}
}
