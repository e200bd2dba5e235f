/*
 * When a collider tagged Pallina3D enters this trigger, the bumper pushes the ball along its own
 * direction of travel and plays a sound if one is set.
 */
using UnityEngine;

public class BumperPinball : MonoBehaviour
{
	public Transform meshBumper;

	public float potenzaBumper;

	public Rigidbody2D pallina;

	public float sogliaTimerVita;

	public AudioClip suonoBumper;

	private float timerVita;

	public void AttivaBumper()
	{
		// A ball at rest has a zero normalized velocity, so it gets no push.
		this.pallina.AddForce(this.pallina.velocity.normalized * this.potenzaBumper, ForceMode2D.Impulse);
		if (this.suonoBumper != null)
		{
			GameManager.instance.audioManager.SuonaEffetto(this.suonoBumper, 1f, 0f);
		}
	}

	public void OnTriggerEnter2D(Collider2D collider)
	{
		if (collider.tag == "Pallina3D")
		{
			this.AttivaBumper();
		}
	}
}
