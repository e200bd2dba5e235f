using System.Collections;
using UnityEngine;

/// <summary>
/// Bombard ball thrown in an arc between two points, with a shadow below it.
/// </summary>
public class PallaBombarda : MonoBehaviour
{
	/// <summary>
	/// A ball taken from the pool waits with its flight's collider off; when it is thrown in the
	/// frame it is taken, Lancia has already switched it on.
	/// </summary>
	private void Start()
	{
		if (!isLanciando)
			colliderInAria.enabled = false;
		inizializzato = true;
	}

	private void SvuotaColliderColpitiAllImpatto()
	{
		colliderColpitiAllImpatto = new Collider2D[0];
	}

	/// <summary>
	/// Throws the ball for that bombard from puntoDiPartenza to puntoDiArrivo at velocita units a
	/// second; where it lands, the other player's soldiers within raggioImpatto blow up.
	/// </summary>
	public void Lancia(Vector3 puntoDiPartenza, Vector3 puntoDiArrivo, float velocita, Bombarda bombarda)
	{
		this.bombarda = bombarda;
		StopAllCoroutines();
		StartCoroutine(LanciaCoroutine(puntoDiPartenza, puntoDiArrivo, velocita));
	}

	/// <summary>
	/// The shadow runs along the ground from start to end while the ball rises above it by
	/// offsetOmbraIniziale, up to offsetOmbraFinale halfway, and comes back down, growing and
	/// shrinking as it goes; then the ball lands.
	/// </summary>
	private IEnumerator LanciaCoroutine(Vector3 puntoDiPartenza, Vector3 puntoDiArrivo, float velocita)
	{
		isLanciando = true;
		colliderInAria.enabled = true;
		trail.Clear();
		trail.emitting = true;
		Vector3 scalaIniziale = transform.localScale;
		float durata = velocita > 0f ? Vector3.Distance(puntoDiPartenza, puntoDiArrivo) / velocita : 0f;
		for (float progresso = 0f; ; )
		{
			float arco = Mathf.Sin(progresso * Mathf.PI);
			offsetOmbra = Mathf.Lerp(offsetOmbraIniziale, offsetOmbraFinale, arco);
			transform.position = Vector3.Lerp(puntoDiPartenza, puntoDiArrivo, progresso) + Vector3.up * offsetOmbra;
			transform.localScale = scalaIniziale * (1f + 0.5f * arco);
			if (progresso >= 1f)
				break;
			yield return null;
			progresso = durata > 0f ? Mathf.Min(1f, progresso + Time.deltaTime / durata) : 1f;
		}
		transform.localScale = scalaIniziale;

		SvuotaColliderColpitiAllImpatto();
		colliderColpitiAllImpatto = Physics2D.OverlapCircleAll(puntoDiArrivo, raggioImpatto, LayerMask.GetMask(layerSoldati));
		foreach (Collider2D colpito in colliderColpitiAllImpatto)
		{
			SoldatoMedievale soldato = colpito.GetComponent<SoldatoMedievale>();
			if (soldato != null && soldato.bombarda != bombarda)
				soldato.Esplodi(puntoDiArrivo);
		}
		particellaEsplosione.transform.position = puntoDiArrivo;
		particellaEsplosione.Play();
		AudioManager.SpawnSound(suonoMassoRotto, puntoDiArrivo, Random.Range(0.9f, 1.1f));
		bombarda.Polverone(puntoDiArrivo);

		colliderInAria.enabled = false;
		trail.emitting = false;
		isLanciando = false;
		gameObject.SetActive(false);
	}

	/// <summary>
	/// The shadow stays on the ground, offsetOmbra below the ball.
	/// </summary>
	private void LateUpdate()
	{
		ombra.position = transform.position - Vector3.up * offsetOmbra;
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
