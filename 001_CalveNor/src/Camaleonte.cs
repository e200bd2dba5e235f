using System.Collections;
using UnityEngine;

/// <summary>
/// Chameleon side of the minigame: shoots its tongue (lingua) at the dragonfly it references and
/// reports to the controller.
/// </summary>
public class Camaleonte : MonoBehaviour
{
	public float velocitaColpo;

	public AnimationCurve curvaColpo;

	public float velocitaRitrarre;

	public AnimationCurve curvaRitrarre;

	[ReadOnly]
	public bool canLick;

	[ReadOnly]
	public int tentativi;

	public Corda lingua;

	public GameObject mesh;

	public AudioClip suonoSlurp;

	public PartiDaColorare scriptColoraParti;

	public ControllerCamaleonti controller;

	public LibellulaCamaleonte libellula;

	public Transform testa;

	public Transform iride;

	public Transform pupilla;

	public Transform irideDestra;

	public Transform pupillaDestra;

	public AudioClip suonoSchiocco;

	public Transform posizioneFinaleLingua;

	public Transform posizioneInizialeLingua;

	public Transform posizioneFuori;

	public Touchable triggerTouchable;

	private Vector3 posizioneDentro;

	private bool isLinguaFuori;

	private float timerFrequenzaCPU;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void Entra()
	{
	}

	public void Esci()
	{
	}

	public void Colpisci(Vector3 posizione)
	{
	}

	private IEnumerator ColpisciCoroutine(Vector3 posizione)
	{
		return null;
	}

	public void OnPress(Tocco tocco)
	{
	}
}
