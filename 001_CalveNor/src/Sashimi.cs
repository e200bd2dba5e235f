using UnityEngine;

/// <summary>
/// A sashimi piece, which as it comes on turns into an onigiri (spriteOnigiri) percentualeOnigiri
/// times in a hundred.
/// </summary>
public class Sashimi : MonoBehaviour
{
	private void OnEnable()
	{
		isOnigiri = Random.Range(0f, 100f) < percentualeOnigiri;
		if (isOnigiri)
			spriteRenderer.sprite = spriteOnigiri;
	}

	public Sprite spriteOnigiri;

	public SpriteRenderer spriteRenderer;

	public bool isOnigiri;

	public float percentualeOnigiri;
}
