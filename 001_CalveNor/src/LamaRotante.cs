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

	/// <summary>
	/// The controller has placed the blade: it comes out of its hub and spins up.
	/// </summary>
	public void Inizializza(ControllerRobotArena controller)
	{
		StopAllCoroutines();
		this.controller = controller;
		velocita = 0f;
		attivo = false;
		isAnimating = false;
		lame.localScale = Vector3.zero;
		Compari();
	}

	/// <summary>
	/// The blades turn toward velocitaMassima while out and slow to a stop once in, gaining or
	/// losing velocitaInizioRotazione degrees a second each second; the shadows follow them.
	/// </summary>
    private void Update()
    {
		if (!IsPlaying())
			return;
		velocita = Mathf.MoveTowards(velocita, attivo ? velocitaMassima : 0f, velocitaInizioRotazione * Time.deltaTime);
		lame.Rotate(0f, 0f, velocita * Time.deltaTime);
		ombra.position = transform.position + offsetOmbra;
		ombraBullone.position = lame.position + offsetOmbra;
		ombraLame.position = lame.position + offsetOmbra;
		ombraLame.rotation = lame.rotation;
		ombraLame.localScale = lame.localScale;
    }

    public void Compari()
	{
		if (isAnimating)
			return;
		StartCoroutine(CompariCoroutine());
	}

	/// <summary>
	/// The blades grow to their size at velocitaUscitaLame (sizes a second) while they spin up.
	/// </summary>
	IEnumerator CompariCoroutine()
	{
		isAnimating = true;
		attivo = true;
		if (suonoEstrazione != null)
			controller.playSound(suonoEstrazione, 1f, false, 1f);
		if (suonoGirata != null)
			suonoGirata.Play();
		float scala = lame.localScale.x;
		while (scala < 1f)
		{
			scala = Mathf.MoveTowards(scala, 1f, velocitaUscitaLame * Time.deltaTime);
			lame.localScale = Vector3.one * scala;
			yield return null;
		}
		isAnimating = false;
	}

	public void Scompari()
	{
		// Blades still coming out go back in from where they are.
		StopAllCoroutines();
		StartCoroutine(ScompariCoroutine());
	}

	/// <summary>
	/// The blades slow down and go back into the hub at velocitaUscitaLame.
	/// </summary>
	IEnumerator ScompariCoroutine()
	{
		isAnimating = true;
		attivo = false;
		float scala = lame.localScale.x;
		while (scala > 0f)
		{
			scala = Mathf.MoveTowards(scala, 0f, velocitaUscitaLame * Time.deltaTime);
			lame.localScale = Vector3.one * scala;
			yield return null;
		}
		if (suonoGirata != null)
			suonoGirata.Stop();
		isAnimating = false;
	}
}
