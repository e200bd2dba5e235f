using UnityEngine;

public class ControllerBeyBlade : ControllerLivello
{
	public void Start() { }

	/// <summary>
	/// Unity calls this when a collider leaves this object's trigger volume, so a top leaving the
	/// arena can be detected here.
	/// </summary>
	private void OnTriggerExit(Collider collider) { }

	public Beyblade giocatoreNORD;

	public Beyblade giocatoreSUD;

	public AudioClip[] suoniClang;
}
