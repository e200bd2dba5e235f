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
}
