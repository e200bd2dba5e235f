using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Runs one pizza round between two players or a player and the CPU. It drives ingredient dragging,
/// the order sheet, plate movement and the end of the round.
/// </summary>
public class ControllerPizza : ControllerLivello
{
	/// <summary>
	/// The CPU's touch moves faster as the difficulty grows.
	/// </summary>
	private void CalcolaDifficolta()
	{
		velocitaToccoCPU = velocitaToccoCPUIniziale * difficoltaCalcolata;
	}

	/// <summary>
	/// The touches reach the controller through the Touchable on its object (OnPress, OnRelease);
	/// the CPU's virtual touch, blue's, presses that same Touchable.
	/// </summary>
	public override void Start()
	{
		listaCoppieToccoIngredienti = new List<ControllerPizza.CoppiaToccoIngrediente>();
		toccoCPU.giocatore = Giocatore.BLU;
		toccoCPU.specificaTouchable = true;
		toccoCPU.listaTouchable = new ToccoVirtuale.ListaTouchables { lista = new[] { triggerTouchable } };
		base.Start();
	}

	/// <summary>
	/// A round: a new kind of pizza, and a new order comes in.
	/// </summary>
	public override void Inizializza()
	{
		CalcolaDifficolta();
		ColoraPizze();
		StartCoroutine(EntraOrdinazioneCoroutine());
	}

	/// <summary>
	/// While a round is on, a full pizza's bell calls to be rung, and the CPU plays blue: it takes
	/// the order's ingredients one by one from their containers to its pizza, then rings.
	/// </summary>
	private void Update()
	{
		if (!inizializzato || isCampanelloSuonato || vinto)
			return;
		foreach (Pizza pizza in new[] { pizzaRossa, pizzaBlu })
		{
			if (pizza.IsPizzaPiena())
				pizza.AttivaAllertaCampanello();
			else
				pizza.DisattivaAllertaCampanello();
		}
		if (!CPU)
			return;

		Vector3 obiettivo;
		if (CPU_ingredientiCompletati)
			obiettivo = pizzaBlu.campanello.position;
		else if (!CPU_ingredienteInMano)
			obiettivo = TrovaPosizioneIngrediente(ingredientiMemory[indicePosizione]).position;
		else
			obiettivo = pizzaBlu.transform.position;
		obiettivo.z = toccoCPU.transform.position.z;
		Vector3 posizione = Vector3.MoveTowards(toccoCPU.transform.position, obiettivo, velocitaToccoCPU * Time.deltaTime);
		toccoCPU.SetPosizione(posizione);
		if (posizione != obiettivo)
			return;

		if (CPU_ingredientiCompletati)
		{
			toccoCPU.Tap();
		}
		else if (!CPU_ingredienteInMano)
		{
			toccoCPU.Press();
			CPU_ingredienteInMano = TrovaCoppiaToccoIngrediente(toccoCPU) != null;
			if (!CPU_ingredienteInMano)
				toccoCPU.Release();
		}
		else
		{
			toccoCPU.Release();
			CPU_ingredienteInMano = false;
			indicePosizione++;
			CPU_ingredientiCompletati = indicePosizione >= ingredientiMemory.Length || pizzaBlu.IsPizzaPiena();
		}
	}

	/// <summary>
	/// The container whose ingredients are of that kind, or null.
	/// </summary>
	public Transform TrovaPosizioneIngrediente(IngredientePizza.TipoIngredientePizza ingredienteDaCercare)
	{
		foreach (ContenitoreIngrediente contenitore in contenitoriIngredienti)
		{
			if (contenitore.poolIngredienti.prefab.GetComponent<IngredientePizza>().tipoIngrediente == ingredienteDaCercare)
				return contenitore.transform;
		}
		return null;
	}

