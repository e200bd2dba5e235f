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
	private void Start()
	{
		myRigidbody = GetComponent<Rigidbody2D>();
		puck = controllerLivello.puck;
	}

	// RVA: 0x66CA9C Offset: 0x66CA9C VA: 0x66CA9C
	public void OnPress(Tocco tocco)
	{
		toccoCheHaPremuto = tocco;
		preso = true;
	}

	// RVA: 0x66CAB4 Offset: 0x66CAB4 VA: 0x66CAB4
	/// <summary>
	/// The CPU's paddle goes for the puck, as fast as the difficulty lets it.
	/// </summary>
	private void FixedUpdate()
	{
		if (!controllerLivello.CPU || giocatore != Giocatore.BLU || controllerLivello.vinto)
			return;
		float velocita = velocitaLerp * modificatoreLerpCPU * controllerLivello.difficoltaCalcolata;
		myRigidbody.MovePosition(Vector2.Lerp(myRigidbody.position, NellaMetaCampo(puck.position), velocita * Time.fixedDeltaTime));
	}

	// RVA: 0x66CE14 Offset: 0x66CE14 VA: 0x66CE14
	/// <summary>
	/// The paddle follows the finger that pressed it, within its player's half of the table.
	/// </summary>
	public void OnKeep(Tocco tocco)
	{
		if (!preso || tocco != toccoCheHaPremuto || (controllerLivello.CPU && giocatore == Giocatore.BLU) || !controllerLivello.canTap)
			return;
		myRigidbody.MovePosition(Vector2.Lerp(myRigidbody.position, NellaMetaCampo(tocco.posizioneInWorld), velocitaLerp * Time.deltaTime));
	}

	/// <summary>
	/// limitiCampo holds two opposite corners of the table; red plays the lower half, blue the
	/// upper one, and the paddle stays its radius inside them.
	/// </summary>
	private Vector2 NellaMetaCampo(Vector2 posizione)
	{
		Vector2 a = controllerLivello.limitiCampo[0].position, b = controllerLivello.limitiCampo[1].position;
		float meta = (a.y + b.y) / 2;
		float minY = giocatore == Giocatore.ROSSO ? Mathf.Min(a.y, b.y) : meta, maxY = giocatore == Giocatore.ROSSO ? meta : Mathf.Max(a.y, b.y);
		return new Vector2(Mathf.Clamp(posizione.x, Mathf.Min(a.x, b.x) + raggioPaddle, Mathf.Max(a.x, b.x) - raggioPaddle), Mathf.Clamp(posizione.y, minY + raggioPaddle, maxY - raggioPaddle));
	}

	// RVA: 0x66D1B0 Offset: 0x66D1B0 VA: 0x66D1B0
	public void OnRelease(Tocco tocco)
	{
		if (tocco != toccoCheHaPremuto)
			return;
		preso = false;
		toccoCheHaPremuto = null;
	}
}
