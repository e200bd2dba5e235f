using DG.Tweening;
using UnityEngine;

/// <summary>
/// An ingredient taken from a container: it follows the touch that holds it, lifted over its
/// shadow, until it is dropped on a pizza or thrown away.
/// </summary>
public class IngredientePizza : MonoBehaviour
{
	/// <summary>
	/// The touch now holds the ingredient, which stops going anywhere else and is lifted.
	/// </summary>
	public void AssegnaTocco(Tocco toccoCollegato, ControllerPizza controller)
	{
		this.toccoCollegato = toccoCollegato;
		this.controller = controller;
		transform.DOKill();
		ombra.localPosition = offsetOmbra;
	}

	public void VaiInPosizione(Vector3 posizione)
	{
		transform.DOKill();
		transform.DOMove(posizione, 0.15f);
	}

	private void Update()
	{
		if (toccoCollegato == null)
			return;
		Vector3 posizione = toccoCollegato.posizioneInWorld;
		transform.position = new Vector3(posizione.x, posizione.y, transform.position.z);
	}

	/// <summary>
	/// The sound plays by default, matching DistruggiIngrediente on the controller.
	/// </summary>
	public void Distruggi(bool usaSuono = true)
	{
		if (usaSuono && controller != null)
			controller.suonoIngredienteButtato.Play();
		toccoCollegato = null;
		transform.DOKill();
		gameObject.SetActive(false);
	}

	/// <summary>
	/// No touch holds it any more, and it lies flat on the pizza, over its shadow.
	/// </summary>
	public void MettiSullaPizza()
	{
		toccoCollegato = null;
		ombra.localPosition = Vector3.zero;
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
