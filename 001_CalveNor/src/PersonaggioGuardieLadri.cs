using UnityEngine;

public class PersonaggioGuardieLadri : MonoBehaviour
{
	private bool IsLadro()
	{
		return default(bool);
	}

	private bool IsGuardia()
	{
		return default(bool);
	}

	public PersonaggioGuardieLadri.TipoGuardieLadri RuoloInverso()
	{
		return default(PersonaggioGuardieLadri.TipoGuardieLadri);
	}

	public void SetCanTap(bool valore)
	{
	}

	private void Start()
	{
	}

	private void ImpostaPersonaggioGuardia()
	{
	}

	private void ImpostaPersonaggioLadro()
	{
	}

	public void ImpostaPersonaggio(PersonaggioGuardieLadri.TipoGuardieLadri ruolo)
	{
	}

	private void MettiManiche()
	{
	}

	private void Update()
	{
	}

	private void OnCollisionEnter2D(Collision2D collision)
	{
	}

	public void OnTriggerEnter2D(Collider2D collider)
	{
	}

	public void OnTriggerExit2D(Collider2D collider)
	{
	}

	private void Scoperto()
	{
	}

	private void Nascosto()
	{
	}

	private void OnDrawGizmos()
	{
	}

	/// <summary>
	/// Serialized by integer value; inserting or reordering members of the enum changes saved role
	/// assignments.
	/// </summary>
	public PersonaggioGuardieLadri.TipoGuardieLadri ruolo;

	/// <summary>
	/// These bools back inspector buttons rather than game state; their names are matched by the
	/// inspector drawer, so keep them serialized.
	/// </summary>
	[ButtonInspector]
	[SerializeField]
	private bool inspector_bottone_31;

	[ButtonInspector]
	[SerializeField]
	private bool inspector_bottone_32;

	public Personaggio personaggio;

	/// <summary>
	/// Read-only in the inspector: the current behaviour state is meant to be observed while
	/// playing, not set by hand.
	/// </summary>
	[Header("Attributi")]
	[ReadOnly]
	public PersonaggioGuardieLadri.Stato stato;

	public bool CPU;

	public float velocitaMassimaLadro;

	public float velocitaLadro;

	public float velocitaMassimaGuardia;

	public float velocitaGuardia;

	/// <summary>
	/// Settings grouped under this header concern the computer-driven character.
	/// </summary>
	[Header("Comportamento robot")]
	public float sogliaFugaDallaGuardia;

	public LayerMask raycastLayerMask;

	[Header("Scripts")]
	public ControllerGuardieLadri controller;

	public Transform braccio;

	public SpriteRenderer rendererCappello;

	public SpriteRenderer rendererBraccioDestro;

	public SpriteRenderer rendererBraccioSinistro;

	public SpriteRenderer rendererBusto;

	public SpriteRenderer rendererGambaDestra;

	public SpriteRenderer rendererGambaSinistra;

	public SpriteRenderer[] rendererManiche;

	public Transform attaccoBraccioGuardia;

	public Transform attaccoBraccioLadro;

	public CopiaAttributi scriptCopiaAttributi;

	public GameObject fascioLuce;

	public GameObject torcia;

	public GameObject saccoSoldi;

	public ParticleSystem gocceSudore;

	public AudioSource tremolio;

	public AudioClip suonoMonetaPresa;

	[Header("Aspetto")]
	public Sprite cappelloLadro;

	public Sprite cappelloGuardia;

	public Sprite manicaLadro;

	public Sprite manicaGuardia;

	public Color coloreLadro;

	public Color coloreGuardia;

	private Vector3 scalaInizialeFascioLuce;

	private Vector3 posizioneInizialeFascioLuce;

	private Tween tweenTremolio;

	private Vector3 posizioneIniziale;

	private Quaternion rotazioneIniziale;

	private Transform monetaPiuVicina;

	private Vector3 posizioneRandom;

	private float timerPosizioneRandom;

	private float sogliaTimerRandom;

	private bool insegui;

	private Vector2 direzioneVoluta;

	private Vector2 direzioneFuga;

	private float timerDecisione;

	/// <summary>
	/// Exposed read-only so light-beam and shadow state can be checked in the inspector during
	/// play.
	/// </summary>
	[ReadOnly]
	public bool isColpitoDalFascio;

	[ReadOnly]
	public bool isInOmbra;

	private bool decisionePresa;

	private float timerTentaDiPrendereMoneta;

	private float tempoMassimoPerRaccogliereMoneta;

	/// <summary>
	/// Stored by integer value in scenes and prefabs; adding a member after Ladro keeps existing
	/// data intact, reordering does not.
	/// </summary>
	public enum TipoGuardieLadri
	{
		Guardia,
		Ladro
	}

	/// <summary>
	/// Also serialized as an integer, so member order matters for saved data.
	/// </summary>
	public enum Stato
	{
		FugaDallaGuardia,
		FugaDalFascio,
		RaccoltaMonete
	}
}
