/*
 * Marks a waypoint by the Transform held in posizione.
 */
using UnityEngine;

public class WaypontStercorari : MonoBehaviour
{
	public Transform posizione;
}
