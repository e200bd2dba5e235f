using UnityEngine;

/// <summary>
/// A match's clock: started with its length in seconds, it tells the seconds gone, the whole
/// seconds left, and when the time is up.
/// </summary>
public class TempoDiGioco
{
	private readonly float inizio;
	private readonly float durata;

	public TempoDiGioco(float durata)
	{
		this.durata = durata;
		inizio = Time.time;
	}

	public float SecondiTrascosi() => Time.time - inizio;

	/// <summary>
	/// Rounded up, so the last second shows 1 until the time is up, then 0.
	/// </summary>
	public int SecondiRimasti() => Mathf.Max(0, (int)Mathf.Ceil(durata - SecondiTrascosi()));

	public bool TempoTerminato() => SecondiTrascosi() >= durata;
}
