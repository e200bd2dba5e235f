/*
 * On the CPU's turn only, records the first ball the white strikes, and only when it is a blue
 * ball hit faster than sogliaVelocita.
 */
using UnityEngine;

public class PallaBiliardoBianca : MonoBehaviour
{
    public Rigidbody2D myRigidbody;
    public float sogliaVelocita;
    public ControllerPool controllerLivello;

    public TipoPallaBiliardo primaPallaColpita;

	private void OnCollisionEnter2D(Collision2D collisione) 
    {
        if ((!controllerLivello) || (controllerLivello.turno != Giocatore.CPU))
            return;

        // Bianca means nothing has been recorded yet; LanciaPalla sets it back to Bianca before
        // each shot.
        if (primaPallaColpita != TipoPallaBiliardo.Bianca)
            return;

        PallaBilliardo pallaBilliardo = collisione.collider.GetComponent<PallaBilliardo>();

        if (pallaBilliardo)
        {
            if ((myRigidbody.velocity.magnitude>sogliaVelocita) && (pallaBilliardo.tipo==TipoPallaBiliardo.Blu))
                primaPallaColpita=pallaBilliardo.tipo;
        }        
    }
}