	/// <summary>
	/// The order leaves the sheet and the sheet goes; the bells' signs go out.
	/// </summary>
	public void NascondiTutto()
	{
		foreach (IngredienteOrdinazione ingrediente in ingredientiOrdinazione)
			ingrediente.PosizionaIngrediente(IngredientePizza.TipoIngredientePizza.Nessuno);
		foreach (Pizza pizza in new[] { pizzaRossa, pizzaBlu })
			pizza.DisattivaAllertaCampanello();
		foglioOrdinazione.gameObject.SetActive(false);
	}

	/// <summary>
	/// Both pizzas are of one kind, picked at random: its crust's and its inside's colours.
	/// </summary>
	private void ColoraPizze()
	{
		tipoPizza = UnityEngine.Random.Range(0, coloriCrostone.Length);
		foreach (SpriteRenderer crostone in crostoni)
			crostone.color = coloriCrostone[tipoPizza];
		foreach (SpriteRenderer parte in inner)
			parte.color = coloriInner[tipoPizza];
	}

	/// <summary>
	/// An order of as many ingredients as the sheet has slots, each drawn at random, shows on the
	/// sheet; the pizzas and the ingredients' tray slide in; when they are in (tempoOrdinazione)
	/// the round is on, the CPU starting from the order's first ingredient.
	/// </summary>
	private IEnumerator EntraOrdinazioneCoroutine()
	{
		isCampanelloSuonato = true;
		ingredientiMemory = new IngredientePizza.TipoIngredientePizza[ingredientiOrdinazione.Length];
		for (int i = 0; i < ingredientiMemory.Length; i++)
		{
			ingredientiMemory[i] = (IngredientePizza.TipoIngredientePizza)UnityEngine.Random.Range(0, (int)IngredientePizza.TipoIngredientePizza.Nessuno);
			ingredientiOrdinazione[i].PosizionaIngrediente(ingredientiMemory[i]);
		}
		foglioOrdinazione.gameObject.SetActive(true);
		suonoOrdinazione.Play();
		Debug.Log("[Pizza] Ordinazione: " + string.Join(", ", ingredientiMemory));

		float dentro = posizionePiattoIngredientiDentro.position.x;
		pizzaRossa.Muovi(dentro, tempoOrdinazione, curvaEntrataPiatto);
		pizzaBlu.Muovi(dentro, tempoOrdinazione, curvaEntrataPiatto);
		piattoIngredienti.DOKill();
		piattoIngredienti.position = posizionePiattoIngredientiFuori.position;
		piattoIngredienti.DOMove(posizionePiattoIngredientiDentro.position, tempoOrdinazione).SetEase(curvaEntrataPiatto);
		suonoPiatto.Play();
		yield return new WaitForSeconds(tempoOrdinazione);

		indicePosizione = 0;
		CPU_ingredienteInMano = false;
		CPU_ingredientiCompletati = false;
		isCampanelloSuonato = false;
	}

	/// <summary>
	/// A touch on its player's bell rings it; on a container it takes an ingredient of that kind;
	/// on an ingredient of its player's pizza it takes it back off. Against the CPU, a finger on
	/// blue's half takes nothing: that half is the CPU's.
	/// </summary>
	public void OnPress(Tocco tocco)
	{
		if (!canTap || isCampanelloSuonato || vinto || TrovaCoppiaToccoIngrediente(tocco) != null)
			return;
		if (CPU && !tocco.isCpu && tocco.giocatore == Giocatore.BLU)
			return;
		Pizza pizza = tocco.giocatore == Giocatore.ROSSO ? pizzaRossa : pizzaBlu;
		Vector3 posizione = tocco.posizioneInWorld;
		if (Vector2.Distance(posizione, pizza.campanello.position) <= raggioContenitore)
		{
			pizza.CampanelloSuonato();
			return;
		}

		IngredientePizza ingrediente = null;
		foreach (ContenitoreIngrediente contenitore in contenitoriIngredienti)
		{
			if (Vector2.Distance(posizione, contenitore.transform.position) <= raggioContenitore)
			{
				ingrediente = contenitore.CreaIngrediente(tocco, this);
				break;
			}
		}
		if (ingrediente == null)
		{
			ingrediente = pizza.CercaIngrediente(posizione, raggioIngrediente);
			if (ingrediente == null)
				return;
			pizza.TogliIngrediente(ingrediente);
			ingrediente.AssegnaTocco(tocco, this);
		}
		listaCoppieToccoIngredienti.Add(new ControllerPizza.CoppiaToccoIngrediente { tocco = tocco, ingrediente = ingrediente });
		PrendiIngrediente(ingrediente);
	}

