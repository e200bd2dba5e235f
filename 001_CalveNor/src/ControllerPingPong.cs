using UnityEngine;

public class ControllerPingPong : ControllerLivello
{
	/// <summary>
	/// The mode, the difficulty and Inizializza from the base; against the CPU, it plays blue's paddle.
	/// </summary>
	public void Start()
	{
		base.Start();
		racchettaBlu.CPU = CPU;
	}

	public ControllerPingPong()
	{
	}

	public Racchetta racchettaBlu;

	public Racchetta racchettaRossa;

	/// <summary>
	/// The right and left constraint transforms are kept separate from the two paddles.
	/// </summary>
	public Transform vincoloDX;

	public Transform vincoloSX;
}
