using UnityEngine;

/// <summary>
/// Shown here with only inspector-set fields; OnEnable has no body.
/// </summary>
public class Sashimi : MonoBehaviour
{
	private void OnEnable()
	{
	}

	public Sprite spriteOnigiri;

	public SpriteRenderer spriteRenderer;

	public bool isOnigiri;

	public float percentualeOnigiri;
}
