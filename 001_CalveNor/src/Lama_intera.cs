using UnityEngine;

/// <summary>
/// A whole blade lying in the scene: it can go back where it started, be held still by a magnet
/// (calamita), and be touched or not.
/// </summary>
public class Lama_intera : MonoBehaviour
{
	private Vector3 posizioneIniziale;
	private Quaternion rotazioneIniziale;

	private void Awake()
	{
		posizioneIniziale = transform.position;
		rotazioneIniziale = transform.rotation;
	}

	public void TornaPosizioneIniziale()
	{
		transform.position = posizioneIniziale;
		transform.rotation = rotazioneIniziale;
	}

	/// <summary>With the magnet on, its body is held where it is.</summary>
	public void SetCalamita(bool attiva)
	{
		Rigidbody2D corpo = GetComponent<Rigidbody2D>();
		if (corpo == null)
			return;
		corpo.isKinematic = attiva;
		corpo.velocity = Vector2.zero;
	}

	public void SetInteractable(bool interactable)
	{
		Collider2D collider = GetComponent<Collider2D>();
		if (collider != null)
			collider.enabled = interactable;
	}
}
