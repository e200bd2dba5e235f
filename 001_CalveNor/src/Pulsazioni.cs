using UnityEngine;

/// <summary>
/// A ring that spreads over the dance floor: setting avvio starts it again from centro, growing
/// from nothing to scalaMassima in durata seconds, then it is gone.
/// </summary>
public class Pulsazioni : MonoBehaviour
{
	public Vector3 centro;

	public bool avvio;

	public float durata;

	public float scalaMassima;

	private float tempo = -1f;

	private void Update()
	{
		if (avvio)
		{
			avvio = false;
			transform.position = centro;
			tempo = 0f;
		}
		if (tempo < 0f)
			return;
		tempo += Time.deltaTime;
		float progresso = Mathf.Clamp01(tempo / durata);
		transform.localScale = Vector3.one * scalaMassima * (progresso < 1f ? progresso : 0f);
		if (progresso >= 1f)
			tempo = -1f;
	}
}
