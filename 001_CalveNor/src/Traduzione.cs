/*
 * Pairs a language with its translated text and an integer resize value.
 */
using UnityEngine;
using System;

[Serializable]
public class Traduzione
{
	public SystemLanguage lingua;

	[TextArea(10, 25)]
	public string stringaTradotta;

	public int resize;
}
