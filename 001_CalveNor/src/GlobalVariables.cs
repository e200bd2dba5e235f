using UnityEngine;

/// <summary>
/// What every level reads of the whole game: the stage being played, whether the sounds are on,
/// whether the game takes the players' input, whether touches are logged.
/// </summary>
public class GlobalVariables
{
	public static GlobalVariables instance { get; } = new GlobalVariables();

	public static Tappa tappa = new Tappa();

	/// <summary>The options' volume, which they give to the listener, is above zero.</summary>
	public bool isSoundsActive => AudioListener.volume > 0;

	/// <summary>Until the game played has a winner.</summary>
	public bool canPlay => !Controller.Instance.vinto;

	public bool isDebugTouch;
}
