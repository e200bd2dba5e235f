using UnityEngine;

public class MuroFireworks : MonoBehaviour
{
	/// <summary>
	/// Unity raises this only when at least one of the two colliders is a trigger.
	/// </summary>
	public void OnTriggerEnter2D(Collider2D collider)
	{
	}

	public GirandolaRazzi girandolaDiAppartenenza;
}
