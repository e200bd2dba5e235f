using UnityEngine;

public class CambiaTrailWidth : MonoBehaviour
{
	private void Start()
	{
	}

	public void CambiaWidth(float width)
	{
	}

	public TrailRenderer trail;

	public float larghezzaFinale;

	/// <summary>
	/// Width held before CambiaWidth changes it, kept so larghezzaFinale is not the only known
	/// value.
	/// </summary>
	private float larghezzaIniziale;
}
