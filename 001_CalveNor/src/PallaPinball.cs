using UnityEngine;

public class PallaPinball : MonoBehaviour
{
	public ControllerPinball controllerLivello;

	private Transform myTransform;

	private void Start()
	{
		this.myTransform = base.transform;
	}

	/// <summary>
	/// The table's middle is at y 0 and limitePorta marks blue's goal line above it, red's as far
	/// below: a ball past one has gone by that side's arms, and the other side scores, until the
	/// game is won. Punto then puts the ball back.
	/// </summary>
	private void FixedUpdate()
	{
		float y = this.myTransform.position.y;
		if (Mathf.Abs(y) < this.controllerLivello.limitePorta.position.y)
		{
			return;
		}
		Giocatore giocatore = y > 0f ? Giocatore.ROSSO : Giocatore.BLU;
		if (!this.controllerLivello.vinto)
		{
			this.controllerLivello.AumentaPunteggioGiocatore(giocatore);
		}
		this.controllerLivello.Punto(giocatore);
	}
}
