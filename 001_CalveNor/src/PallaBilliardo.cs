using UnityEngine;

/// <summary>
/// Marks a pool ball object with its colour so collisions can tell balls apart.
/// </summary>
public class PallaBilliardo : MonoBehaviour
{
	public TipoPallaBiliardo tipo;

	/// <summary>Where the ball stood when the last shot was taken.</summary>
	public Vector3 lastPosition;

	/// <summary>On while the ball is moved by a tween of its own.</summary>
	public GameObject tween;
}
