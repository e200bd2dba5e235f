/*
 * Holds a serializable segment between two points, whose length is the distance between them.
 */
using System;
using UnityEngine;

[Serializable]
public struct Linea
{
	public float lunghezza
	{
		get
		{
			return Vector3.Distance(this.puntoA, this.puntoB);
		}
	}

	public Linea(Vector3 puntoA, Vector3 puntoB)
	{
		this.puntoA = puntoA;
		this.puntoB = puntoB;
	}

	public Vector3 puntoA;

	public Vector3 puntoB;
}
