using UnityEngine;

public class OmbraPallina : MonoBehaviour
{
	/// <summary>
	/// The shadow keeps its starting offset from the ball on the ground plane, and its starting
	/// scale when the ball is on the ground.
	/// </summary>
	private void Start()
	{
		scalaIniziale = transform.localScale;
		offset = transform.position - target.position;
	}

	/// <summary>
	/// LateUpdate runs after every Update, so this reads the target's position after it has moved
	/// this frame. The shadow stays on the ground under the ball and shrinks as the ball rises.
	/// </summary>
	private void LateUpdate()
	{
		altezzaPallinaDalSuolo = (target.position.y - coordinataYSuolo) * modificatoreAltezza;
		transform.position = new Vector3(target.position.x + offset.x, coordinataYSuolo, target.position.z + offset.z);
		transform.localScale = scalaIniziale / (1 + altezzaPallinaDalSuolo * riduzioneScala);
	}

	public Transform target;

	public float modificatoreAltezza;

	public float coordinataYSuolo;

	public float riduzioneScala;

	private float altezzaPallinaDalSuolo;

	private Vector3 scalaIniziale;

	private Vector3 offset;
}
