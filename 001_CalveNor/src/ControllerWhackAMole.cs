using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ControllerWhackAMole : ControllerLivello {

	[Header("Parametri")]
	public float raggioBuca;
	public Vector2 intervalloTempoFacile;
	public Vector2 intervalloTempoDifficile;
	public int difficoltaMassima;
	[ReadOnly] public float difficolta;
	[ReadOnly] public Vector2 intervalloTempo;
	[Header("Riferimenti")]
	public ToccoVirtuale toccoCPU;
	public ToccoWhackAMole toccoGatto;
	public ToccoWhackAMole toccoTerra;
	// How many health icons a hit mole fills on its colour's side.
	public int hp;
	private float timer;
	private float sogliaTempo;
	public BucaTalpa[] buche;
	public AudioClip suonoColpito;
	public AudioClip[] suonoMancato;
	public AudioClip suonoTerra;
	[ReadOnly] public List<BucaTalpa> listaTalpeNascoste;
	private Giocatore prossimoColore;
	[SerializeField, ReadOnly] private int talpeRosseUscite;
	[SerializeField, ReadOnly] private int talpeBluUscite;
	// Points made so far; each one advances the difficulty.
	[ReadOnly] public int round;

	public bool InGioco => inizializzato && !vinto;

	// The red (Talpa) and blue (Gatto) scores: a point added here goes through
	// AumentaPunteggioGiocatore.
	public int puntiTalpa { get => punteggioRosso; set => AumentaPunteggioGiocatore(Giocatore.ROSSO, value - punteggioRosso); }
	public int puntiTerra { get => punteggioBlu; set => AumentaPunteggioGiocatore(Giocatore.BLU, value - punteggioBlu); }

	public override void Start() {
		base.Start();
		timer = 0.0f;
		// Higher difficolta shortens the wait; at difficolta 2 a range of 1 to 3 becomes 0.5 to
		// 1.5 seconds.
		sogliaTempo = UnityEngine.Random.Range(intervalloTempo.x, intervalloTempo.y) * (1/difficolta);
		listaTalpeNascoste = new List<BucaTalpa>(buche);
        prossimoColore = UnityEngine.Random.Range(0, 2) == 0 ? Giocatore.Talpa : Giocatore.Gatto;
		talpeRosseUscite = 0;
		talpeBluUscite = 0;
		if (CPU)
			StartCoroutine(GiocaCPU());
    }

	void Update() {
		if (!InGioco)
			return;
		if (timer < sogliaTempo) {
			timer += Time.deltaTime;
			return;
		}
		// With no free hole, timer is held at the threshold so a mole spawns on the first frame
		// one frees up.
		if (listaTalpeNascoste.Count == 0) {
			timer = sogliaTempo;
			return;
		}
        int randomIndex = UnityEngine.Random.Range(0, listaTalpeNascoste.Count);
		// Only the colour is set; the hole itself decides when to pop out and takes itself off the
		// list.
		listaTalpeNascoste[randomIndex].coloreTalpa = prossimoColore;
		if (prossimoColore == Giocatore.Talpa) {
			prossimoColore = Giocatore.Gatto;
			// A hole already out is recoloured without counting as a new exit.
			talpeBluUscite += listaTalpeNascoste[randomIndex].IsFuori() ? 0 : 1;
		} else {
			prossimoColore = Giocatore.Talpa;
			talpeRosseUscite += listaTalpeNascoste[randomIndex].IsFuori() ? 0 : 1;
		}
		timer = 0.0f;
		sogliaTempo = UnityEngine.Random.Range(intervalloTempo.x, intervalloTempo.y) * (1/difficolta);
		// Difficolta grows from 1 by round / difficoltaMassima and caps at 2, reached after
		// difficoltaMassima rounds.
		difficolta = Mathf.Clamp(1 + (round / (float) difficoltaMassima), 0, 2.0f);
		// Difficolta / 2 maps 1..2 onto 0.5..1, so the easy interval itself is never used once
		// past the first spawn.
		intervalloTempo = Vector2.Lerp(intervalloTempoFacile, intervalloTempoDifficile, Mathf.Clamp01(difficolta/2.0f));
	}

	public void EsciTalpa() {
		toccoCPU.Tocca(Vector3.zero);
		if (prossimoColore == Giocatore.Talpa) {
			prossimoColore = Giocatore.Gatto;
			talpeBluUscite += 1;
		} else {
			prossimoColore = Giocatore.Talpa;
			talpeRosseUscite += 1;
		}
	}

	private void Sbuca() {
		// A random free (hidden) hole takes the next colour, which alternates, for the mole it
		// sends up next.
		List<BucaTalpa> libere = listaTalpeNascoste.FindAll(buca => buca.IsNascosta());
		if (libere.Count == 0)
			return;
		libere[UnityEngine.Random.Range(0, libere.Count)].coloreTalpa = prossimoColore;
		if (prossimoColore == Giocatore.Talpa) {
			prossimoColore = Giocatore.Gatto;
			talpeBluUscite += 1;
		} else {
			prossimoColore = Giocatore.Talpa;
			talpeRosseUscite += 1;
		}
	}

	/// <summary>
	/// The CPU plays blue in its half of the screen: once a blue mole is out there, it reacts in
	/// (1 - difficoltaCalcolata) * 2 seconds and taps the mole's hole with its virtual touch.
	/// </summary>
	private IEnumerator GiocaCPU() {
		while (true) {
			BucaTalpa bersaglio = null;
			yield return new WaitUntil(() => InGioco && (bersaglio = Array.Find(buche, buca => buca.coloreTalpa == Giocatore.Gatto && buca.posizioneTalpa == BucaTalpa.PosizioneTalpa.Uscita && Camera.main.WorldToScreenPoint(CentroBuca(buca)).y >= Screen.height / 2f)) != null);
			yield return new WaitForSeconds((1 - difficoltaCalcolata) * 2);
			toccoCPU.SetPosizione(CentroBuca(bersaglio));
			toccoCPU.Tocca(Vector3.zero);
			yield return null;
		}
	}

	/// <summary>The centre of a hole in the world, where Colpito looks for a tap.</summary>
	private Vector3 CentroBuca(BucaTalpa talpa) {
		return this.transform.TransformPoint(new Vector2(talpa.transform.localPosition.x / Screen.height, -0.1f + talpa.transform.localPosition.y / Screen.height));
	}

	public void Colpisci(Tocco tocco) {
		if (tocco is ToccoVirtuale)
			((ToccoVirtuale)tocco).Tocca(Vector3.zero);
        BucaTalpa colpito = Colpito(tocco.posizioneInWorld);
		if (colpito == null || !InGioco)
			return;
		//Cerco di colpi: a mole of the player's own colour, hit while it is out, scores
		if (tocco.giocatore == Giocatore.Talpa) {
			if (colpito.coloreTalpa == Giocatore.Talpa && colpito.posizioneTalpa == BucaTalpa.PosizioneTalpa.Uscita) {
				colpito.Colpita();
				Punto(Giocatore.Talpa);
				GetComponent<AudioSource>().PlayOneShot(suonoColpito, 1.0f);
			}
		} else {
			if (colpito.coloreTalpa == Giocatore.Gatto && colpito.posizioneTalpa == BucaTalpa.PosizioneTalpa.Uscita) {
				colpito.Colpita();
				Punto(Giocatore.Gatto);
				GetComponent<AudioSource>().PlayOneShot(suonoColpito, 1.0f);
			}
		}
	}

	public BucaTalpa Colpito(Vector3 posizione) {
		//Controllo se ho colpito una talpa
		foreach (BucaTalpa talpa in buche) {
			// Hole positions are scaled by screen height and dropped by 0.1 before the overlap
			// test on layer 9 only; OnDrawGizmos must use the same formula.
			Vector2 centro = CentroBuca(talpa);
			Collider2D c = Physics2D.OverlapCircle(centro, (raggioBuca / 10.0f), 1 << 9);
			// Returns the first hole in array order whose circle overlaps, whose mole is not
			// hidden and within whose circle the position lies.
			if (c == null || talpa.IsNascosta() || Vector2.Distance(posizione, centro) > raggioBuca / 10.0f)
				continue;
			return talpa;
		}
		return null;
	}

	public void Punto(Giocatore giocatore) {
		switch (giocatore) {
			case Giocatore.Gatto:
				// Gatto's points go to puntiTerra; every other player, Talpa included, counts as
				// puntiTalpa.
				puntiTerra += 1;
				break;

			default:
				puntiTalpa += 1;
				break;
		}
		// Every point advances the round, which drives the difficulty ramp.
		round += 1;
	}

	public void OnDrawGizmos() {
		Gizmos.color = Color.red;
        foreach (BucaTalpa talpa in buche) {
			Gizmos.DrawWireSphere(this.transform.TransformPoint(new Vector2(talpa.transform.localPosition.x / Screen.height, -0.1f + talpa.transform.localPosition.y / Screen.height)), raggioBuca / 10.0f);
		}
	}
}
