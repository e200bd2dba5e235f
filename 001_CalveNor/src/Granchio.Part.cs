using System.Collections;
using UnityEngine;

public partial class Granchio
{
	/// <summary>
	/// The states play their clips by name.
	/// </summary>
	private void Awake()
	{
		nomeAnimazioneIdle = animazioneIdle.name;
		nomeAnimazioneCorsa = animazioneCorsa.name;
	}

	/// <summary>
	/// The body and the claws take the colour of the crab's player.
	/// </summary>
	private void Colora()
	{
		Color colore = giocatore == Giocatore.ROSSO ? coloreRosso : coloreBlu;
		corpo.color = colore;
		chelaDx.color = colore;
		chelaSx.color = colore;
	}

	/// <summary>
	/// Plays the clip of the state the crab has taken once the frames given have passed; when
	/// soloSeInvariato is set, a state left again meanwhile plays nothing.
	/// </summary>
	private IEnumerator CambioAnimazioneAlMomentoGiusto(bool soloSeInvariato, int frameDiAttesa)
	{
		Stato statoRichiesto = stato;
		for (int i = 0; i < frameDiAttesa; i++)
			yield return null;

		if (soloSeInvariato && stato != statoRichiesto)
			yield break;
		animazione.Play(nomeAnimazione);
	}
}
