using System;

/// <summary>
/// The fishing map's time machine: the size of the map, across which a cast's depth is drawn, and
/// its arrow, which gives the CPU's rod its rhythm.
/// </summary>
[Serializable]
public class TimeMachine
{
	public Freccia arrow = new Freccia();
	public float grandezzaMappa;

	/// <summary>
	/// The arrow's time: how it keeps it, whether the CPU casts at once (alternanza) or one second
	/// before tempoFreccia runs out.
	/// </summary>
	[Serializable]
	public class Freccia
	{
		public TempoFreccia tempoFrecciaMappa;
		public bool alternanza;
		public float tempoFreccia;
	}
}
