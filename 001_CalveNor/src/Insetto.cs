using UnityEngine;

/// <summary>
/// An insect over the pond, a fly or a dragonfly that ControllerRane brings to a spot from its
/// pools: alive, its collider on the insects' layer, until a frog bites it (eaten, it goes) or its
/// life runs out; a dead insect floats where it was, out of the frogs' bite, for a while, then goes
/// and frees its spot.
/// </summary>
public class Insetto : MonoBehaviour
{
	public bool inVita;

	[Tooltip("Secondi di vita")]
	public float durataVita;

	[Tooltip("Secondi in cui resta a galla da morto")]
	public float durataDaMorto;

	private float timer;

	private void OnEnable()
	{
		inVita = true;
		GetComponent<Collider2D>().enabled = true;
		timer = 0;
	}

	private void Update()
	{
		timer += Time.deltaTime;
		if (inVita && timer >= durataVita)
		{
			inVita = false;
			GetComponent<Collider2D>().enabled = false;
			timer = 0;
		}
		else if (!inVita && timer >= durataDaMorto)
		{
			gameObject.SetActive(false);
		}
	}

	public void GetMorso()
	{
		inVita = false;
		gameObject.SetActive(false);
	}
}
