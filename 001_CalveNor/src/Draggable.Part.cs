using UnityEngine;

public partial class Draggable
{
	/// <summary>
	/// The velocity that carries the body towards its constraint's point: the gap times potenza,
	/// never past the point in one step, nor above forzaMassimaPerVincolo.
	/// </summary>
	private Vector3 CalcolaForza(Rigidbody corpo, Vincolo vincolo)
	{
		Vector3 distanza = vincolo.posizione - corpo.position;
		return Vector3.ClampMagnitude(distanza * Mathf.Min(potenza, 1f / Time.fixedDeltaTime), forzaMassimaPerVincolo);
	}

	private Vector2 CalcolaForza2D(Rigidbody2D corpo, Vincolo vincolo)
	{
		Vector2 distanza = (Vector2)vincolo.posizione - corpo.position;
		return Vector2.ClampMagnitude(distanza * Mathf.Min(potenza, 1f / Time.fixedDeltaTime), forzaMassimaPerVincolo);
	}
}
