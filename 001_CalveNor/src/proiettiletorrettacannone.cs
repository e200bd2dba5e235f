using UnityEngine;

public class ProiettileTorrettaCannone : MonoBehaviour
{
	public float velocita;
	public Transform ombra;
	public Vector3 offset;
	/// <summary>
	/// Private lifetime counter, never exposed to the inspector.
	/// </summary>
	private float timerVita;

	void Update()
	{
	}
}
