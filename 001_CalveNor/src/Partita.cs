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
