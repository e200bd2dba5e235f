using UnityEngine;
using System.Collections;

public class DownloadCounter : MonoBehaviour
{
	[Header("Inserire URL del file PHP per incrementare il download")]
	public string urlFilePHP;
	public float delay;
	private NetworkManager networkManager;

	private IEnumerator Start()
	{
		// Yielding 0 waits one frame, the same as yielding null.
		yield return 0;
	}

	private void NuovoUtente()
	{
	}
}
