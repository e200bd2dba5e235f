/*
 * Each mole runs its own cycle in the Start coroutine: hidden, rising, out, sinking, then hidden
 * again. vita is the shared clock for these phases and also sets the mesh's height. The controller
 * gives a colour to holes taken from listaTalpeNascoste, and its Colpisci calls Colpita when a tap
 * hits a mole that is out. Colpita and Ritorna change posizioneTalpa from their own coroutines,
 * and the Start loop checks that state each frame and gives way to them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BucaTalpa : MonoBehaviour {

	public enum PosizioneTalpa {
		Nascosta,
		Uscita,
		Stordita,
		Transizione
	}

	/// <summary>
	/// The controller sets this; it decides who may hit the mole and which side's hp icons Colpita
	/// fills.
	/// </summary>
	public Giocatore coloreTalpa;
	public ControllerWhackAMole controller;
	[Header("Parametri")]
	public float velocitaUscita;
	public float velocitaEntrata;
	[Header("Riferimenti")]
	public Transform mesh;
	public SpriteRenderer bandana;
	public ParticleSystem particelle;
	public ParticleSystem particelleRitorno;
	public ParticleSystem particelleColpito;
	public Transform occhioSX;
	public Transform occhioDX;
	[Header("Valori")]
	[ReadOnly] public PosizioneTalpa posizioneTalpa;
	private float timerVita;
	private float vita;
	private Color coloreTrasparente;

	public bool IsFuori() {
		return posizioneTalpa == PosizioneTalpa.Uscita || posizioneTalpa == PosizioneTalpa.Stordita;
	}

	public bool IsNascosta() {
		return posizioneTalpa == PosizioneTalpa.Nascosta;
	}

	public void Update() {
		// Keeps vita within plus or minus timerVita (2.4 after Start), whichever coroutine moves
		// it.
		vita = Mathf.Clamp(vita, -timerVita, timerVita);
	}

	private IEnumerator Start() {
		//Inizializzazioni
		particelle.transform.parent = transform.parent;
		vita = 0;
		coloreTrasparente = new Color(0, 0, 0, 0);
		timerVita = 3.0f;
		// Both branches scale by 0.8, so timerVita is 2.4 for every colour.
		if (coloreTalpa == Giocatore.Talpa)
			timerVita *= 0.8f;
		else
			timerVita *= 0.8f;
		posizioneTalpa = PosizioneTalpa.Nascosta;
		mesh.gameObject.SetActive(false);
		mesh.localScale = new Vector3(1, 0, 1);
		while (true) {
			//Nascosta
			mesh.localScale = new Vector3(1, 0, 1);
			mesh.gameObject.SetActive(false);
			vita = 0.0f;
			// vita counts down from 0 to -2.4, which takes 2.4 / velocitaUscita seconds.
			while (vita > -timerVita) {
				if (posizioneTalpa == PosizioneTalpa.Transizione || posizioneTalpa == PosizioneTalpa.Stordita) {
					break;
				}
				vita -= Time.deltaTime * velocitaUscita;
				yield return null;
			}
			// A hit or an ongoing Ritorna owns the state here; wait until Ritorna has hidden the
			// mole and restart rather than pop out.
			if (posizioneTalpa == PosizioneTalpa.Transizione || posizioneTalpa == PosizioneTalpa.Stordita) {
				yield return new WaitUntil(IsNascosta);
				continue;
			}
			controller.listaTalpeNascoste.Add(this);
			//Switch
			posizioneTalpa = PosizioneTalpa.Transizione;
			mesh.gameObject.SetActive(true);
			while (vita < 0.02f) {
				if (posizioneTalpa == PosizioneTalpa.Stordita)
					break;
				vita += Time.deltaTime * velocitaUscita;
				// Height is vita * 50, so it reaches 1 when vita passes 0.02.
				mesh.localScale = new Vector3(1, vita * 50, 1);
				yield return null;
			}
			// After a hit, the loop restarts, the hidden phase breaks at once, and the wait above
			// holds until Ritorna hides the mole.
			if (posizioneTalpa == PosizioneTalpa.Stordita)
				continue;
			mesh.localScale = new Vector3(1, 1, 1);
			//Uscita
			posizioneTalpa = PosizioneTalpa.Uscita;
			controller.listaTalpeNascoste.Remove(this);
			// vita now grows in real seconds, so the mole stays up for about 2.38 seconds.
			while (vita < timerVita) {
				if (posizioneTalpa == PosizioneTalpa.Stordita) {
					break;
				}
				vita += Time.deltaTime;
				yield return null;
			}
			if (posizioneTalpa == PosizioneTalpa.Stordita)
				continue;
			//Ritorna
			posizioneTalpa = PosizioneTalpa.Transizione;
			while (vita > 0.05f) {
				vita -= Time.deltaTime * velocitaEntrata;
				mesh.localScale = new Vector3(1, vita, 1);
				yield return null;
			}
			mesh.localScale = new Vector3(1, 0, 1);
			particelle.Simulate(0);
			particelle.Play();
			posizioneTalpa = PosizioneTalpa.Nascosta;
		}
	}

	public void EsciTalpa(Giocatore giocatore) {
		controller.Punto(giocatore);
		Ritorna();
	}

	public void Colpita() {
		// Only a mole that is fully out can be stunned; taps while it rises or sinks do nothing.
		if (posizioneTalpa != PosizioneTalpa.Uscita)
			return;
		posizioneTalpa = PosizioneTalpa.Stordita;
		GetComponent<AudioSource>().Play();
		particelleColpito.Play();
		StartCoroutine(IRitorna());
		IEnumerator IRitorna() {
			yield return new WaitForSeconds(0.5f);
			Ritorna();
		}
		List<Image> HPs = new List<Image>();
		Transform[] transforms = coloreTalpa == Giocatore.Gatto ? controller.toccoGatto.transformHPs : controller.toccoTerra.transformHPs;
        foreach (Transform item in transforms) {
            HPs.Add(item.GetChild(2).GetComponent<Image>());
        }
		// Fills the first hp icons, so the transforms array needs at least hp entries.
		for (int i = 0; i < controller.hp; i++) {
			HPs[i].fillAmount = 1;
		}
	}

	public void Ritorna() {
		particelleRitorno.Play();
		StartCoroutine(IRitorna());
		IEnumerator IRitorna() {
			GetComponent<AudioSource>().PlayOneShot(controller.suonoTerra, 0.5f);
			// vita falls at 0.5 per second down to -timerVita / 2 (-1.2), shrinking the mesh with
			// the same x50 scale used on the way up.
			while (vita > -timerVita / 2) {
				vita -= Time.deltaTime * 0.5f;
				mesh.localScale = new Vector3(1, vita * 50, 1);
				yield return null;
			}
			mesh.gameObject.SetActive(false);
			posizioneTalpa = PosizioneTalpa.Nascosta;
		}
	}
}
