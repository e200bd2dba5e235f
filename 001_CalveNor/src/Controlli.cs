using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A player's set of controls on the screen. attivi are those of the level that are on now.
/// </summary>
public class Controlli : MonoBehaviour
{
	public static List<Controlli> attivi
	{
		get
		{
			return new List<Controlli>(FindObjectsOfType<Controlli>()).FindAll((Controlli controlli) => controlli.enabled);
		}
	}

	// Macchinine (car race): the controls turned to the heading of their player's car.
	public bool controlliAttivi;
}
