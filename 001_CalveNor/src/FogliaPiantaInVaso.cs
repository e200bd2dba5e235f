using UnityEngine;
using Random = UnityEngine.Random;

public class FogliaPiantaInVaso : MonoBehaviour
{
	public Pendolo pendolo;
	public AudioClip[] suoniFruscio;

	/// <summary>
	/// Whatever passes through the leaf sets it swinging once and rustling with one of its sounds.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collider)
	{
		pendolo.PlayOneShot();
		AudioManager.Instance.Play(suoniFruscio);
	}
}
