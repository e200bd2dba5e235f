using UnityEngine;

/// <summary>
/// A finger on the screen: its id, where it is, and what is known of it at the press and now.
/// </summary>
public class Finger
{
	public int fingerId;
	public Vector2 screenPosition;
	public FingerInfo fingerInfo = new FingerInfo();
	public FingerInfo currentInfo = new FingerInfo();

	/// <summary>
	/// A finger's positions on the screen and in the world, the least and the greatest it has had,
	/// and its distance from the camera.
	/// </summary>
	public class FingerInfo
	{
		public Vector2 minimoSchermo, massimoSchermo;
		public Vector3 minimoWorld, massimoWorld;
		public float distanzaCamera;
		private bool vuota = true;

		public void Aggiungi(Vector2 schermo, Vector3 world, float distanza)
		{
			distanzaCamera = distanza;
			if (vuota)
			{
				minimoSchermo = massimoSchermo = schermo;
				minimoWorld = massimoWorld = world;
				vuota = false;
				return;
			}
			minimoSchermo = Vector2.Min(minimoSchermo, schermo);
			massimoSchermo = Vector2.Max(massimoSchermo, schermo);
			minimoWorld = Vector3.Min(minimoWorld, world);
			massimoWorld = Vector3.Max(massimoWorld, world);
		}

		/// <summary>The least (0) or the greatest (1) position, in the world or on the screen.</summary>
		public Vector2 GetMaxMinOffset(int indice, bool inWorld)
		{
			if (inWorld)
				return indice == 0 ? minimoWorld : massimoWorld;
			return indice == 0 ? minimoSchermo : massimoSchermo;
		}
	}
}
