using UnityEngine;

/// <summary>
/// What a coin or a banknote of the money grab is worth, and in which currency.
/// </summary>
public class Moneta : MonoBehaviour
{
	public int valore;
	public Nazioni nazione;
}
