using UnityEngine;
/// <summary>
/// LateUpdate runs after every Update, so the target has already moved this frame.
/// </summary>
public class TelecameraFollow : MonoBehaviour
{
	/// <summary>
	/// The camera eases towards the target at its own depth coordinataZ; its radius is how far the
	/// edge marker stands from it.
	/// </summary>
	private void LateUpdate()
	{
		Vector3 posizione = Vector3.Lerp(transform.position, target.position, velocitaLerp * Time.deltaTime);
		transform.position = new Vector3(posizione.x, posizione.y, coordinataZ);
		raggioTelecamera = Vector2.Distance(transform.position, raggioTelecameraObject.position);
	}

	[Header("SETTAGGI")]
	public float velocitaLerp;

	public float coordinataZ;

	[Header("RIFERIMENTI")]
	public Transform target;

	public Transform raggioTelecameraObject;

	public ControllerKingYard controller;

	[Header("VARIABILI INTERNE")]
	[ReadOnly]
	public float raggioTelecamera;
}
