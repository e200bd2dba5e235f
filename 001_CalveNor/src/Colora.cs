using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Colours a UI element: its own graphic takes the colour given, and its children's graphics the
/// specific colour when one is set.
/// </summary>
public class Colora : MonoBehaviour
{
	public bool coloreSpecificoDisponibile;
	public Color coloreSpecificoValore = Color.white;

	public void impostaColore(Color colore)
	{
		foreach (Graphic grafica in GetComponentsInChildren<Graphic>(true))
			grafica.color = grafica.gameObject == gameObject || !coloreSpecificoDisponibile ? colore : coloreSpecificoValore;
	}
}
