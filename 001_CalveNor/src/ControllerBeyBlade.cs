using UnityEngine;

public class ControllerBeyBlade : ControllerLivello
{
	/// <summary>
	/// The mode, the difficulty and Inizializza from the base; against the CPU, it plays the north
	/// (blue) top.
	/// </summary>
	public void Start()
	{
		base.Start();
		giocatoreNORD.CPU = CPU;
	}

	/// <summary>
	/// Unity calls this when a collider leaves this object's trigger volume, so a top leaving the
	/// arena can be detected here. The first top out in a round falls and the other player scores;
	/// the round stops (canTap) until the tops come back.
	/// </summary>
	private void OnTriggerExit(Collider collider)
	{
		Beyblade beyblade = collider.GetComponent<Beyblade>();
		if (beyblade == null || !canTap)
			return;
		canTap = false;
		beyblade.Muori();
		AumentaPunteggioGiocatore(beyblade.giocatore == Giocatore.ROSSO ? Giocatore.BLU : Giocatore.ROSSO);
	}

	public Beyblade giocatoreNORD;

	public Beyblade giocatoreSUD;

	public AudioClip[] suoniClang;
}
