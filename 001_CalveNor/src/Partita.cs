using System.Collections;
using UnityEngine;

/// <summary>
/// The match in play in the scene: whether it is on or paused, the count before it starts, the
/// players' lives, their ships' shields and the shields' particles.
/// </summary>
public class Partita : Singleton<Partita>
{
	/// <summary>The match is on: set when the count ends, cleared when it is over.</summary>
	public bool giocare;

	public bool Pausa;

	public Vite vite;

	/// <summary>The seconds counted before the match starts.</summary>
	public float durataConta;

	/// <summary>True from ContaPartita until the count ends.</summary>
	[ReadOnly]
	public bool contaPartita;

	/// <summary>Red's shield particles, then blue's.</summary>
	public ParticleSystem[] particelleScudo;

	public Giocatore giocatore1 = Giocatore.ROSSO;
	public Giocatore giocatore2 = Giocatore.BLU;

	public Scudo scudo_nave_1;
	public Scudo scudo_nave_2;

	/// <summary>The seconds the match lasts.</summary>
	public float tempoPartita;

	/// <summary>
	/// The match is over: the winner takes the level's point, which ends the game at its points to
	/// win; a draw ends it with no winner. The title and the message are logged, the sound played.
	/// </summary>
	public void TornaAlMenu(Giocatore? sconfitto, Giocatore? vincitore, AudioClip suono, string titolo, string messaggio, bool patta = false, System.Action callback = null)
	{
		ControllerLivello livello = FindObjectOfType<ControllerLivello>();
		if (patta || vincitore == null)
			livello.Vittoria(Giocatore.Nessuno);
		else
			livello.AumentaPunteggioGiocatore(vincitore.Value);
		if (!string.IsNullOrEmpty(titolo))
			Debug.Log(titolo + ": " + messaggio);
		if (suono != null)
			suono.GeneraSuonoGlobale();
		callback?.Invoke();
	}

	public void ContaPartita()
	{
		StartCoroutine(Conta());
		IEnumerator Conta()
		{
			contaPartita = true;
			yield return new WaitForSeconds(durataConta);
			contaPartita = false;
		}
	}
}
