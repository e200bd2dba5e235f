using UnityEngine;

public class Pizza : MonoBehaviour
{
	public void Start()
	{
	}

	/// <summary>
	/// Returns whether the ingredient was placed. The acceptance radius is supplied by the caller
	/// rather than held by the pizza.
	/// </summary>
	public bool AggiungiIngrediente(IngredientePizza ingrediente, Vector3 posizione, float raggioAccettazione)
	{
		return false;
	}

	public void Svuota()
	{
	}

	public void Muovi(float posizione, float tempo, AnimationCurve curvaEntrataPiatto)
	{
	}

	public void AttivaAllertaCampanello()
	{
	}

	public void DisattivaAllertaCampanello()
	{
	}

	public bool IsPizzaPiena()
	{
		return false;
	}

	public void PunchIngredientiCorretti(IngredientePizza.TipoIngredientePizza[] ingredientiGiusti)
	{
	}

	/// <summary>
	/// Scores this pizza against the requested list and returns an integer for comparing the two
	/// players.
	/// </summary>
	public int CalcolaCorrettezza(IngredientePizza.TipoIngredientePizza[] ingredientiGiusti)
	{
		return 0;
	}

	public void TogliIngrediente(IngredientePizza ingrediente)
	{
	}

	public IngredientePizza CercaIngrediente(Vector3 posizioneInCuiCercare, float raggio)
	{
		return null;
	}

	public void CampanelloSuonato()
	{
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
