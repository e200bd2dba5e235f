using UnityEngine;
using Random = UnityEngine.Random;

public class FogliaPiantaInVaso : MonoBehaviour
{
	public Pendolo pendolo;
	public AudioClip[] suoniFruscio;

	/// <summary>
	/// Entering the trigger currently has no effect.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collider)
	{
	}
}
