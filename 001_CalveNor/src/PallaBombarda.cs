using System.Collections;
using UnityEngine;

/// <summary>
/// Bombard ball thrown in an arc between two points, with a shadow below it.
/// </summary>
public class PallaBombarda : MonoBehaviour
{
	private void Start()
	{
	}

	private void SvuotaColliderColpitiAllImpatto()
	{
	}

	public void Lancia(Vector3 puntoDiPartenza, Vector3 puntoDiArrivo, float velocita, Bombarda bombarda)
	{
	}

	/// <summary>
	/// Always returns null, so starting this as a coroutine runs nothing and the ball never flies.
	/// </summary>
	private IEnumerator LanciaCoroutine(Vector3 puntoDiPartenza, Vector3 puntoDiArrivo, float velocita)
	{
		return null;
	}

	private void LateUpdate()
	{
	}

	private void OnDrawGizmos()
	{
	}

	public Transform ombra;

	/// <summary>
	/// Radius of the circle, in world units, in which soldiers are hit on landing.
	/// </summary>
	public float raggioImpatto;

	public float offsetOmbraIniziale;

	public float offsetOmbraFinale;

	public ParticleSystem particellaEsplosione;

	public string layerSoldati;

	public CircleCollider2D colliderInAria;

	public AudioClip suonoMassoRotto;

	public TrailRenderer trail;

	[ReadOnly]
	public Bombarda bombarda;

	private Tween tweenLancio;

	private Tween tweenScala;

	private Tween tweenOmbra;

	private bool inizializzato;

	[ReadOnly]
	[SerializeField]
	private Collider2D[] colliderColpitiAllImpatto;

	private float offsetOmbra;

	private bool isLanciando;
}
