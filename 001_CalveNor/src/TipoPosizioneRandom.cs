/*
 * Where a random position is drawn: inside a box, inside a sphere, or on a sphere.
 */
using UnityEngine;

public enum TipoPosizioneRandom
{
	InsideBox,

	InsideSphere,

	OnSphere
}
