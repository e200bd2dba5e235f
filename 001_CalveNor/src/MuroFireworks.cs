/*
 * When a rocket of the other player enters this wall's trigger, the wall's own pinwheel takes the
 * hit.
 */
using UnityEngine;

public class MuroFireworks : MonoBehaviour
{
	public void OnTriggerEnter2D(Collider2D collider)
	{
		Razzo razzo = collider.GetComponent<Razzo>();
		// Anything without a Razzo, and this side's own rockets, pass without effect.
		if (razzo != null && razzo.giocatore != girandolaDiAppartenenza.giocatore)
		{
			girandolaDiAppartenenza.MuroColpito();
		}
	}

	public GirandolaRazzi girandolaDiAppartenenza;
}
