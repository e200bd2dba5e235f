/*
 * Keeps the ball's shadow under it, sized by its height, and spins its mesh against its motion. It
 * also pushes the ball away from a moving crab's claw. Only triggers tagged Chela whose parent is
 * one of the controller's two crabs count: red pushes down, blue up.
 */
using UnityEngine;

public class PallaVolley : MonoBehaviour
{
	[Header("Riferimenti")]
	public Transform ombraPalla;
	public float altezzaMassimaPalla;

	public Vector3 offsetOmbraDaApplicare;

	private Vector3 deltaPosizione;
	private Vector3 oldPosition;

	public Transform meshPalla;
	public ControllerCrabbyVolley controller;
	public float velocitaRotazione;

	[ReadOnly] public Giocatore ultimoGiocatoreCheHaColpito;
	public bool vergine;

	private void Update()
	{
		float y = Sylenex.Trasformazioni.EspandiComprimiRange(transform.position.y, -5, altezzaMassimaPalla, 0.25f, 1f);
		ombraPalla.localScale = new Vector3(y, y, 1);

		ombraPalla.position = transform.position + offsetOmbraDaApplicare;

		// The old-minus-new delta spins the mesh against the motion, capped at ±90 degrees.
		deltaPosizione = oldPosition - transform.position;
		oldPosition = transform.position;

		var d = deltaPosizione * velocitaRotazione;
		float angle = Mathf.Clamp(d.x + d.y + d.z, -90, 90);

		meshPalla.rotation = Quaternion.Slerp(meshPalla.rotation, Quaternion.Euler(0, 0, angle), 0.25f);
	}

	private void OnTriggerStay2D(Collider2D other)
	{
		if(other.CompareTag("Chela") && controller != null)
		{

			 Debug.LogFormat("{0} chela", other.transform.parent.GetComponent<Granchio>().gameObject.name);

			Granchio scriptGranchio = null;
			
			Vector2 direzione = Vector2.up;

			if(controller.granchioRosso == other.transform.parent.GetComponent<Granchio>())
			{
				scriptGranchio = controller.granchioRosso;
				direzione = -Vector2.up;
			}
			else if(controller.granchioBlu == other.transform.parent.GetComponent<Granchio>())
			{
				scriptGranchio = controller.granchioBlu;
			}

			if(scriptGranchio == null)
			{
				return;
			}

			// A still crab's claw does not push the ball.
			if(scriptGranchio.stato != Granchio.Stato.Idle)
			{
				Vector2 vettoreGranchioPalla = transform.position - scriptGranchio.transform.position;
				float forza = vettoreGranchioPalla.magnitude * 200;
				float t = Vector2.Angle(vettoreGranchioPalla, vettoreGranchioPalla + direzione);

 				// The force shrinks as the crab-to-ball vector turns from the push direction. With
 				// the ball 1 unit straight above blue, the vector (0,1) plus up gives t=0 and a
 				// force of (0,400). With the ball 1 unit to the side, t=45 and the force is
 				// (1,1)×100.
 				GetComponent<Rigidbody2D>().AddForce(((vettoreGranchioPalla + direzione) * (forza * ((90 - t) / 90f))), ForceMode2D.Force);
			}
		}
	}
}
