using UnityEngine;

/// <summary>
/// The game's materials by name, from the Resources folder Materiali, where CurvaBezier takes its
/// line's.
/// </summary>
public class GestoreMateriali
{
	public static readonly GestoreMateriali inst = new GestoreMateriali();

	public Material Prendi(string nome)
	{
		return Resources.Load<Material>("Materiali/" + nome);
	}
}
