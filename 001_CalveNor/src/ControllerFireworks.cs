using UnityEngine;

/// <summary>
/// Fireworks: each player's pinwheel turns with a rocket in its slot, and a tap launches it the way
/// it points; a rocket into the other side's wall is a point for its player. Against the CPU the
/// blue pinwheel launches by itself.
/// </summary>
public class ControllerFireworks : ControllerLivello
{
	public GirandolaRazzi girandolaRossa;

	public GirandolaRazzi girandolaBlu;

	/// <summary>
	/// Seconds from a launch to the next rocket in the slot.
	/// </summary>
	public float tempoRicaricaRazzo;

	public override void Inizializza()
	{
		if (CPU)
		{
			girandolaBlu.InizializzaCPU();
		}
	}

	/// <summary>
	/// At the end the CPU stops launching.
	/// </summary>
	public override void Vittoria(Giocatore giocatore, float tempoAttesa = 0)
	{
		base.Vittoria(giocatore, tempoAttesa);
		girandolaRossa.InterrompiCoroutine();
		girandolaBlu.InterrompiCoroutine();
	}
}
