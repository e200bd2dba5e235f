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

	private void LateUpdate()
	{
	}

	private void OnCollisionEnter2D(Collision2D collisione)
	{
	}

	public void Lanciata()
	{
	}

	/// <summary>
	/// Empty, so calling it leaves the ball and its trail unchanged.
	/// </summary>
	public void Ferma()
	{
	}
}
