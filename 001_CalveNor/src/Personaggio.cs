using UnityEngine;

public class Personaggio : MonoBehaviour
{
	private void Start()
	{
	}

	public void ImpostaDirezione()
	{
	}

	private void Update()
	{
	}

	public void Corri(Vector2 direzione)
	{
	}

	private void FixedUpdate()
	{
	}

	public void Fermati()
	{
	}

	public void Blocca()
	{
	}

	public void Sposta(Vector3 direzione)
	{
	}

	private void OnTriggerEnter2D(Collider2D collider)
	{
	}

	public void Colora()
	{
	}

	private void OnValidate()
	{
	}

	public void Resetta()
	{
	}

	[Header("Personaggio")]
	public Giocatore giocatore;

	public float modificatoreVelocita;

	public float velocitaCorsa;

	public float lerpRotazione;

	public float velocitaMassima;

	public float potenzaSpallata;

	public bool passiRumorosi;

	/// <summary>
	/// The attribute names the bool field by string, so renaming passiRumorosi without updating
	/// this text breaks the link.
	/// </summary>
	[EnableIf("passiRumorosi")]
	public float volumePassiMassimo;

	/// <summary>
	/// Shown read-only in the inspector so runtime state can be watched without being edited there.
	/// </summary>
	[SerializeField]
	[ReadOnly]
	private float velocitaAttuale;

	[SerializeField]
	[ReadOnly]
	private bool isRunning;

	[SerializeField]
	[ReadOnly]
	public bool canTap;

	[Header("Prefab")]
	public Transform ombra;

	private Rigidbody2D myRigid;

	[EnableIf("passiRumorosi")]
	public AudioSource suonoPassi;

	[Header("Animazione")]
	public Transform mesh;

	public Animation animazione;

	public AnimationClip animazioneIdle;

	public AnimationClip animazioneCorsa;

	public float velocitaAnimazioneCorsa;

	[Header("Colori")]
	public Color coloreRosso;

	public Color coloreBlu;

	public SpriteRenderer[] partiDaColorare;

	private Vector2 direzione;

	private Vector3 posizioneIniziale;

	private string nomeAnimazioneCorsa;

	private string nomeAnimazioneIdle;

	/// <summary>
	/// Unity stores enum fields by their integer value, so inserting or reordering members changes
	/// what saved scenes and prefabs load.
	/// </summary>
	public enum Ruolo
	{
		Attaccante,
		Difensore,
		Portiere
	}
}
