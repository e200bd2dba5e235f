using UnityEngine;

/// <summary>
/// A slider in the inspector between a minimum and a maximum, or up to the value a method of the
/// component gives; it can be combined with the other stackable attributes.
/// </summary>
public class RangeStackableAttribute : PropertyAttribute
{
	public float minimo;
	public float massimo;
	public string nome;
	public object[] stile;

	public RangeStackableAttribute()
	{
	}

	public RangeStackableAttribute(string nome)
	{
		this.nome = nome;
	}

	public RangeStackableAttribute(float minimo, float massimo, params object[] stile)
	{
		this.minimo = minimo;
		this.massimo = massimo;
		this.stile = stile;
	}

	public RangeStackableAttribute(float minimo, string nome, float massimo)
	{
		this.minimo = minimo;
		this.nome = nome;
		this.massimo = massimo;
	}
}
