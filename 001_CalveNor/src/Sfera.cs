using UnityEngine;
using System;

/// <summary>
/// Sphere given by centre and radius for collision checks.
/// </summary>
[Serializable]
public class Sfera
{
	public Vector3 origineSfera;

	public float raggioSfera;
}
