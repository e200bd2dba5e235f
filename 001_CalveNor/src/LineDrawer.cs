/*
 * Draws a colored debug line between two points for a while.
 */
using UnityEngine;

public static class LineDrawer
{
	public static void MyDrawLine(Vector3 inizio, Vector3 fine, Color colore, float durata) => Debug.DrawLine(inizio, fine, colore, durata);
}
