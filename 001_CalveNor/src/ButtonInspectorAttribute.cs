using UnityEngine;

/// <summary>
/// Draws a button in the inspector that calls a method of the component; the field it sits on only
/// carries it. The arguments name the method, the button's label and the method's parameters.
/// </summary>
public class ButtonInspectorAttribute : PropertyAttribute
{
	public string funzione;
	public string nomeBottone;
	public bool soloInPlayMode;
	public object[] parametri;

	public ButtonInspectorAttribute()
	{
	}

	public ButtonInspectorAttribute(string funzione, params object[] parametri)
	{
		this.funzione = funzione;
		this.parametri = parametri;
	}

	public ButtonInspectorAttribute(bool soloInPlayMode, string funzione)
	{
		this.soloInPlayMode = soloInPlayMode;
		this.funzione = funzione;
	}
}
