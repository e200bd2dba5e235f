using UnityEngine;

/// <summary>
/// Marks a pool ball object with its colour so collisions can tell balls apart.
/// </summary>
public class TagPallaBiliardo : MonoBehaviour
{
	public TipoPallaBiliardo tipoPalla;
}
