/*
 * A property attribute whose only data is an integer indentation level.
 */
using UnityEngine;

public class LineHorizontal : PropertyAttribute
{
	public int livelloIndentazione;
}
