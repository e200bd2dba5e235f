using UnityEngine;

/// <summary>
/// A player's side of the screen in whack-a-mole, with that side's health icons: each icon's third
/// child holds the Image whose fill shows the point.
/// </summary>
public class ToccoWhackAMole : MonoBehaviour
{
	public Transform[] transformHPs;
}
