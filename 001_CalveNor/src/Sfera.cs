/*
 * Stores a sphere's centre, radius and colour. Radius and colour have setters, while the centre is
 * written through its field.
 */
using UnityEngine;
using System;

[Serializable]
public class Sfera : MonoBehaviour
{
	public Vector3 origineSfera;

	public float raggioSfera;

	public Color colore;

	public void SetRaggio(float raggio)
	{
		this.raggioSfera = raggio;
	}

	public void SetColore(Color colore)
	{
		this.colore = colore;
	}
}
