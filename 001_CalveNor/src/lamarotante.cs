using System.Collections;
using UnityEngine;

public class LamaRotante : MonoBehaviour
{
	/// <summary>
	/// Five placements for a blade: the four corners and the centre.
	/// </summary>
	public enum TipoLamaRotante
	{
		AltoSinistra,
		AltoDestra,
		BassoSinistra,
		BassoDestra,
		Centrale
	}

	public UnityEngine.Vector3 offsetOmbra;
	public UnityEngine.Transform ombra;
	public UnityEngine.Transform ombraBullone;
	public UnityEngine.Transform lame;
	public UnityEngine.Transform ombraLame;
	public float velocitaMassima;
	public float velocitaUscitaLame;
	public float velocitaInizioRotazione;

	[Header(nameof(ControllerRobotArena))]
	public ControllerRobotArena controller;
	public UnityEngine.AudioClip suonoEstrazione;
	public UnityEngine.AudioSource suonoGirata;

	private float velocita;
	private bool attivo;

	[ReadOnly] public bool isAnimating = false;
	/// <summary>
	/// The inspector buttons call Compari and Scompari and are greyed out while isAnimating is
	/// true, so neither can be started from the editor during an animation.
	/// </summary>
	[ButtonInspector("Compari()")] [SerializeField] [EnableIf(nameof(isAnimating), false)] private bool inspector_bottone_8;
	[ButtonInspector("Scompari()")] [SerializeField] [EnableIf(nameof(isAnimating), false)] private bool inspector_bottone_9;

	/// <summary>
	/// Reports whether the game is running, as opposed to the editor being in edit mode.
	/// </summary>
	private bool IsPlaying()
	{
		return UnityEngine.Application.isPlaying;
	}

	public void Inizializza(ControllerRobotArena controller)
	{
	}
    private void Update()
    {
    }
    public void Compari()
	{
	}

	IEnumerator CompariCoroutine()
	{
		yield break;
	}

	public void Scompari()
	{
	}

	IEnumerator ScompariCoroutine()
	{
		yield break;
	}
}
