using UnityEngine;

public class IngredientePizza : MonoBehaviour
{
	public void AssegnaTocco(Tocco toccoCollegato, ControllerPizza controller)
	{
	}

	public void VaiInPosizione(Vector3 posizione)
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// The sound plays by default, matching DistruggiIngrediente on the controller.
	/// </summary>
	public void Distruggi(bool usaSuono = true)
	{
	}

	public void MettiSullaPizza()
	{
	}

	public IngredientePizza.TipoIngredientePizza tipoIngrediente;

	public Transform sprite;

	public Transform ombra;

	public Vector3 offsetOmbra;

	private Tocco toccoCollegato;

	private ControllerPizza controller;

	/// <summary>
	/// Unity stores enum fields as integers. Adding or reordering members before Nessuno changes
	/// the meaning of values already saved in scenes and prefabs.
	/// </summary>
	public enum TipoIngredientePizza
	{
		Pomodoro,
		Mozzarella,
		Fungo,
		Acciuga,
		Basilico,
		Salame,
		/// <summary>
		/// A member that stands for no ingredient, kept last in the list.
		/// </summary>
		Nessuno
	}
}
