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
}
