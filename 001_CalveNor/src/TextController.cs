using UnityEngine;

/// <summary>
/// A text on the screen that the code writes to: the text component of its object, reached
/// through a Scritta.
/// </summary>
public class TextController : MonoBehaviour
{
	private Scritta scritta;

	public void SetText(string testo)
	{
		if (scritta == null)
		{
			scritta = new Scritta { gameObject = gameObject, componenti = new Scritta.Componenti() };
			scritta.AggiornaComponenti();
		}
		scritta.SetText(testo);
	}
}