	/// <summary>
	/// The ingredient the touch held is dropped where the touch lets it go.
	/// </summary>
	public void OnRelease(Tocco tocco)
	{
		ControllerPizza.CoppiaToccoIngrediente coppia = TrovaCoppiaToccoIngrediente(tocco);
		if (coppia == null)
			return;
		listaCoppieToccoIngredienti.Remove(coppia);
		Transform ingrediente = coppia.ingrediente.transform;
		ingrediente.position = new Vector3(tocco.posizioneInWorld.x, tocco.posizioneInWorld.y, ingrediente.position.z);
		AggiungiIngrediente(coppia.ingrediente);
	}

	public ControllerPizza.CoppiaToccoIngrediente TrovaCoppiaToccoIngrediente(Tocco tocco)
	{
		return listaCoppieToccoIngredienti.Find(coppia => coppia.tocco == tocco);
	}

	/// <summary>
	/// The sound plays by default. Pass false to remove an ingredient silently.
	/// </summary>
	public void DistruggiIngrediente(IngredientePizza ingrediente, bool usaSuono = true)
	{
		listaCoppieToccoIngredienti.RemoveAll(coppia => coppia.ingrediente == ingrediente);
		pizzaRossa.TogliIngrediente(ingrediente);
		pizzaBlu.TogliIngrediente(ingrediente);
		particelleDistruzione.transform.position = ingrediente.transform.position;
		particelleDistruzione.Play();
		ingrediente.Distruggi(usaSuono);
	}

	/// <summary>
	/// A dropped ingredient goes on the pizza whose hollow it is in; anywhere else it is thrown
	/// away.
	/// </summary>
	public void AggiungiIngrediente(IngredientePizza ingrediente)
	{
		Vector3 posizione = ingrediente.transform.position;
		if (pizzaRossa.AggiungiIngrediente(ingrediente, posizione, raggioIncavoPizza) || pizzaBlu.AggiungiIngrediente(ingrediente, posizione, raggioIncavoPizza))
			suonoIngredientePosizionato.Play();
		else
			DistruggiIngrediente(ingrediente);
	}

	public void PrendiIngrediente(IngredientePizza ingrediente)
	{
		suonoIngredientePreso.Play();
	}

	/// <summary>
	/// The bell ends the round once.
	/// </summary>
	public void FineRound()
	{
		if (isCampanelloSuonato || vinto)
			return;
		isCampanelloSuonato = true;
		StartCoroutine(FineRoundCoroutine());
	}

