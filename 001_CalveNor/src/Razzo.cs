using System.Collections;
using UnityEngine;

public class Razzo : MonoBehaviour
{
	/// <summary>
	/// The rocket takes its player's side: it bears its side's tag (the player's name) and explodes
	/// on what bears the other's (that side's rockets, dragon and wall). It is held until ready.
	/// </summary>
	public void Inizializza(Giocatore giocatore)
	{
		this.giocatore = giocatore;
		tagAmica = giocatore.ToString();
		tagAvversario = (giocatore == Giocatore.ROSSO ? Giocatore.BLU : Giocatore.ROSSO).ToString();
		gameObject.tag = tagAmica;
		isPartito = false;
		isEsplodendo = false;
		bloccato = true;
		inizializzato = true;
	}

	/// <summary>
	/// Ready in its slot: a tap may launch it.
	/// </summary>
	public void Pronto()
	{
		bloccato = false;
	}

	/// <summary>
	/// The rocket appears in its pinwheel's slot, still and untouchable.
	/// </summary>
	public void Spawna()
	{
		myTransform.SetParent(girandola.incavo, false);
		myTransform.localPosition = Vector3.zero;
		myTransform.localRotation = Quaternion.identity;
		myRigid.isKinematic = true;
		myRigid.velocity = Vector2.zero;
		myCollider.enabled = false;
		mesh.SetActive(true);
		gameObject.SetActive(true);
	}

	/// <summary>
	/// In flight the rocket keeps to its nose at its speed, the velocity brought back to it by
	/// velocitaCorrezione a second; out of the camera's view it is gone.
	/// </summary>
	private void Update()
	{
		if (!inizializzato || !isPartito || isEsplodendo)
		{
			return;
		}
		myRigid.velocity = Vector2.Lerp(myRigid.velocity, (Vector2)myTransform.up * velocitaRazzo, velocitaCorrezione * Time.deltaTime);
		Camera telecamera = Camera.main;
		Vector3 posizioneVista = telecamera.WorldToViewportPoint(myTransform.position);
		if (posizioneVista.x < -0.2f || posizioneVista.x > 1.2f || posizioneVista.y < -0.2f || posizioneVista.y > 1.2f)
		{
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Unity calls Reset in the editor when the component is added or reset, not during play.
	/// </summary>
	private void Reset()
	{
		myTransform = transform;
		myRigid = GetComponent<Rigidbody2D>();
		myCollider = GetComponent<BoxCollider2D>();
		suonoSibilo = GetComponent<AudioSource>();
		girandola = GetComponentInParent<GirandolaRazzi>();
	}

	/// <summary>
	/// The rocket leaves its slot the way its nose points, hissing and trailing fire.
	/// </summary>
	public void Parti()
	{
		if (!inizializzato || bloccato || isPartito)
		{
			return;
		}
		isPartito = true;
		myTransform.SetParent(girandola.container, true);
		myRigid.isKinematic = false;
		myRigid.gravityScale = 0f;
		myRigid.velocity = myTransform.up * velocitaRazzo;
		myCollider.enabled = true;
		particelleFuoco.Play();
		suonoSibilo.Play();
		AudioManager.Instance.Play(suonoPartenza);
	}

	public void Esplodi()
	{
		if (isEsplodendo)
		{
			return;
		}
		isEsplodendo = true;
		StartCoroutine(EsplodiCoroutine());
	}

	/// <summary>
	/// The rocket stops and vanishes in its burst, and is gone when the burst is over.
	/// </summary>
	private IEnumerator EsplodiCoroutine()
	{
		myRigid.velocity = Vector2.zero;
		myRigid.isKinematic = true;
		myCollider.enabled = false;
		mesh.SetActive(false);
		particelleFuoco.Stop();
		suonoSibilo.Stop();
		particelleEsplosione.Play();
		AudioManager.PlaySfxVariable(suoniEsplosione, 0.9f, 1.1f);
		yield return new WaitForSeconds(particelleEsplosione.main.duration);
		Destroy(gameObject);
	}

	/// <summary>
	/// Unity calls this only for trigger contacts; the colliding body must carry a Rigidbody2D.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D collider)
	{
		if (isPartito && collider.CompareTag(tagAvversario))
		{
			Esplodi();
		}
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
