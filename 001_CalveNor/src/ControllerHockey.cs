using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Start is an override, so the base class's Start runs only if this override calls it explicitly.
/// </summary>
public class ControllerHockey : ControllerLivello
{
	// Fields
	public Giocatore turno; // 0x58
	public Transform[] limitiCampo; // 0x5C
	public Transform posizioneTurnoGiocatoreRosso; // 0x60
	public Transform posizioneTurnoGiocatoreBlu; // 0x64
	public Transform posizionePaddleRossoIniziale; // 0x68
	public Transform posizionePaddleBluIniziale; // 0x6C
	public AudioClip suonoFischio; // 0x70
	public Transform puck; // 0x74
	[ReadOnly]
	public int collisioniMatch; // 0x78
	public int collisioniMatchPerDifficoltaMinima; // 0x7C
	public HockeyPaddle paddleRosso; // 0x80
	public HockeyPaddle paddleBlu; // 0x84

	// Methods

	// RVA: 0x5A2838 Offset: 0x5A2838 VA: 0x5A2838 Slot: 4
	public override void Start()
	{
		base.Start();
		Resetta();
	}

	// RVA: 0x5A296C Offset: 0x5A296C VA: 0x5A296C
	/// <summary>
	/// The side that conceded serves the next puck, unless the point ended the game.
	/// </summary>
	public void Punto(Giocatore giocatore)
	{
		if (vinto)
			return;
		turno = giocatore == Giocatore.ROSSO ? Giocatore.BLU : Giocatore.ROSSO;
		if (!AumentaPunteggioGiocatore(giocatore))
			Resetta();
	}

	// RVA: 0x5A2AA4 Offset: 0x5A2AA4 VA: 0x5A2AA4
	public void Resetta()
	{
		collisioniMatch = 0;
		puck.position = (turno == Giocatore.ROSSO ? posizioneTurnoGiocatoreRosso : posizioneTurnoGiocatoreBlu).position;
		puck.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		paddleRosso.transform.position = posizionePaddleRossoIniziale.position;
		paddleBlu.transform.position = posizionePaddleBluIniziale.position;
		suonoFischio.Play();
	}

	// RVA: 0x5A2CE0 Offset: 0x5A2CE0 VA: 0x5A2CE0
	/// <summary>
	/// A long rally brings the CPU down to the lowest difficulty of its interval, until the next
	/// point.
	/// </summary>
	public void PuckCollisione()
	{
		collisioniMatch++;
		if (collisioniMatch >= collisioniMatchPerDifficoltaMinima)
			ImpostaDifficolta(PrendiIntervalloDifficolta().x);
	}

	// RVA: 0x5A2DD0 Offset: 0x5A2DD0 VA: 0x5A2DD0
	public ControllerHockey() { }
}
