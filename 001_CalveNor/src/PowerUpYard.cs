/*
 * Tags an object with which of the four TipoPowerUp kinds it holds.
 */
using UnityEngine;

public class PowerUpYard : MonoBehaviour
{
	public PowerUpYard.TipoPowerUp tipoPowerUp;

	public enum TipoPowerUp
	{
		Fango,

		EnergyDrink,

		Corona,

		Tagliaerba
	}
}
