using UnityEngine;

/// <summary>
/// A side of the money grab, as its safe and the controller reach it: which player it is, the
/// money it banked in each currency, the sounds it plays, and its safe, which grows with the money.
/// </summary>
public class GiocatoreRubasoldi : MonoBehaviour
{
	public Giocatore giocatore;
	public int[] monete = new int[System.Enum.GetValues(typeof(Nazioni)).Length];
	[Tooltip("Quanto cresce la cassaforte per ogni soldo")]
	public float crescitaCassaforte;

	public AudioManager audioManager => AudioManager.instance;

	/// <summary>The player's button punches out by that much and back over that time.</summary>
	public void WobbleTastoRubasoldi(float forza, float durata) => LorrariaTween.Punch(gameObject, forza, 1, durata);

	public Vector3 PrendiProporzioneCassaforte()
	{
		int totale = 0;
		foreach (int soldi in monete)
			totale += soldi;
		return Vector3.one * (1 + crescitaCassaforte * totale);
	}

	/// <summary>
	/// Called only from the scenes of build index 6 and 11, which are other games here; nothing in
	/// the money grab says what it takes back.
	/// </summary>
	public void RecuperaAzioneDaCatmmod(int azione, float secondi)
	{
	}
}
