/*
 * Three snapping modes: Snap, and Floor and Ceil for rounding down and up.
 */
using UnityEngine;
using TMPro;

public enum TipoSnap
{
	Snap,

	Floor,

	Ceil
}
