using UnityEngine;

/// <summary>
/// Sounds played for the whole scene, as a clip's own GeneraSuonoGlobale plays them.
/// </summary>
public static class Suono
{
	public static AudioSource GeneraSuonoGlobale(AudioClip suono) => suono.GeneraSuonoGlobale();
}
