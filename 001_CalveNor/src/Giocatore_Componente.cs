using UnityEngine;

/// <summary>
/// The player a piece belongs to, on the piece.
/// </summary>
public class Giocatore_Componente : MonoBehaviour
{
	public Giocatore giocatore;
}
