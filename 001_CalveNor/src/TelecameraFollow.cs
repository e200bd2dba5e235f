using UnityEngine;
/// <summary>
/// LateUpdate runs after every Update, so the target has already moved this frame.
/// </summary>
public class TelecameraFollow : MonoBehaviour
{
	private void LateUpdate()
	{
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
