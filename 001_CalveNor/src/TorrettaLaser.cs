/*
 * Drives a laser turret through one timed cycle: it enters, warns, fires, then retracts.
 * Inizializza flattens the beam, puts the end ball at the origin, plays the entrance clip and
 * starts CicloCoroutine. That coroutine waits tempoSpento and calls Accendi, which grows the
 * beam's Z scale along curvaAnimazioneEntrataRaggio. It then waits and calls Spegni, which shrinks
 * the beam and plays the exit clip. isAcceso is set when the beam starts to grow and is cleared
 * only after the exit clip ends, so Accendi cannot restart a beam that is still going away.
 */
using System.Collections;
using UnityEngine;

public class TorrettaLaser : MonoBehaviour
{
	private bool IsPlaying()
	{
		return this.isAnimating;
	}

	/// <summary>
	/// The controller has placed and turned the turret by its type: it comes in with its beam
	/// off, and after tempoSpento, the warning, the beam is on for tempoAcceso; then it goes.
	/// </summary>
	public void Inizializza(ControllerRobotArena controller, TorrettaLaser.TipoLaser tipoLaser)
	{
		// Stopping coroutines first keeps a cycle or beam animation from an earlier call from
		// acting on the turret after it is set up again.
		base.StopAllCoroutines();
		this.controller = controller;
		this.isAcceso = false;
		this.isAnimating = false;
		this.raggio.localScale = new Vector3(1f, 1f, 0.01f);
		this.pallinaFinale.localPosition = Vector3.zero;
		this.animazione.Play(this.animazioneEntrata.name);
		if (this.suonoRicarica != null)
		{
			this.controller.playSound(this.suonoRicarica, 1f, false, 1f);
		}
		base.StartCoroutine(this.CicloCoroutine());
	}

	private IEnumerator CicloCoroutine()
	{
		yield return new WaitForSeconds(this.tempoSpento);
		this.Accendi();
		if (this.suonoShot != null)
		{
			this.controller.playSound(this.suonoShot, 1f, false, 1f);
		}
		if (this.particelle != null)
		{
			this.particelle.Play();
		}
		if (this.suonoLoop != null)
		{
			this.suonoLoop.Play();
		}
		// The wait includes velocitaAccensione because AccendiCoroutine spends that long growing
		// the beam, so tempoAcceso measures time at full length.
		yield return new WaitForSeconds(this.velocitaAccensione + this.tempoAcceso);
		if (this.suonoLoop != null)
		{
			this.suonoLoop.Stop();
		}
		this.Spegni();
	}

	private void OnEnable()
	{
		// If controller or its general is still unset when the object is enabled, mobile stays
		// false.
		this.mobile = (this.controller != null && this.controller.general != null && this.controller.general.difficoltaLayout >= AutoLayoutSintonizzato.DifficoltaLayout.difficile);
	}

	public void Accendi()
	{
		bool flag = !this.isAcceso;
		if (flag)
		{
			base.StartCoroutine(this.AccendiCoroutine());
		}
	}

	private IEnumerator AccendiCoroutine()
	{
		this.isAcceso = true;
		float timerRaggio = 0f;
		this.pallinaFinale.localPosition = Vector3.zero;
		while (timerRaggio < this.velocitaAccensione)
		{
			timerRaggio += Time.deltaTime;
			// Example: with velocitaAccensione 0.5 and scalaMassimaRaggio 10, at 0.25 s the curve
			// is read at 0.5; if it returns 0.5, the Z scale is 5. With velocitaAccensione 0 the
			// loop never runs, so nothing is divided by zero.
			float evaluate = this.curvaAnimazioneEntrataRaggio.Evaluate(Mathf.Clamp01(timerRaggio / this.velocitaAccensione));
			float num = this.scalaMassimaRaggio * evaluate;
			this.raggio.localScale = new Vector3(1f, 1f, num);
			this.pallinaFinale.position = this.posizioneFinaleRaggio.position;
			yield return null;
		}
		this.pallinaFinale.localPosition = this.posizioneFinaleRaggio.localPosition;
		yield return null;
		Debug.Log("RAGGIO ACCESO");
		yield break;
	}

	public void Spegni()
	{
		bool flag = this.isAcceso && !this.isAnimating;
		if (flag)
		{
			base.StartCoroutine(this.SpegniCoroutine());
		}
	}

	private IEnumerator SpegniCoroutine()
	{
		float timerRaggio = 0f;
		while (timerRaggio < this.velocitaAccensione)
		{
			timerRaggio += Time.deltaTime;
			float num = this.curvaAnimazioneUscitaRaggio.Evaluate(Mathf.Clamp01(timerRaggio / this.velocitaAccensione));
			// On the way out, the ball is placed along local Z from the curve value instead of
			// following posizioneFinaleRaggio.
			this.pallinaFinale.localPosition = new Vector3(0f, 0f, this.scalaMassimaRaggio * num);
			this.raggio.localScale = new Vector3(1f, 1f, this.scalaMassimaRaggio * num);
			yield return null;
		}
		this.raggio.localScale = new Vector3(1f, 1f, 0.01f);
		this.pallinaFinale.localPosition = Vector3.zero;
		this.animazione.Play(this.animazioneUscita.name);
		yield return new WaitForSeconds(this.animazioneUscita.length);
		this.isAcceso = false;
		yield return null;
		Debug.Log("RAGGIO SPENTO");
		yield break;
	}

	public bool mobile;

	public float scalaMassimaRaggio = 0f;

	public float velocitaAccensione = 0f;

	public float tempoAcceso = 0f;

	public float tempoSpento = 0f;

	public AnimationCurve curvaAnimazioneEntrataPallinaFinale;

	public AnimationCurve curvaAnimazioneUscitaPallinaFinale;

	public AnimationCurve curvaAnimazioneEntrataRaggio;

	public AnimationCurve curvaAnimazioneUscitaRaggio;

	public ControllerRobotArena controller;

	public Transform raggio;

	public Transform pallinaFinale;

	public Transform posizioneFinaleRaggio;

	public Animation animazione;

	public AnimationClip animazioneEntrata;

	public AnimationClip animazioneUscita;

	public Shaker shaker;

	public ParticleSystem particelle;

	public AudioClip suonoShot;

	public AudioSource suonoLoop;

	public AudioClip suonoRicarica;

	[SerializeField]
	private bool inspector_bottone_8;

	[SerializeField]
	private bool inspector_bottone_2;

	private bool isAnimating;

	private bool isAcceso;

	public enum TipoLaser
	{
		MovibileAlto,
		MovibileBasso,
		DiagonaleAlto,
		DiagonaleBasso,
		DiagonaleAltoDestra,
		DiagonaleBassoDestra,
		CentroAlto,
		CentroBasso
	}
}
