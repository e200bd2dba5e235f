using UnityEngine;

public class ControllerPingPong : ControllerLivello
{
	public void Start()
	{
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
