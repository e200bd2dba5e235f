using UnityEngine;

public class GiocatoreDiscoDance : MonoBehaviour
{
	private void Start()
	{
		Colora();
	}

	/// <summary>
	/// The dancer's parts take the colour of its player.
	/// </summary>
	private void Colora()
	{
		Color colore = giocatore == Giocatore.ROSSO ? coloreRosso : coloreBlu;
		foreach (SpriteRenderer sprite in spriteDaColorare)
			sprite.color = colore;
	}

	/// <summary>
	/// The dancer finds the game and takes its two pads.
	/// </summary>
	public void Inizializza()
	{
		controller = FindObjectOfType<ControllerDiscoDance>();
		pedanaDestra.Inizializza(this, Direzione.Destra);
		pedanaSinistra.Inizializza(this, Direzione.Sinistra);
	}

	/// <summary>
	/// A note missed: a tomato from that side of the crowd.
	/// </summary>
	public void PrendiDanno(Direzione direzione)
	{
		LanciaPomodoro(direzione);
	}

	private void LanciaPomodoro(Direzione direzione)
	{
		Transform partenza = direzione == Direzione.Sinistra ? puntoPartenzaPomodoroSinistra : puntoPartenzaPomodoroDestra;
		GameObject verdura = poolPomodori.Istanzia(partenza.position, Vector3.zero);
		if (verdura != null)
			StartCoroutine(LanciaPomodoroCoroutine(verdura));
	}

	/// <summary>
	/// The tomato flies from where it is thrown to the dancer at velocitaPomodoro, its way shaped
	/// by the curve, and splats: the slap is heard and the tomato goes back to its pool.
	/// </summary>
	private System.Collections.IEnumerator LanciaPomodoroCoroutine(GameObject verdura)
	{
		Vector3 partenza = verdura.transform.position;
		Vector3 arrivo = puntoArrivoPomodoro.position;
		float durata = Vector3.Distance(partenza, arrivo) / velocitaPomodoro;
		for (float tempo = 0f; tempo < durata; tempo += Time.deltaTime)
		{
			verdura.transform.position = Vector3.LerpUnclamped(partenza, arrivo, curvaAnimazionePomodoro.Evaluate(tempo / durata));
			yield return null;
		}
		verdura.transform.position = arrivo;
		AudioManager.Instance.Play(suonoSberla);
		verdura.SetActive(false);
	}

	/// <summary>
	/// Reacts in the inspector when the player is switched, so red or blue can be reapplied.
	/// </summary>
	[OnValueChanged]
	public Giocatore giocatore;

	public Color coloreRosso;

	public Color coloreBlu;

	[ReadOnly]
	public ControllerDiscoDance controller;

	public PedanaDiscoDance pedanaDestra;

	public PedanaDiscoDance pedanaSinistra;

	[Header("Riferimenti")]
	public Animator animatorBallerino;

	/// <summary>
	/// Every renderer listed here gets the player's colour, coloreRosso or coloreBlu.
	/// </summary>
	public SpriteRenderer[] spriteDaColorare;

	[Header("Pomodori")]
	public PoolSystem poolPomodori;

	/// <summary>
	/// A tomato starts from the left or right point and travels to puntoArrivoPomodoro.
	/// </summary>
	public Transform puntoPartenzaPomodoroSinistra;

	public Transform puntoPartenzaPomodoroDestra;

	public Transform puntoArrivoPomodoro;

	public float velocitaPomodoro;

	public AnimationCurve curvaAnimazionePomodoro;

	public AudioClip suonoSberla;

	[SerializeField]
	[ButtonInspector]
	[EnableInPlayMode]
	private bool inspector_bottone_15;
}
