using UnityEngine;

public class NotaDiscoDance : MonoBehaviour
{
	/// <summary>
	/// The note is its dancer's, in the dancer's colour, and waits in its pool.
	/// </summary>
	public void Inizializza(Giocatore giocatore, Color colore)
	{
		this.giocatore = giocatore;
		centro.color = colore;
		Disattiva();
	}

	/// <summary>
	/// Out of its speaker, the note sets off toward its dancer's pad.
	/// </summary>
	public void Parti()
	{
		attivo = true;
		identificata = false;
	}

	/// <summary>
	/// Taken on its pad: it stops and shrinks away, then goes back to its pool.
	/// </summary>
	public void Presa()
	{
		if (!attivo)
			return;
		attivo = false;
		identificata = true;
		if (transizione != null)
			transizione.Scompari(Disattiva);
		else
			Disattiva();
	}

	/// <summary>
	/// Back to its pool at once, ready to come out again.
	/// </summary>
	public void Disattiva()
	{
		attivo = false;
		identificata = false;
		gameObject.SetActive(false);
	}

	public SpriteRenderer centro;

	public Transizione transizione;

	/// <summary>
	/// Runtime state, shown read-only in the inspector; set by the note's own methods.
	/// </summary>
	[ReadOnly]
	public bool attivo;

	[ReadOnly]
	public bool identificata;

	/// <summary>
	/// Owner of this note.
	/// </summary>
	[ReadOnly]
	public Giocatore giocatore;

	/// <summary>
	/// The pools the note comes from; its speaker sets them.
	/// </summary>
	public PoolSystem[] pool;

	/// <summary>
	/// The scale the note settles to on its way, after coming out of its speaker bigger.
	/// </summary>
	public float correzioneScala = 1f;
}
