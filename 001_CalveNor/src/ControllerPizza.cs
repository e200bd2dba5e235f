using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs one pizza round between two players or a player and the CPU. It drives ingredient dragging,
/// the order sheet, plate movement and the end of the round.
/// </summary>
public class ControllerPizza : ControllerLivello
{
	private void CalcolaDifficolta()
	{
	}

	public override void Start()
	{
	}

	public override void Inizializza()
	{
	}

	private void Update()
	{
	}

	public Transform TrovaPosizioneIngrediente(IngredientePizza.TipoIngredientePizza ingredienteDaCercare)
	{
		return null;
	}

	public void NascondiTutto()
	{
	}

	private void ColoraPizze()
	{
	}

	private IEnumerator EntraOrdinazioneCoroutine()
	{
		return null;
	}

	public void OnPress(Tocco tocco)
	{
	}

	public void OnRelease(Tocco tocco)
	{
	}

	public ControllerPizza.CoppiaToccoIngrediente TrovaCoppiaToccoIngrediente(Tocco tocco)
	{
		return null;
	}

	/// <summary>
	/// The sound plays by default. Pass false to remove an ingredient silently.
	/// </summary>
	public void DistruggiIngrediente(IngredientePizza ingrediente, bool usaSuono = true)
	{
	}

	public void AggiungiIngrediente(IngredientePizza ingrediente)
	{
	}

	public void PrendiIngrediente(IngredientePizza ingrediente)
	{
	}

	public void FineRound()
	{
	}

	private IEnumerator FineRoundCoroutine()
	{
		return null;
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
