using UnityEngine;

/// <summary>
/// The ray from the camera through a touch, with the touch it comes from.
/// </summary>
public class Raggio
{
	public Ray ray;
	public Tocco telecamera;

	public Vector3 GetPoint(float distanza) => ray.GetPoint(distanza);

	public static implicit operator Ray(Raggio raggio) => raggio.ray;
}
