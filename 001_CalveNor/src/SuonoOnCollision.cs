/*
 * On any 3D or 2D collision that is hard enough, plays a random clip from suoni with randomPitch
 * passed on. It vibrates the device on every collision, whatever the speed.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SuonoOnCollision : MonoBehaviour
{
	public AudioClip[] suoni;

	public float sogliaRumore;

	public float randomPitch;

	public long vibrazione;

	private void OnCollisionEnter(Collision collision)
	{
		// sqrMagnitude is the speed squared, so a sogliaRumore of 4 is reached at a relative speed
		// of 2.
		if (Mathf.Abs(collision.relativeVelocity.sqrMagnitude) >= this.sogliaRumore)
		{
			int num = global::UnityEngine.Random.Range(0, this.suoni.Length);
			GameManager.instance.audioManager.SuonaEffetto(this.suoni[num], 1f, this.randomPitch);
		}
		GameManager.instance.VibraDispositivo(this.vibrazione);
	}

	private void OnCollisionEnter2D(Collision2D collision)
	{
		if (Mathf.Abs(collision.relativeVelocity.sqrMagnitude) >= this.sogliaRumore)
		{
			int num = global::UnityEngine.Random.Range(0, this.suoni.Length);
			GameManager.instance.audioManager.SuonaEffetto(this.suoni[num], 1f, this.randomPitch);
		}
		GameManager.instance.VibraDispositivo(this.vibrazione);
	}
}
