using System.Collections;
using UnityEngine;

public class Razzo : MonoBehaviour
{
	public void Inizializza(Giocatore giocatore)
	{
	}

	public void Pronto()
	{
	}

	public void Spawna()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// Unity calls Reset in the editor when the component is added or reset, not during play.
	/// </summary>
	private void Reset()
	{
	}

	public void Parti()
	{
	}

	public void Esplodi()
	{
	}

	private IEnumerator EsplodiCoroutine()
	{
		return null;
	}

	/// <summary>
	/// Unity calls this only for trigger contacts; the colliding body must carry a Rigidbody2D.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D collider)
	{
	}

	[Header("Velocità razzo")]
	public float velocitaRazzo;

	public float velocitaCorrezione;

	/// <summary>
	/// Shown in the inspector but read-only.
	/// </summary>
	[ReadOnly]
	public Giocatore giocatore;

	[Header("Componenti base")]
	public Transform myTransform;

	public Rigidbody2D myRigid;

	public ParticleSystem particelleEsplosione;

	public ParticleSystem particelleFuoco;

	public BoxCollider2D myCollider;

	public GameObject mesh;

	public SpriteRenderer spriteRazzo;

	public AudioClip[] suoniEsplosione;

	public AudioClip suonoPartenza;

	public AudioSource suonoSibilo;

	public GirandolaRazzi girandola;

	private bool isEsplodendo;

	private bool isPartito;

	private string tagAvversario;

	private string tagAmica;

	private bool inizializzato;

	private bool bloccato;

	[ButtonInspector]
	[SerializeField]
	private bool inspector_bottone_24;
}
