using UnityEngine;

/// <summary>
/// Draws the field in the inspector under another label.
/// </summary>
public class LabelAttribute : PropertyAttribute
{
	public string etichetta;

	public LabelAttribute(string etichetta)
	{
		this.etichetta = etichetta;
	}
}
