using UnityEngine;

/// <summary>
/// A touch on the screen, from press to release, as the pieces of the games receive it: where it
/// is on the screen and in the world, how it moved, whose side of the screen it is on, and the
/// finger and the manager it comes from. A swipe is handed on as a touch of its own.
/// </summary>
public class Tocco : MonoBehaviour
{
	/// <summary>The screen position now, and where the touch started.</summary>
	public Vector2 posizione;
	public Vector2 posizioneIniziale;
	public Vector2 deltaPosition;
	public Vector3 posizioneInWorld;
	public Giocatore giocatore;
	public Camera telecameraCorrente;
	public Finger finger;
	public GestoreTocchi gestoreTocchi;
	public Raggio raggio;
	public Swipe swipe;
	public float tempoInizio;

	/// <summary>The Touchable the touch pressed, if any.</summary>
	public Touchable touchable;

	/// <summary>In the money grab, the claw that follows the touch.</summary>
	public RampinoRubasoldi rampino;

	/// <summary>A touch the code makes (a ToccoVirtuale), not a finger.</summary>
	public bool isCpu => this is ToccoVirtuale;

	public Tocco()
	{
	}

	public Tocco(Swipe swipe)
	{
		this.swipe = swipe;
		if (swipe != null)
			posizione = posizioneIniziale = swipe.posizioneA;
	}

	public Vector2 posizioneCorrente => posizione;

	public Vector2 movimentoTotaleDaInizioTocco => posizione - posizioneIniziale;

	public Vector2 Delta => movimentoTotaleDaInizioTocco;

	/// <summary>
	/// Whether no other finger on the screen is nearer than this touch to the Touchable it pressed
	/// (so also for a touch alone, or on none).
	/// </summary>
	public bool DistanzaDalPiuVicino()
	{
		if (touchable == null || gestoreTocchi == null || telecameraCorrente == null)
			return true;
		Vector2 centro = telecameraCorrente.WorldToScreenPoint(touchable.transform.position);
		float distanza = Vector2.Distance(posizione, centro);
		return gestoreTocchi.fingers.TrueForAll(altro => Vector2.Distance(altro.screenPosition, centro) >= distanza);
	}

	/// <summary>
	/// Whether the target is within distanzaRaggio of the touch's ray: the point of the ray nearest
	/// to it (from the camera), how far along the ray that is, and how far from the target.
	/// </summary>
	public bool CheckIfTargetIntersectsTouchRaggioSpecifico(float distanzaRaggio, Transform target, out Vector3 posizioneToccoDaTelecamera, out float distanzaToccoTelecamera, out float distanzaToccoRigidbody)
	{
		Ray ray = raggio;
		distanzaToccoTelecamera = Mathf.Max(0, Vector3.Dot(target.position - ray.origin, ray.direction));
		Vector3 puntoVicino = ray.GetPoint(distanzaToccoTelecamera);
		posizioneToccoDaTelecamera = ray.origin - puntoVicino;
		distanzaToccoRigidbody = Vector3.Distance(puntoVicino, target.position);
		return distanzaToccoRigidbody <= distanzaRaggio;
	}

	/// <summary>
	/// Sets where the touch is on the screen, and from it the world position and the ray of the
	/// camera.
	/// </summary>
	public void Aggiorna(Vector2 posizioneSchermo, Camera telecamera)
	{
		deltaPosition = posizioneSchermo - posizione;
		posizione = posizioneSchermo;
		telecameraCorrente = telecamera;
		if (telecamera == null)
			return;
		Ray ray = telecamera.ScreenPointToRay(posizioneSchermo);
		raggio = new Raggio { ray = ray, telecamera = this };
		posizioneInWorld = telecamera.orthographic ? ray.origin + ray.direction * (-ray.origin.z / (ray.direction.z == 0 ? 1 : ray.direction.z)) : ray.GetPoint(telecamera.nearClipPlane);
	}
}
