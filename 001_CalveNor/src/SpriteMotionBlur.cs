using UnityEngine;

public class SpriteMotionBlur : MonoBehaviour
{
	private void Start()
	{
	}

	private void IstanziaOggettiSample()
	{
	}

	private void Update()
	{
	}

	public void DistruggiSamples()
	{
	}

	public void DisattivaSamples()
	{
	}

	public void ImpostaPosizioneSamples(Vector3 posizione)
	{
	}

	public void ImpostaScalaSamples(Vector3 scala)
	{
	}

	public void ImpostaRotazioneSamples(Quaternion rotazione)
	{
	}

	private void OnEnable()
	{
	}

	private void OnDisable()
	{
	}

	private void AggiornaSortingOrder()
	{
	}

	private void AggiornaColori()
	{
	}

	/// <summary>
	/// The Range attribute only limits the inspector slider to 1 through 10 samples. Values
	/// assigned from script are not clamped by it.
	/// </summary>
	[Range(1f, 10f)]
	public int numeroSamples = 5;

	[Tooltip("Ogni quanti fotogrammi viene tirato fuori un Sample dall'oggetto.")]
	public float frequenzaSampling = 0.01f;

	/// <summary>
	/// The fields below this header show in the inspector, but the header text says they are to be
	/// set by script.
	/// </summary>
	[Header("DA QUA IN GIU SONO DA IMPOSTARE CON LO SCRIPT, NON METTERLI QUI!")]
	public bool posizione;

	public bool scala;

	public bool rotazione;

	[Header("DA QUA IN GIU SONO DA IMPOSTARE CON LO SCRIPT, NON METTERLI QUI!")]
	[Tooltip("Attiva questo!")]
	public bool disegnaSopra = true;

	/// <summary>
	/// Holds the earlier value of disegnaSopra so that a change can be detected by comparing the
	/// two.
	/// </summary>
	private bool disegnaSopraOld;

	private SpriteRenderer mySpriteRenderer;

	private Sprite mySprite;

	private Transform myTransform;

	private GameObject[] samplesObj;

	private SpriteRenderer[] samplesSpriteRenderer;

	private Transform[] samplesTransform;

	private Tween[] tweenScomparsa;

	private Vector3 posizioneAttuale;

	private Vector3 scalaAttuale;

	private Quaternion rotazioneAttuale;

	private Color coloreAttuale;

	private Vector3 posizioneOld;

	private Vector3 scalaOld;

	private Quaternion rotazioneOld;

	private Color coloreOld;

	private float distanzaPercorsa;

	private float scalaPercorsa;

	private float rotazionePercorsa;

	private float timerSampling;

	private GameObject spriteContainer;

	/// <summary>
	/// Being public, this field is serialized and readable by other scripts. HideInInspector only
	/// keeps it off the inspector.
	/// </summary>
	[HideInInspector]
	public bool inizializzato;

	/// <summary>
	/// Each should... flag is paired with the ...DaImpostare value declared right after it.
	/// </summary>
	private bool shouldImpostarePosizione;

	private Vector3 posizioneDaImpostare;

	private bool shouldImpostareScala;

	private Vector3 scalaDaImpostare;

	private bool shouldImpostareRotazione;

	private Quaternion rotazioneDaImpostare;
}
