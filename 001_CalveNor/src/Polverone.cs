using UnityEngine;

/// <summary>
/// A puff of dust taken from a pool: it grows from nothing to finalScale over timeToLive seconds,
/// then goes back to the pool.
/// </summary>
public class Polverone : MonoBehaviour
{
	public Vector2 finalScale;
	public float timeToLive;

	float tempoTrascorso;

	void OnEnable()
	{
		tempoTrascorso = 0f;
		transform.localScale = Vector3.zero;
	}

	void Update()
	{
		tempoTrascorso += Time.deltaTime;
		float progresso = timeToLive > 0f ? Mathf.Clamp01(tempoTrascorso / timeToLive) : 1f;
		transform.localScale = new Vector3(finalScale.x * progresso, finalScale.y * progresso, 1f);
		if (progresso >= 1f)
			gameObject.SetActive(false);
	}
}
