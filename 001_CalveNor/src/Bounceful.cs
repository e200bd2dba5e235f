using UnityEngine;

/// <summary>
/// Bounce easings between two values.
/// </summary>
public static class Bounceful
{
	/// <summary>
	/// The value at <paramref name="t"/> (0 to 1) from <paramref name="inizio"/> to
	/// <paramref name="fine"/>: bouncing out of the start over the first half, into the end over the
	/// second.
	/// </summary>
	public static float BounceOutIn(float inizio, float fine, float t)
	{
		float progresso = t < 0.5f ? BounceOut(t * 2f) * 0.5f : 1f - BounceOut(1f - (t * 2f - 1f)) * 0.5f;
		return Mathf.LerpUnclamped(inizio, fine, progresso);
	}

	static float BounceOut(float t)
	{
		if (t < 1f / 2.75f)
			return 7.5625f * t * t;
		if (t < 2f / 2.75f)
			return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
		if (t < 2.5f / 2.75f)
			return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
		return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
	}
}
