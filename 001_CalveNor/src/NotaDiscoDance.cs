using UnityEngine;

public class NotaDiscoDance : MonoBehaviour
{
	public void Inizializza(Giocatore giocatore, Color colore)
	{
	}

	public void Parti()
	{
	}

	public void Presa()
	{
	}

	public void Disattiva()
	{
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
}
