using UnityEngine;

public static class UtilityPeldaria
{
	/// <summary>The transform's local position set to the first point, then slid to the second over the time.</summary>
	public static void LerpPosizione( Transform trasformazione, Vector3 posizioneIniziale, Vector3 posizioneFinale, float tempo )
	{
		trasformazione.localPosition = posizioneIniziale;
		new TweenLerpPosizione( trasformazione, posizioneFinale, tempo ).Run();
	}

	/// <summary>A label at a point of the scene view; the editor's gizmos only, so nothing in a build.</summary>
	public static void DrawText( Vector3 posizione, string testo )
	{
#if UNITY_EDITOR
		UnityEditor.Handles.Label( posizione, testo );
#endif
	}
}
