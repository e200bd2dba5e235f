using UnityEngine;

/// <summary>
/// The finish line of the car race. A car that reaches it having passed every checkpoint of the
/// track in order completes a lap, a point for its player; the first to complete
/// punteggioPerVincere laps wins. A car that drives off the line starts its lap again from the
/// first checkpoint.
/// </summary>
public class Vittoria : MonoBehaviour
{
	public ControllerMacchinine controllerMacchinine;

	public void LapCompletato(Giocatore giocatore)
	{
		Macchinina macchinina = this.PrendiMacchinina(giocatore);
		if (this.controllerMacchinine.vinto || macchinina.ultimoCheckPointToccato < this.controllerMacchinine.numeroCheckPoint)
		{
			return;
		}
		macchinina.ultimoCheckPointToccato = 0;
		this.controllerMacchinine.AumentaPunteggioGiocatore(giocatore, 1, true, GameManager.instance.PassaVittoria);
	}

	public void UscitaTerreno(Giocatore giocatore)
	{
		this.PrendiMacchinina(giocatore).ultimoCheckPointToccato = 0;
	}

	private Macchinina PrendiMacchinina(Giocatore giocatore)
	{
		return giocatore == Giocatore.ROSSO ? this.controllerMacchinine.macchininaRossa : this.controllerMacchinine.macchininaBlu;
	}
}
