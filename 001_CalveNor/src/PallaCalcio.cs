using UnityEngine;

public class PallaCalcio : MonoBehaviour
{
	public ControllerRigori controllerLivello;

	public float potenzaRimbalzo;

	public float velocitaRimbalzo;

	public float offsetOmbra;

	public AnimationCurve curvaAnimazioneRimbalzo;

	public TrailRenderer trailRenderer;

	public Transform ombra;

	/// <summary>
	/// The shadow stays on the ground, further below the ball the higher it has risen.
	/// </summary>
	private void LateUpdate()
	{
		ombra.position = transform.position - controllerLivello.telecamera.transform.up * offsetOmbra * controllerLivello.percentualeIngrandimento;
	}

	/// <summary>
	/// A ball in flight that meets the keeper (or whatever else stands in its way) is stopped: it
	/// bounces back off it by potenzaRimbalzo, and the other player kicks next.
	/// </summary>
	private void OnCollisionEnter2D(Collision2D collisione)
	{
		if (!controllerLivello.isLaunching || controllerLivello.isBouncing)
			return;
		controllerLivello.isLaunching = false;
		controllerLivello.isBouncing = true;
		LorrariaTween.Cancella(gameObject);
		controllerLivello.suonoPalla.Play();
		Vector3 rimbalzo = (Vector3)collisione.contacts[0].normal * potenzaRimbalzo;
		Tween tweenRimbalzo = LorrariaTween.Muovi(gameObject, transform.position + rimbalzo, potenzaRimbalzo / velocitaRimbalzo);
		tweenRimbalzo.ImpostaAnimazione(curvaAnimazioneRimbalzo);
		tweenRimbalzo.InvocaAlCompletamento(() =>
		{
			Ferma();
			controllerLivello.CambiaTurno();
		});
	}

	/// <summary>
	/// The trail follows the ball from the kick.
	/// </summary>
	public void Lanciata()
	{
		trailRenderer.Clear();
		trailRenderer.emitting = true;
	}

	/// <summary>
	/// The ball stops where it is and leaves no more trail.
	/// </summary>
	public void Ferma()
	{
		LorrariaTween.Cancella(gameObject);
		GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		trailRenderer.emitting = false;
	}
}
