using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CannaBamboo :MonoBehaviour {

	public Giocatore giocatore;
	public Giocatore colore { get => giocatore; set => giocatore = value; }
	public ControllerShuriken controller;
	[Header("Riferimenti")]
	public SpriteRenderer sotto;
	public SpriteRenderer sopra;
	public ParticleSystem particella;
	public AudioClip suonoTaglio;
	public bool tagliata;

	private IEnumerator Start() {
		while (true) {
            yield return new WaitForSeconds(0.2f);
        }
	}

	public void Colora() {
		if (GestioneDati.settings.shader_mode == SettingsOpzioni.ShaderModes.Giocatore && giocatore != Giocatore.Nessuno) {
			// Crescia shares the texture of Nessuno; the texture name is "_Texture" followed by
			// the enum's number.
			sotto.material.mainTexture = sotto.material.GetTexture("_Texture" + (int) (giocatore == Giocatore.Crescia ? Giocatore.Nessuno : giocatore));
			sopra.material.mainTexture = sopra.material.GetTexture("_Texture" + (int) (giocatore == Giocatore.Crescia ? Giocatore.Nessuno : giocatore));
			return;
		}
		sotto.material.mainTexture = sotto.material.GetTexture("_Texture0");
		sopra.material.mainTexture = sopra.material.GetTexture("_Texture0");
	}

	/// <summary>
	/// The blade of a shuriken in flight cuts the cane when the other player threw it, and the cut
	/// scores for that player; a player's own canes stand, and so do the canes while a new set is
	/// coming in or once the game is won (the game takes no input then).
	/// </summary>
	public void ParteTagliente(Shuriken shuriken) {
		Giocatore lanciatore = shuriken.stato == Shuriken.Stato.LanciatoDalRosso ? Giocatore.Rosso : Giocatore.Blu;
		if (tagliata || shuriken.isRaccolto || lanciatore == colore || !controller.canTap)
			return;
		Taglia();
		controller.CannaTagliata(colore);
	}

	public void Taglia() {
		// The flag stops a second cut from replaying effects or queuing a second Destroy.
		if (tagliata)
			return;
		StartCoroutine(ITaglia());
		IEnumerator ITaglia() {
			tagliata = true;
			particella.Play();
			sotto.transform.parent.GetComponent<AudioSource>().PlayOneShot(suonoTaglio, 0.2f);
			// The object survives until the cut particles finish, since destroying it would remove
			// them too.
			while (particella.IsAlive())
				yield return null;
			Destroy(gameObject);
		}
	}
}
