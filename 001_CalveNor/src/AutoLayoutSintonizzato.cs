using UnityEngine;

/// <summary>
/// How hard the layout of a game's pieces is tuned; the laser turrets move from difficile on.
/// </summary>
public class AutoLayoutSintonizzato : MonoBehaviour
{
	public DifficoltaLayout difficoltaLayout;

	/// <summary>
	/// In rising order, so a level can be compared with another.
	/// </summary>
	public enum DifficoltaLayout
	{
		facile,
		medio,
		difficile
	}
}
