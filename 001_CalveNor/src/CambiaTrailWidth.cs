using UnityEngine;

public class CambiaTrailWidth : MonoBehaviour
{
	private void Start()
	{
		larghezzaIniziale = trail.widthMultiplier;
	}

	/// <summary>
	/// Sets the trail's width between its starting one (0) and larghezzaFinale (1).
	/// </summary>
	public void CambiaWidth(float width)
	{
		trail.widthMultiplier = Mathf.LerpUnclamped(larghezzaIniziale, larghezzaFinale, width);
	}

	public TrailRenderer trail;

	public float larghezzaFinale;

	/// <summary>
	/// Width held before CambiaWidth changes it, kept so larghezzaFinale is not the only known
	/// value.
	/// </summary>
	private float larghezzaIniziale;
}
