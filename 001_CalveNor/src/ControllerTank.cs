/*
 * Prepares the tank level once the base controller has started. It initialises the energy shields
 * found under both canvases, numbers the tanks not yet initialised, and in a one-player game
 * changes the tanks that don't target player A. Last, it pairs the two tanks so each one's colpito
 * is the other. Colpito later clears both tanks' reservations and resets their movement.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ControllerTank : ControllerLivello
{
	public Tank tankBlu;

	public Tank tankRosso;

	public GameObject telecamera;

	public WaypointMacchinina[] listaWaypoint;

	public int numeroCheckPoint;

	public override void Start()
	{
		base.Start();
		ScudoEnergia[] componentsInChildren = GameManager.instance.canvaOne.GetComponentsInChildren<ScudoEnergia>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			componentsInChildren[i].Inizializza();
		}
		ScudoEnergia[] componentsInChildren2 = GameManager.instance.canvaTwo.GetComponentsInChildren<ScudoEnergia>();
		for (int i = 0; i < componentsInChildren2.Length; i++)
		{
			componentsInChildren2[i].Inizializza();
		}
		List<Tank> list = new List<Tank>(FindObjectsOfType<Tank>());
		// Numbering goes on after the active controls and the tanks already initialised. For
		// example, 2 active controls and 1 initialised tank make the first new tank number 3.
		int numero = Controlli.attivi.Count + list.FindAll((Tank x) => x.inizializzato).Count;
		foreach (Tank tank in list)
		{
			if (!tank.inizializzato)
			{
				tank.numeroGiocatore = numero;
				numero++;
				tank.inizializzato = true;
			}
		}
		if (GameManager.instance.numeroGiocatori == 1)
		{
			foreach (Tank tank2 in list)
			{
				// In a one-player game this applies to each tank whose target is not player A. Its
				// reservations become its target's minus one, but only when the target has any.
				// Its two areas are switched off, and its target is marked as the tank's own
				// player.
				if (!(tank2.colpito.giocatore == Giocatore.A))
				{
					if (tank2.colpito.prenotazioni > 0)
					{
						tank2.prenotazioni = tank2.colpito.prenotazioni - 1;
					}
					tank2.AreaA.enabled = false;
					tank2.AreaB.enabled = false;
					tank2.colpito.stessoGiocatoreDelTank = true;
				}
			}
		}
		// The pairing comes after the one-player loop, so that loop reads the colpito links as
		// they stood before.
		this.tankBlu.colpito = this.tankRosso;
		this.tankRosso.colpito = this.tankBlu;
	}

	public int PrendiNumeroCheckPoint()
	{
		this.numeroCheckPoint++;
		return this.numeroCheckPoint;
	}

	public void PrendiWaypoint()
	{
		this.tankBlu.waypointDaRaggiungere = 1;
		this.tankRosso.waypointDaRaggiungere = 1;
	}

	public void Colpito(Tank tankColpito)
	{
		tankColpito.Colpito();
		this.tankBlu.prenotazioni = 0;
		this.tankBlu.ragiona = true;
		this.tankBlu.ResettaMovimento();
		this.tankRosso.prenotazioni = 0;
		this.tankRosso.ragiona = true;
		this.tankRosso.ResettaMovimento();
	}
}
