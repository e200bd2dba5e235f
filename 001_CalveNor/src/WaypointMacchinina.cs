using UnityEngine;

/// <summary>
/// Order index of this waypoint along the car track.
/// </summary>
public class WaypointMacchinina : MonoBehaviour
{
	public int numeroWaypoint;

	/// <summary>Armed for the race; ControllerMacchinine.PrendiWaypoint arms every waypoint.</summary>
	public bool attivato;
}
