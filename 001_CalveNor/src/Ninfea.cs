using System;
using UnityEngine;

/// <summary>
/// A lily pad of the pond: a body on the pads' layer that the frogs jump to. A frog's leap with no
/// pad in reach sets the bodies near it drifting (Dynamic); as it lands, each pad it reaches drops
/// what it was given for that leap and lies still again.
/// </summary>
public class Ninfea : MonoBehaviour
{
	private Guid ultimoSalto;

	/// <summary>Once for each leap, however many of the pad's colliders the frog finds.</summary>
	public void ControllaForzeAzzerabili(Guid salto)
	{
		if (salto == ultimoSalto)
			return;
		ultimoSalto = salto;
		Rigidbody2D corpo = GetComponent<Rigidbody2D>();
		corpo.velocity = Vector2.zero;
		corpo.angularVelocity = 0;
		corpo.bodyType = RigidbodyType2D.Kinematic;
	}
}
