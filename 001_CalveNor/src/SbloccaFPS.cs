/*
 * Turns vSync off and sets Application.targetFrameRate to maxFPS at startup, keeping the object
 * across scene loads; the inspector button reapplies the limit.
 */
using UnityEngine;
using System.Collections;

public class SbloccaFPS : MonoBehaviour
{
	[Range(0, 480)]
	public int maxFPS;

	[ButtonInspector(funzione = "ApplicaFPS", nomeBottone = "Applica Forza")]
	[SerializeField]
	private bool inspector_bottone_15;

	IEnumerator Start ()
	{
		DontDestroyOnLoad(gameObject);

		gameObject.SetActive(Application.isPlaying);
		QualitySettings.vSyncCount = 0;
		ApplicaFPS();
		
		yield return null;
	}

	public void ApplicaFPS() { Application.targetFrameRate = maxFPS; }	
}
