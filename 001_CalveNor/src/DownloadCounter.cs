using UnityEngine;
using System.Collections;

public class DownloadCounter : MonoBehaviour
{
	[Header("Inserire URL del file PHP per incrementare il download")]
	public string urlFilePHP;
	public float delay;
	private NetworkManager networkManager;

	/// <summary>
	/// The device is counted once, the first time the counter answers.
	/// </summary>
	private const string chiaveUtenteContato = "downloadCounter_utenteContato";

	private IEnumerator Start()
	{
		yield return new WaitForSeconds(delay);
		if (PlayerPrefs.GetInt(chiaveUtenteContato, 0) == 0)
			NuovoUtente();
	}

	/// <summary>
	/// Tells the counter of a new user; the device is marked counted once the counter answers.
	/// </summary>
	private void NuovoUtente()
	{
		networkManager = NetworkManager.InitNetworkManager();
		networkManager.CaricaValore(urlFilePHP, "1", (string risposta) => PlayerPrefs.SetInt(chiaveUtenteContato, 1), null);
	}
}
