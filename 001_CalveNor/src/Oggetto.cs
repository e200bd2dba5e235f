using System;

/// <summary>
/// What a moving object of the swords game is: a target that scores, or a bonus.
/// </summary>
[Serializable]
public class Oggetto
{
	public Tipo tipo;

	public enum Tipo
	{
		Bersaglio,
		AiutoTimer,
		CambioTurno
	}
}
