using UnityEngine;

/// <summary>
/// The shadows drawn as widened copies of a line (OmbraLineRenderer): each is shown only while the
/// line it copies is.
/// </summary>
public static class Dilatazioni
{
	public static void AggiornaVisibilita()
	{
		foreach (OmbraLineRenderer ombra in Object.FindObjectsOfType<OmbraLineRenderer>())
			ombra.GetComponent<LineRenderer>().enabled = ombra.target != null && ombra.target.enabled;
	}
}
