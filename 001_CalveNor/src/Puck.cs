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
	private void OnCollisionEnter2D(Collision2D collisione) { }

	// RVA: 0xA5A414 Offset: 0xA5A414 VA: 0xA5A414
	private void OnTriggerEnter2D(Collider2D collider) { }
}
