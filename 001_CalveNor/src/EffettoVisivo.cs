using System.Collections;
using UnityEngine;

/// <summary>
/// A screen effect. bw is the black-and-white one: a grey filter over the picture that comes up
/// and fades away again, as the ears ring after a blow.
/// </summary>
public class EffettoVisivo : MonoBehaviour
{
	public static EffettoVisivo bw;

	[Tooltip("Il filtro grigio steso sullo schermo")]
	public SpriteRenderer filtro;
	[ReadOnly, Range(0, 1)] public float intensita;

	void Awake()
	{
		bw = this;
	}

	void OnDestroy()
	{
		if (bw == this)
			bw = null;
	}

	/// <summary>
	/// The screen goes grey at once and back to its colours, volte times within durata seconds.
	/// </summary>
	public void FischiaSchermo(float durata, int volte)
	{
		StopAllCoroutines();
		StartCoroutine(FischiaSchermoCoroutine(durata, Mathf.Max(volte, 1)));
	}

	IEnumerator FischiaSchermoCoroutine(float durata, int volte)
	{
		for (float perc = 0f; perc < 1f; perc += Time.deltaTime / durata)
		{
			Filtra(1f - perc * volte % 1f);
			yield return null;
		}
		Filtra(0f);
	}

	void Filtra(float valore)
	{
		intensita = valore;
		Color colore = filtro.color;
		colore.a = valore;
		filtro.color = colore;
	}
}
