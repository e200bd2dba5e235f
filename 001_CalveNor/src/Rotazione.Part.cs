using UnityEngine;

public partial class Rotazione
{
	/// <summary>
	/// The speed the rotation is set to (BlurRadialeSushi reads it).
	/// </summary>
	public float velocitaPerRotazione => velocita;

	/// <summary>
	/// True when a pause between runs is set.
	/// </summary>
	private bool HasPauseAttivo()
	{
		return pausaTraAnimazioni > 0f;
	}

	/// <summary>
	/// One pass over the events: those whose isPlaying is inProcesso and whose questFrame is
	/// giaLanciati fire, and are marked fired (questFrame) until Aggiorna clears the mark.
	/// </summary>
	private void LanciaEventi(bool inProcesso, bool giaLanciati)
	{
		foreach (EventoAnimazione evento in eventiAnimazione)
			if (evento.isPlaying == inProcesso && evento.questFrame == giaLanciati)
			{
				evento.questFrame = true;
				evento.evento.Invoke();
			}
	}
}
