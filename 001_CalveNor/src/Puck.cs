using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Physics2D sends OnTriggerEnter2D only when a trigger collider is involved, and
/// OnCollisionEnter2D otherwise.
/// </summary>
public class Puck : MonoBehaviour
{
	// Fields
	public float velocitaSuono; // 0xC
	public float velocitaVFX; // 0x10
	public ControllerHockey controllerLivello; // 0x14
	public AudioClip[] suono; // 0x18
	public TrailRenderer trailRenderer; // 0x1C

	// Methods

	// RVA: 0xA5A118 Offset: 0xA5A118 VA: 0xA5A118
	private void OnCollisionEnter2D(Collision2D collisione)
	{
		controllerLivello.PuckCollisione();
		if (collisione.relativeVelocity.magnitude >= velocitaSuono)
			suono.Play();
	}

	// RVA: 0xA5A414 Offset: 0xA5A414 VA: 0xA5A414
	/// <summary>
	/// A goal: the one nearer blue's paddle is blue's, and the point goes to the other side.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D collider)
	{
		Vector2 porta = collider.transform.position;
		bool portaBlu = Vector2.Distance(porta, controllerLivello.posizionePaddleBluIniziale.position) < Vector2.Distance(porta, controllerLivello.posizionePaddleRossoIniziale.position);
		controllerLivello.Punto(portaBlu ? Giocatore.ROSSO : Giocatore.BLU);
	}
}
