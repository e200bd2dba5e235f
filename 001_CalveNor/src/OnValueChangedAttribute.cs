using UnityEngine;

/// <summary>
/// Names a method of the component that the inspector calls when the field is changed there.
/// </summary>
public class OnValueChangedAttribute : PropertyAttribute
{
	public string funzione;

	public OnValueChangedAttribute()
	{
	}

	public OnValueChangedAttribute(string funzione)
	{
		this.funzione = funzione;
	}
}
