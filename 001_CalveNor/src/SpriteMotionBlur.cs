using UnityEngine;

public class SpriteMotionBlur : MonoBehaviour
{
	private void Start()
	{
		myTransform = transform;
		mySpriteRenderer = GetComponent<SpriteRenderer>();
		mySprite = mySpriteRenderer.sprite;
		OnEnable();
		IstanziaOggettiSample();
	}

	/// <summary>
	/// The samples are copies of the sprite in a container of their own, so that they stay where they
	/// were left while the object moves on; each is hidden until it is used.
	/// </summary>
	private void IstanziaOggettiSample()
	{
		spriteContainer = new GameObject(name + " Samples");
		samplesObj = new GameObject[numeroSamples];
		samplesSpriteRenderer = new SpriteRenderer[numeroSamples];
		samplesTransform = new Transform[numeroSamples];
		tweenScomparsa = new Tween[numeroSamples];
		for (int i = 0; i < numeroSamples; i++)
		{
			samplesObj[i] = new GameObject("Sample " + i);
			samplesTransform[i] = samplesObj[i].transform;
			samplesTransform[i].SetParent(spriteContainer.transform);
			samplesSpriteRenderer[i] = samplesObj[i].AddComponent<SpriteRenderer>();
			samplesSpriteRenderer[i].sprite = mySprite;
			samplesObj[i].SetActive(false);
		}
		AggiornaSortingOrder();
		inizializzato = true;
	}

	/// <summary>
	/// Every frequenzaSampling seconds, if the sprite moved, grew or turned (as far as posizione,
	/// scala and rotazione ask), a hidden or the most faded sample is left where it is, with its
	/// colour, and fades out in the time all the samples take.
	/// </summary>
	private void Update()
	{
		if (!inizializzato) return;
		if (disegnaSopra != disegnaSopraOld) AggiornaSortingOrder();
		if (shouldImpostarePosizione) foreach (Transform sample in samplesTransform) sample.position = posizioneDaImpostare;
		if (shouldImpostareScala) foreach (Transform sample in samplesTransform) sample.localScale = scalaDaImpostare;
		if (shouldImpostareRotazione) foreach (Transform sample in samplesTransform) sample.rotation = rotazioneDaImpostare;
		shouldImpostarePosizione = shouldImpostareScala = shouldImpostareRotazione = false;

		coloreAttuale = mySpriteRenderer.color;
		if (coloreAttuale != coloreOld) AggiornaColori();
		coloreOld = coloreAttuale;

		timerSampling += Time.deltaTime;
		if (timerSampling < frequenzaSampling) return;
		timerSampling = 0;

		posizioneAttuale = myTransform.position;
		scalaAttuale = myTransform.localScale;
		rotazioneAttuale = myTransform.rotation;
		distanzaPercorsa = Vector3.Distance(posizioneAttuale, posizioneOld);
		scalaPercorsa = Vector3.Distance(scalaAttuale, scalaOld);
		rotazionePercorsa = Vector3.Angle(rotazioneOld * Vector3.up, rotazioneAttuale * Vector3.up);
		if ((posizione && distanzaPercorsa > 0) || (scala && scalaPercorsa > 0) || (rotazione && rotazionePercorsa > 0))
		{
			int i = System.Array.FindIndex(samplesObj, sample => !sample.activeSelf);
			if (i < 0) i = System.Array.IndexOf(samplesSpriteRenderer, System.Linq.Enumerable.MinBy(samplesSpriteRenderer, sample => sample.color.a));
			LorrariaTween.Cancella(tweenScomparsa[i]);
			samplesObj[i].SetActive(true);
			samplesTransform[i].position = posizioneAttuale;
			samplesTransform[i].rotation = rotazioneAttuale;
			samplesTransform[i].localScale = scalaAttuale;
			samplesSpriteRenderer[i].sprite = mySpriteRenderer.sprite;
			samplesSpriteRenderer[i].color = coloreAttuale;
			tweenScomparsa[i] = LorrariaTween.Alpha(samplesSpriteRenderer[i], 0, numeroSamples * frequenzaSampling);
		}
		posizioneOld = posizioneAttuale;
		scalaOld = scalaAttuale;
		rotazioneOld = rotazioneAttuale;
	}

	public void DistruggiSamples()
	{
		Destroy(spriteContainer);
		inizializzato = false;
	}

	/// <summary>
	/// Hides every sample and stops its fading.
	/// </summary>
	public void DisattivaSamples()
	{
		for (int i = 0; i < samplesObj.Length; i++)
		{
			LorrariaTween.Cancella(tweenScomparsa[i]);
			samplesObj[i].SetActive(false);
		}
	}

	/// <summary>
	/// The three Imposta...Samples move every sample at the next Update, once they exist.
	/// </summary>
	public void ImpostaPosizioneSamples(Vector3 posizione)
	{
		shouldImpostarePosizione = true;
		posizioneDaImpostare = posizione;
	}

	public void ImpostaScalaSamples(Vector3 scala)
	{
		shouldImpostareScala = true;
		scalaDaImpostare = scala;
	}

	public void ImpostaRotazioneSamples(Quaternion rotazione)
	{
		shouldImpostareRotazione = true;
		rotazioneDaImpostare = rotazione;
	}

	/// <summary>
	/// The sprite's place on enabling is where the samples start from, so a jump while disabled
	/// leaves none.
	/// </summary>
	private void OnEnable()
	{
		if (myTransform == null) return;
		posizioneOld = myTransform.position;
		scalaOld = myTransform.localScale;
		rotazioneOld = myTransform.rotation;
	}

	private void OnDisable()
	{
		if (inizializzato) DisattivaSamples();
	}

	/// <summary>
	/// The samples are drawn just above the sprite with disegnaSopra, else just below it.
	/// </summary>
	private void AggiornaSortingOrder()
	{
		foreach (SpriteRenderer sample in samplesSpriteRenderer) sample.sortingOrder = mySpriteRenderer.sortingOrder + (disegnaSopra ? 1 : -1);
		disegnaSopraOld = disegnaSopra;
	}

	/// <summary>
	/// The samples take the sprite's new colour and keep the alpha they have faded to.
	/// </summary>
	private void AggiornaColori()
	{
		foreach (SpriteRenderer sample in samplesSpriteRenderer) sample.color = new Color(coloreAttuale.r, coloreAttuale.g, coloreAttuale.b, sample.color.a);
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