	/// <summary>
	/// The ingredients still held are thrown away and both pizzas are compared with the order: its
	/// ingredients on them jump, and the closer one's player scores (a draw scores nobody). Unless
	/// that point won the game, the pizzas and the tray slide out, the order goes, and the next
	/// round begins.
	/// </summary>
	private IEnumerator FineRoundCoroutine()
	{
		foreach (ControllerPizza.CoppiaToccoIngrediente coppia in listaCoppieToccoIngredienti.ToArray())
			DistruggiIngrediente(coppia.ingrediente, false);
		if (CPU)
			toccoCPU.Release();

		int correttezzaRossa = pizzaRossa.CalcolaCorrettezza(ingredientiMemory);
		int correttezzaBlu = pizzaBlu.CalcolaCorrettezza(ingredientiMemory);
		pizzaRossa.PunchIngredientiCorretti(ingredientiMemory);
		pizzaBlu.PunchIngredientiCorretti(ingredientiMemory);
		yield return new WaitForSeconds(1f);

		if (correttezzaRossa != correttezzaBlu)
		{
			Giocatore vincitore = correttezzaRossa > correttezzaBlu ? Giocatore.ROSSO : Giocatore.BLU;
			particelleVittoria.transform.position = (vincitore == Giocatore.ROSSO ? pizzaRossa : pizzaBlu).transform.position;
			particelleVittoria.Play();
			suonoVittoria.Play();
			if (AumentaPunteggioGiocatore(vincitore))
				yield break;
		}
		else
		{
			suonoPareggio.Play();
		}
		yield return new WaitForSeconds(1f);

		NascondiTutto();
		float fuori = posizionePiattoIngredientiFuori.position.x;
		pizzaRossa.Muovi(fuori, tempoOrdinazione, curvaUscitaPiatto);
		pizzaBlu.Muovi(fuori, tempoOrdinazione, curvaUscitaPiatto);
		piattoIngredienti.DOKill();
		piattoIngredienti.DOMove(posizionePiattoIngredientiFuori.position, tempoOrdinazione).SetEase(curvaUscitaPiatto);
		suonoPiatto.Play();
		yield return new WaitForSeconds(tempoOrdinazione);

		pizzaRossa.Svuota();
		pizzaBlu.Svuota();
		Inizializza();
	}

	public ControllerPizza()
	{
	}

	/// <summary>
	/// Marked ReadOnly so the inspector shows it but it cannot be edited there. The editable
	/// starting value is velocitaToccoCPUIniziale.
	/// </summary>
	[ReadOnly]
	public float velocitaToccoCPU;

	public float velocitaToccoCPUIniziale;

	public float raggioContenitore;

	public float tempoOrdinazione;

	public float raggioIngrediente;

	public float raggioIncavoPizza;

	public AnimationCurve curvaEntrataPiatto;

	public AnimationCurve curvaUscitaPiatto;

	/// <summary>
	/// This field is also ReadOnly in the inspector. It holds the ingredient types the round works
	/// with, for inspection while playing.
	/// </summary>
	[ReadOnly]
	public IngredientePizza.TipoIngredientePizza[] ingredientiMemory;

	private bool CPU_ingredienteInMano;

	private bool CPU_ingredientiCompletati;

	public SpriteRenderer[] crostoni;

	public SpriteRenderer[] inner;

	public Color[] coloriCrostone;

	public Color[] coloriInner;

	[ReadOnly]
	public int tipoPizza;

	/// <summary>
	/// This is a virtual touch, so the CPU player can go through the same OnPress and OnRelease
	/// path as a real Tocco.
	/// </summary>
	public ToccoVirtuale toccoCPU;

	public GameObject telecamera;

	public IngredienteOrdinazione[] ingredientiOrdinazione;

	public Transform piattoIngredienti;

	public Transform posizionePiattoIngredientiFuori;

	public Transform posizionePiattoIngredientiDentro;

	public Touchable triggerTouchable;

	public AudioClip suonoOrdinazione;

	public AudioClip suonoVittoria;

	public AudioClip suonoPareggio;

	public AudioClip suonoPiatto;

	public AudioClip suonoIngredientePosizionato;

	public AudioClip suonoIngredientePreso;

	public AudioClip suonoIngredienteButtato;

	public ParticleSystem particelleDistruzione;

	public ParticleSystem particelleVittoria;

	public Transform foglioOrdinazione;

	public Pizza pizzaRossa;

	public Pizza pizzaBlu;

	public ContenitoreIngrediente[] contenitoriIngredienti;

	/// <summary>
	/// Each entry links one active touch to the ingredient it holds. This lets a release be matched
	/// back to its ingredient.
	/// </summary>
	public List<ControllerPizza.CoppiaToccoIngrediente> listaCoppieToccoIngredienti;

	private int indicePosizione;

	private bool isCampanelloSuonato;

	/// <summary>
	/// Marked Serializable so Unity can show and store the list of pairs in the inspector.
	/// </summary>
	[Serializable]
	public class CoppiaToccoIngrediente
	{
		public Tocco tocco;

		public IngredientePizza ingrediente;
	}
}
