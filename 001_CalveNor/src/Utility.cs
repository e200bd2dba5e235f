using UnityEngine;

/// <summary>
/// Drawing helpers for the editor's gizmos, and small helpers the games share.
/// </summary>
public static class Utility
{
	/// <summary>
	/// A capsule of the given radius and height as lines: its two end circles in the plane the
	/// rotation gives, joined.
	/// </summary>
	public static void DisegnaCapsula(Vector3 centro, Quaternion rotazione, float raggio, float altezza, Color colore)
	{
		Vector3 su = rotazione * Vector3.up * (altezza / 2);
		const int segmenti = 16;
		for (int i = 0; i < segmenti; i++)
		{
			Vector3 a = rotazione * Quaternion.Euler(0, 0, i * 360f / segmenti) * Vector3.right * raggio;
			Vector3 b = rotazione * Quaternion.Euler(0, 0, (i + 1) * 360f / segmenti) * Vector3.right * raggio;
			Debug.DrawLine(centro + su + a, centro + su + b, colore);
			Debug.DrawLine(centro - su + a, centro - su + b, colore);
			Debug.DrawLine(centro + su + a, centro - su + a, colore);
		}
	}

	/// <summary>
	/// The object in front of everything the main camera sees: just past its near plane, at the
	/// same x and y.
	/// </summary>
	public static void OggettoInCima(Transform oggetto)
	{
		Camera telecamera = Camera.main;
		Vector3 posizione = oggetto.position;
		oggetto.position = new Vector3(posizione.x, posizione.y, telecamera.transform.position.z + telecamera.nearClipPlane + 0.01f);
	}

	/// <summary>
	/// A random point of the square from -1 to 1 to steer by, at least minimo from its centre so
	/// that it always points somewhere.
	/// </summary>
	public static Vector2 RandomCoordinataPerDirezione(float minimo)
	{
		Vector2 coordinata;
		do
			coordinata = new Vector2(Random.Range(-1f, 1f), Random.Range(-1f, 1f));
		while (coordinata.magnitude < minimo);
		return coordinata;
	}

	/// <summary>
	/// The colour of the player a tag names (Rosso, Blu, ...), as the Controller gives it; white for
	/// any other tag.
	/// </summary>
	public static Color TagInColore(string tag)
	{
		return System.Enum.TryParse(tag, out Giocatore giocatore) ? Controller.Instance.PrendiColoreGiocatore(giocatore) : Color.white;
	}

	/// <summary>
	/// A whole number from minimo up to massimo, massimo left out: an index into an array of that
	/// length.
	/// </summary>
	public static int RandomIntervallo(int minimo, int massimo)
	{
		return Random.Range(minimo, massimo);
	}
}
