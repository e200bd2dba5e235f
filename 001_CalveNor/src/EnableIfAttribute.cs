using System;
using UnityEngine;

/// <summary>
/// Lets the field be edited in the inspector only while a condition of the component holds: a
/// member named by the string, compared with the value given (true when none is given).
/// </summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
public class EnableIfAttribute : PropertyAttribute
{
	public enum StatoCondizione
	{
		Vero,
		Falso
	}

	public string condizione;
	public object valore = true;
	public object controllo;
	public StatoCondizione stato;
	public EnableIfConditions? condizioneFissa;
	public int rientro;
	public int spazio;

	public EnableIfAttribute()
	{
	}

	public EnableIfAttribute(EnableIfConditions condizioneFissa)
	{
		this.condizioneFissa = condizioneFissa;
	}

	public EnableIfAttribute(string condizione)
	{
		this.condizione = condizione;
	}

	public EnableIfAttribute(string condizione, bool valore)
	{
		this.condizione = condizione;
		this.valore = valore;
	}

	public EnableIfAttribute(string condizione, object valore)
	{
		this.condizione = condizione;
		this.valore = valore;
	}

	public EnableIfAttribute(string condizione, object controllo, object valore)
	{
		this.condizione = condizione;
		this.controllo = controllo;
		this.valore = valore;
	}

	public EnableIfAttribute(StatoCondizione stato, string condizione)
	{
		this.stato = stato;
		this.condizione = condizione;
		valore = stato == StatoCondizione.Vero;
	}

	public EnableIfAttribute(int rientro, string condizione, bool valore, int spazio)
	{
		this.rientro = rientro;
		this.condizione = condizione;
		this.valore = valore;
		this.spazio = spazio;
	}
}
