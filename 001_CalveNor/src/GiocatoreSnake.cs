using UnityEngine;

/// <summary>
/// A side of the snake game, as its snake reaches it: the sounds it plays and the player's canvas,
/// which holds the player's joystick.
/// </summary>
public class GiocatoreSnake : MonoBehaviour
{
	public AudioManager audioManager => AudioManager.instance;

	public CanvasGiocatore canvasGiocatore;
}
