using System.Collections;

public partial class EventoTrigger
{
	/// <summary>
	/// Calls the event a frame after the object is enabled, once the other scripts on it have
	/// started.
	/// </summary>
	private IEnumerator AspettaUnPoPrimaDiEseguirel()
	{
		yield return null;
		ChiamaEvento();
	}
}
