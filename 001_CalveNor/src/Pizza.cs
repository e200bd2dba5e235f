using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// A player's pizza: the ingredients dropped in its hollow take its free places, its bell ends the
/// round, and at the end it is compared with the order.
/// </summary>
public class Pizza : MonoBehaviour
{
	/// <summary>
	/// The plate takes its player's colour (the red pizza is red's), and the pizza starts empty
	/// with its bell quiet.
	/// </summary>
	public void Start()
	{
		partiDaColorare.Colora(this == controller.pizzaRossa ? Giocatore.ROSSO : Giocatore.BLU);
		if (ingredientiSullaPizza == null || ingredientiSullaPizza.Length != posizioni.Length)
			ingredientiSullaPizza = new IngredientePizza[posizioni.Length];
		DisattivaAllertaCampanello();
	}

	/// <summary>
	/// Returns whether the ingredient was placed. The acceptance radius is supplied by the caller
	/// rather than held by the pizza. A drop within that radius of the centre takes the free place
	/// nearest to it; a full pizza takes nothing.
	/// </summary>
	public bool AggiungiIngrediente(IngredientePizza ingrediente, Vector3 posizione, float raggioAccettazione)
	{
		if (Vector2.Distance(posizione, transform.position) > raggioAccettazione)
			return false;
		int libera = -1;
		for (int i = 0; i < posizioni.Length; i++)
		{
			if (ingredientiSullaPizza[i] == null && (libera < 0 || Vector2.Distance(posizione, posizioni[i].position) < Vector2.Distance(posizione, posizioni[libera].position)))
				libera = i;
		}
		if (libera < 0)
			return false;
		ingredientiSullaPizza[libera] = ingrediente;
		ingrediente.transform.SetParent(posizioni[libera], true);
		ingrediente.VaiInPosizione(posizioni[libera].position);
		ingrediente.MettiSullaPizza();
		return true;
	}

	/// <summary>
	/// The ingredients go back to their pool, silently.
	/// </summary>
	public void Svuota()
	{
		for (int i = 0; i < ingredientiSullaPizza.Length; i++)
		{
			if (ingredientiSullaPizza[i] != null)
				ingredientiSullaPizza[i].Distruggi(false);
			ingredientiSullaPizza[i] = null;
		}
	}

	/// <summary>
	/// Slides the pizza along x to that position in that time, along the curve.
	/// </summary>
	public void Muovi(float posizione, float tempo, AnimationCurve curvaEntrataPiatto)
	{
		transform.DOKill();
		transform.DOMoveX(posizione, tempo).SetEase(curvaEntrataPiatto);
	}

	/// <summary>
	/// The sign by the bell that tells the player the pizza is ready to ring for.
	/// </summary>
	public void AttivaAllertaCampanello()
	{
		allertaCampanello.gameObject.SetActive(true);
	}

	public void DisattivaAllertaCampanello()
	{
		allertaCampanello.gameObject.SetActive(false);
	}

	public bool IsPizzaPiena()
	{
		return System.Array.TrueForAll(ingredientiSullaPizza, ingrediente => ingrediente != null);
	}

	/// <summary>
	/// The ingredients that the order asked for jump, each counted once.
	/// </summary>
	public void PunchIngredientiCorretti(IngredientePizza.TipoIngredientePizza[] ingredientiGiusti)
	{
		List<IngredientePizza.TipoIngredientePizza> richiesti = new List<IngredientePizza.TipoIngredientePizza>(ingredientiGiusti);
		foreach (IngredientePizza ingrediente in ingredientiSullaPizza)
		{
			if (ingrediente != null && richiesti.Remove(ingrediente.tipoIngrediente))
				ingrediente.sprite.DOPunchScale(Vector3.one * 0.3f, 0.5f, 4, 0.5f);
		}
	}

	/// <summary>
	/// Scores this pizza against the requested list and returns an integer for comparing the two
	/// players: one point for each ordered ingredient on it (each counted once), one less for each
	/// ingredient that the order did not ask for.
	/// </summary>
	public int CalcolaCorrettezza(IngredientePizza.TipoIngredientePizza[] ingredientiGiusti)
	{
		List<IngredientePizza.TipoIngredientePizza> richiesti = new List<IngredientePizza.TipoIngredientePizza>(ingredientiGiusti);
		int correttezza = 0;
		foreach (IngredientePizza ingrediente in ingredientiSullaPizza)
		{
			if (ingrediente != null)
				correttezza += richiesti.Remove(ingrediente.tipoIngrediente) ? 1 : -1;
		}
		return correttezza;
	}

	/// <summary>
	/// The ingredient leaves its place (if it is on this pizza) and the pizza.
	/// </summary>
	public void TogliIngrediente(IngredientePizza ingrediente)
	{
		int indice = System.Array.IndexOf(ingredientiSullaPizza, ingrediente);
		if (indice < 0)
			return;
		ingredientiSullaPizza[indice] = null;
		ingrediente.transform.SetParent(controller.transform, true);
	}

	/// <summary>
	/// The ingredient on the pizza nearest to that point within the radius, if any.
	/// </summary>
	public IngredientePizza CercaIngrediente(Vector3 posizioneInCuiCercare, float raggio)
	{
		IngredientePizza trovato = null;
		float distanzaMinima = raggio;
		foreach (IngredientePizza ingrediente in ingredientiSullaPizza)
		{
			if (ingrediente == null)
				continue;
			float distanza = Vector2.Distance(posizioneInCuiCercare, ingrediente.transform.position);
			if (distanza <= distanzaMinima)
			{
				trovato = ingrediente;
				distanzaMinima = distanza;
			}
		}
		return trovato;
	}

	/// <summary>
	/// The bell rings and the round ends.
	/// </summary>
	public void CampanelloSuonato()
	{
		suonoCampanello.Play();
		campanello.DOPunchScale(Vector3.one * 0.2f, 0.3f, 4, 0.5f);
		controller.FineRound();
	}

	public ControllerPizza controller;

	public AudioClip suonoCampanello;

	public Transform campanello;

	public SpriteRenderer allertaCampanello;

	public PartiDaColorare partiDaColorare;

	public GameObject ruotaPizza;

	/// <summary>
	/// Placement points on the pizza.
	/// </summary>
	public Transform[] posizioni;

	/// <summary>
	/// The ingredients currently placed on this pizza.
	/// </summary>
	public IngredientePizza[] ingredientiSullaPizza;
}
