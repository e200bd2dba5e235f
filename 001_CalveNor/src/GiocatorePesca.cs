using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A player of the fishing game, on their hook (GiocatoreRosso or GiocatoreBlu): a fish that meets
/// the hook is lured and follows it, and one that the hook has taken (alPuntoDiFuga) and that comes
/// up to the rod's tip with the hook reeled in there is the player's catch, a point, until the game
/// is won.
/// </summary>
public class GiocatorePesca : MonoBehaviour
{
	public CannaDaPesca canna;
	[ReadOnly] public List<Pesce> pesciAmmaliati = new List<Pesce>();

	/// <summary>Where the fish it lures swim to: the hook.</summary>
	public Vector3 posizione => transform.position;

	public void Ammaliato(Pesce pesce)
	{
		pesciAmmaliati.Add(pesce);
	}

	void Update()
	{
		// Fish are landed only with the hook back home at the tip, not while it is out.
		if (canna.controller.vinto || Vector3.Distance(posizione, canna.punta.position) > 0.05f)
		{
			return;
		}
		foreach (Pesce pesce in pesciAmmaliati.ToArray())
		{
			if (!pesce.alPuntoDiFuga || Vector3.Distance(pesce.transform.position, canna.punta.position) > pesce.sogliaPresoDallaCanna)
			{
				continue;
			}
			pesciAmmaliati.Remove(pesce);
			pesce.Pescato(this);
			canna.controller.AumentaPunteggioGiocatore(canna.giocatore);
		}
	}
}
