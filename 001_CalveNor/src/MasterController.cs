using UnityEngine;

/// <summary>
/// Keeps the theme of the level being played and shows its look: the TemaMaster of that theme is
/// turned on, the others off. Created the first time it is asked for.
/// </summary>
public class MasterController : SingletonIstanziabile<MasterController>
{
	public static MasterController main => Instance;

	public TemaMaster.TemaLivello temaLivello;

	public void CambiaTema()
	{
		foreach (TemaMaster tema in FindObjectsOfType<TemaMaster>(true))
			tema.gameObject.SetActive(tema.tema == temaLivello);
	}
}
