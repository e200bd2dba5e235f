using UnityEngine;

/// <summary>
/// A moving object of the swords game (a target or a bonus, as its oggetto says): it crosses the
/// field along x and comes back in from the other side. A sword that goes through it marks it
/// attraversato: it flies off with the push it was given and falls, and once below limiteY it
/// comes back into its lane.
/// </summary>
public class SpostaSprite : MonoBehaviour
{
	public Oggetto oggetto;
	[Tooltip("Unità al secondo lungo x; il segno è il verso")]
	public float velocita;
	public float limiteX;
	public float limiteY;
	public bool attraversato;

	private Rigidbody2D corpo;
	private float altezza;

	private void Start()
	{
		corpo = GetComponent<Rigidbody2D>();
		altezza = transform.position.y;
	}

	private void Update()
	{
		if (attraversato)
		{
			corpo.isKinematic = false;
			if (transform.position.y < limiteY)
				Torna();
			return;
		}
		Vector3 posizione = transform.position + Vector3.right * velocita * Time.deltaTime;
		if (Mathf.Abs(posizione.x) > limiteX)
			posizione.x = -Mathf.Sign(velocita) * limiteX;
		transform.position = posizione;
	}

	private void Torna()
	{
		attraversato = false;
		corpo.isKinematic = true;
		corpo.velocity = Vector2.zero;
		transform.position = new Vector3(-Mathf.Sign(velocita) * limiteX, altezza, transform.position.z);
	}
}
