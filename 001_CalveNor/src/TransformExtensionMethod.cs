using UnityEngine;

public static class TransformExtensionMethod
{
	/// <summary>
	/// The component of type T on the transform's object, added to it when it has none.
	/// </summary>
	public static T GetComponentOrForcedInstance<T>(this Transform transform) where T : Component
	{
		T componente = transform.GetComponent<T>();
		if (componente == null)
		{
			componente = transform.gameObject.AddComponent<T>();
		}
		return componente;
	}

	/// <summary>
	/// The first of the transform's descendants, depth first, whose object has the tag; null when none has.
	/// </summary>
	public static Transform FindTagRecursive(this Transform transform, string tag)
	{
		foreach (Transform figlio in transform)
		{
			Transform trovato = figlio.CompareTag(tag) ? figlio : figlio.FindTagRecursive(tag);
			if (trovato != null)
				return trovato;
		}
		return null;
	}
}
