using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity serializes public fields, so each paddle's values here come from the scene, not from code.
/// </summary>
public class HockeyPaddle : MonoBehaviour
{
	// Fields
	public Giocatore giocatore; // 0xC
	public float raggioPaddle; // 0x10
	public float velocitaLerp; // 0x14
	public float modificatoreLerpCPU; // 0x18
	public ControllerHockey controllerLivello; // 0x1C
	/// <summary>
	/// Unity doesn't serialize private fields without SerializeField, so these start as null or
	/// false on every load.
	/// </summary>
	private Rigidbody2D myRigidbody; // 0x20
	private bool preso; // 0x24
	private Transform puck; // 0x28
	private Tocco toccoCheHaPremuto; // 0x2C

	// Methods

	// RVA: 0x66CA00 Offset: 0x66CA00 VA: 0x66CA00
	private void Start() { }

	// RVA: 0x66CA9C Offset: 0x66CA9C VA: 0x66CA9C
	public void OnPress(Tocco tocco) { }

	// RVA: 0x66CAB4 Offset: 0x66CAB4 VA: 0x66CAB4
	private void FixedUpdate() { }

	// RVA: 0x66CE14 Offset: 0x66CE14 VA: 0x66CE14
	public void OnKeep(Tocco tocco) { }

	// RVA: 0x66D1B0 Offset: 0x66D1B0 VA: 0x66D1B0
	public void OnRelease(Tocco tocco) { }
}
