using UnityEngine;

public static class GameUtility
{
	/// <summary>
	/// Where the screen is pressed, in pixels: the mouse, which on a phone follows the first finger.
	/// </summary>
	public static Vector3 GetInputPosition() => Input.mousePosition;
}
