using UnityEngine;

public class OmbraPallina : MonoBehaviour
{
	private void Start()
	{
	}

	/// <summary>
	/// LateUpdate runs after every Update, so this reads the target's position after it has moved
	/// this frame.
	/// </summary>
	private void LateUpdate()
	{
	}

	public Transform target;

	public float modificatoreAltezza;

	public float coordinataYSuolo;

	public float riduzioneScala;

	private float altezzaPallinaDalSuolo;

	private Vector3 scalaIniziale;

	private Vector3 offset;
}
