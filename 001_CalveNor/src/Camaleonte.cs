using System.Collections;
using DG.Tweening;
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

	/// <summary>
	/// The chameleon's place in the game is where it stands; the tongue starts in its mouth, and
	/// the presses on its trigger (the field before it) reach OnPress.
	/// </summary>
	private void Start()
	{
		posizioneDentro = transform.position;
		posizioneFinaleLingua.position = posizioneInizialeLingua.position;
		lingua.gameObject.SetActive(false);
		triggerTouchable.pressedDelegate += OnPress;
	}

	/// <summary>
	/// Its eyes follow the dragonfly. On the CPU's turn (blue) it shoots by itself, every so often
	/// (from intervalloFrequenzaCPU.y at the easiest to .x at the hardest) at the dragonfly, missing
	/// it by up to what its precision leaves of the distance to it.
	/// </summary>
	private void Update()
	{
		Vector3 bersaglio = libellula.transform.position;
		pupilla.position = iride.position + (Vector3)Vector2.ClampMagnitude(bersaglio - iride.position, 0.08f);
		pupillaDestra.position = irideDestra.position + (Vector3)Vector2.ClampMagnitude(bersaglio - irideDestra.position, 0.08f);

		if (!controller.CPU || controller.turnoCamaleonte != Giocatore.BLU || !canLick || isLinguaFuori || !controller.canTap)
			return;
		timerFrequenzaCPU -= Time.deltaTime;
		if (timerFrequenzaCPU > 0)
			return;
		timerFrequenzaCPU = Mathf.Lerp(controller.intervalloFrequenzaCPU.y, controller.intervalloFrequenzaCPU.x, controller.difficoltaCalcolata);
		float precisione = Mathf.Lerp(controller.intervalloPrecisioneCPU.x, controller.intervalloPrecisioneCPU.y, controller.difficoltaCalcolata);
		Vector2 errore = Random.insideUnitSphere * (1 - precisione) * Vector2.Distance(posizioneInizialeLingua.position, bersaglio);
		Colpisci(bersaglio + (Vector3)errore);
	}

	/// <summary>
	/// In from posizioneFuori to its place; the CPU waits a while before its first shot.
	/// </summary>
	public void Entra()
	{
		transform.DOKill();
		transform.position = posizioneFuori.position;
		transform.DOMove(posizioneDentro, 0.5f);
		timerFrequenzaCPU = Mathf.Lerp(controller.intervalloFrequenzaCPU.y, controller.intervalloFrequenzaCPU.x, controller.difficoltaCalcolata);
	}

	public void Esci()
	{
		transform.DOKill();
		transform.DOMove(posizioneFuori.position, 0.5f);
	}

	/// <summary>
	/// One tongue at a time, and each one is an attempt.
	/// </summary>
	public void Colpisci(Vector3 posizione)
	{
		if (isLinguaFuori)
			return;
		tentativi++;
		StartCoroutine(ColpisciCoroutine(posizione));
	}

	/// <summary>
	/// The tongue's tip goes out to posizione at velocitaColpo along curvaColpo and comes back in at
	/// velocitaRitrarre along curvaRitrarre. A tip that reaches the dragonfly (within its raggio)
	/// takes it and brings it back in (PrendiLibellula); else it is a miss (ColpoMancato).
	/// </summary>
	private IEnumerator ColpisciCoroutine(Vector3 posizione)
	{
		isLinguaFuori = true;
		AudioManager.Instance.Play(suonoSchiocco, 1, 0.1f);
		Vector3 bocca = posizioneInizialeLingua.position;
		posizione.z = bocca.z;
		lingua.gameObject.SetActive(true);
		bool presa = false;
		float durata = Vector3.Distance(bocca, posizione) / velocitaColpo;
		for (float t = 0; !presa; t += Time.deltaTime)
		{
			posizioneFinaleLingua.position = Vector3.LerpUnclamped(bocca, posizione, curvaColpo.Evaluate(Mathf.Clamp01(durata > 0 ? t / durata : 1)));
			presa = libellula.isAttiva && Vector2.Distance(posizioneFinaleLingua.position, libellula.transform.position) <= libellula.raggio;
			if (presa)
				libellula.isAttiva = false;
			if (t >= durata)
				break;
			yield return null;
		}

		Vector3 punta = posizioneFinaleLingua.position;
		durata = Vector3.Distance(bocca, punta) / velocitaRitrarre;
		for (float t = 0; t < durata; t += Time.deltaTime)
		{
			yield return null;
			posizioneFinaleLingua.position = Vector3.LerpUnclamped(punta, bocca, curvaRitrarre.Evaluate(Mathf.Clamp01(t / durata)));
			if (presa)
				libellula.transform.position = posizioneFinaleLingua.position;
		}
		posizioneFinaleLingua.position = bocca;
		lingua.gameObject.SetActive(false);
		isLinguaFuori = false;

		if (presa)
		{
			AudioManager.Instance.Play(suonoSlurp, 1, 0.1f);
			libellula.transizione.Scompari();
			controller.PrendiLibellula();
		}
		else
			controller.ColpoMancato();
	}

	/// <summary>
	/// A press on the field shoots the tongue there: only the chameleon's player's (a finger on their
	/// half of the screen), not while the CPU is the chameleon, and not while a tongue is out.
	/// </summary>
	public void OnPress(Tocco tocco)
	{
		if (!canLick || isLinguaFuori || !controller.canTap || tocco.giocatore != controller.turnoCamaleonte || (controller.CPU && tocco.giocatore == Giocatore.BLU))
			return;
		Colpisci(tocco.posizioneInWorld);
	}
}
