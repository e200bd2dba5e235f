using UnityEngine;

public static class MaterialExtensionMethod
{
	/// <summary>
	/// The material on every renderer of the object and of its children.
	/// </summary>
	public static void Applica(this Material materiale, Component oggetto)
	{
		foreach (Renderer renderer in oggetto.GetComponentsInChildren<Renderer>())
			renderer.material = materiale;
	}
}
