using UnityEngine;

public class GiocatoreDiscoDance : MonoBehaviour
{
	private void Start()
	{
	}

	private void Colora()
	{
	}

	public void Inizializza()
	{
	}

	public void PrendiDanno(Direzione direzione)
	{
	}

	private void LanciaPomodoro(Direzione direzione)
	{
	}

	private System.Collections.IEnumerator LanciaPomodoroCoroutine(GameObject verdura)
	{
        return null;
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
