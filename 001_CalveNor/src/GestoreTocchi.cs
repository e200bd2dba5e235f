/*
 * Turns each finger, or the mouse when no finger is down, into a Tocco that lives from press to
 * release, kept by finger id in tocchi. Update sends every press, move and release through
 * Gestisci, which calls Premi, Muovi and Rilascia in that order within one frame. The Touchable
 * found under the press keeps the touch until release, when its duration and travel decide whether
 * it is also a tap or a swipe. Two touches on one Touchable are paired into a Gesture, updated
 * each frame and destroyed when either finger lifts.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Turns the fingers on the screen (or the mouse, where there are none) into touches, one from
/// press to release, and hands each to the Touchable under it through the camera: the 2D colliders
/// at its point first, else the 3D ones along its ray. The lower half of the screen is the red
/// player's, the upper half the blue one's. Two touches on one Touchable make a Gesture.
/// </summary>
public class GestoreTocchi : MonoBehaviour
{
	public Camera telecamera;

	[Tooltip("Secondi entro cui un tocco rilasciato è un tap")]
	public float tempoMassimoTap = 0.3f;
	[Tooltip("Pixel entro cui un tocco rilasciato è un tap")]
	public float movimentoMassimoTap = 20;
	[Tooltip("Pixel oltre cui un tocco rilasciato è uno swipe")]
	public float lunghezzaMinimaSwipe = 100;
	[Tooltip("Secondi entro cui un tocco rilasciato può essere uno swipe")]
	public float tempoMassimoSwipe = 0.5f;

	/// <summary>The fingers on the screen now.</summary>
	public List<Finger> fingers = new List<Finger>();

	/// <summary>
	/// Live touches by finger id; the mouse always uses id 0.
	/// </summary>
	private readonly Dictionary<int, Tocco> tocchi = new Dictionary<int, Tocco>();
	private readonly List<Gesture> gestures = new List<Gesture>();
	/// <summary>
	/// Keeps the mouse touch going across frames until the button is released.
	/// </summary>
	private bool mousePremuto;

	private void Update()
	{
		if (telecamera == null)
			telecamera = Camera.main;
		if (Input.touchCount > 0)
		{
			foreach (Touch touch in Input.touches)
				Gestisci(touch.fingerId, touch.position, touch.phase == TouchPhase.Began, touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled);
		}
		else if (Input.GetMouseButtonDown(0) || mousePremuto)
		{
			// On the release frame this turns false, so the same call also ends the touch.
			mousePremuto = !Input.GetMouseButtonUp(0);
			Gestisci(0, Input.mousePosition, Input.GetMouseButtonDown(0), !mousePremuto);
		}
		foreach (Gesture gesture in gestures)
			gesture.Update();
	}

	private void Gestisci(int id, Vector2 posizione, bool inizio, bool fine)
	{
		if (inizio)
			Premi(id, posizione);
		// A finger whose press was never seen has no touch, so its moves and release are ignored.
		if (!tocchi.TryGetValue(id, out Tocco tocco))
			return;
		// Muovi runs on the press frame too, so Tieni is called from the first frame.
		Muovi(tocco, posizione);
		if (fine)
			Rilascia(tocco);
	}

	private void Premi(int id, Vector2 posizione)
	{
		var finger = new Finger { fingerId = id, screenPosition = posizione };
		var tocco = new Tocco { gestoreTocchi = this, finger = finger, posizione = posizione, posizioneIniziale = posizione, tempoInizio = Time.time };
		// The lower half is red's: on a screen 1920 pixels high, y 500 is red and y 1200 blue.
		tocco.giocatore = posizione.y < Screen.height / 2f ? Giocatore.ROSSO : Giocatore.BLU;
		tocco.Aggiorna(posizione, telecamera);
		// Cleared so that RegistraFinger records the press position in fingerInfo.
		tocco.deltaPosition = Vector2.zero;
		RegistraFinger(tocco);
		fingers.Add(finger);
		tocchi[id] = tocco;
		tocco.touchable = TouchableSotto(tocco);
		if (tocco.touchable == null)
			return;
		tocco.touchable.Premi(tocco);
		// Pairs only with a touch already on this Touchable that is not yet part of another
		// gesture.
		Tocco altro = tocchi.Values.FirstOrDefault(t => t != tocco && t.touchable == tocco.touchable && !gestures.Exists(g => g.tocco_1 == t || g.tocco_2 == t));
		if (altro != null)
			gestures.Add(new Gesture { tocco_1 = altro, tocco_2 = tocco, gameObject = tocco.touchable.gameObject });
	}

	private void Muovi(Tocco tocco, Vector2 posizione)
	{
		tocco.Aggiorna(posizione, telecamera);
		tocco.finger.screenPosition = posizione;
		RegistraFinger(tocco);
		if (tocco.touchable == null)
			return;
		tocco.touchable.Tieni(tocco);
		if (tocco.deltaPosition != Vector2.zero)
			tocco.touchable.Trascina(tocco);
	}

	private void Rilascia(Tocco tocco)
	{
		tocchi.Remove(tocco.finger.fingerId);
		fingers.Remove(tocco.finger);
		// FindAll returns a copy, so removing from gestures inside the loop is allowed.
		foreach (Gesture gesture in gestures.FindAll(g => g.tocco_1 == tocco || g.tocco_2 == tocco))
		{
			gesture.Distruggi();
			gestures.Remove(gesture);
		}
		if (tocco.touchable == null)
			return;
		float durata = Time.time - tocco.tempoInizio;
		float movimento = tocco.movimentoTotaleDaInizioTocco.magnitude;
		tocco.touchable.Rilascia(tocco);
		// The tap test runs first. With the defaults, 0.2 s and 10 px is a tap, 0.4 s and 150 px a
		// swipe, and 0.4 s and 50 px neither.
		if (durata <= tempoMassimoTap && movimento <= movimentoMassimoTap)
			tocco.touchable.Tap(tocco);
		else if (durata <= tempoMassimoSwipe && movimento >= lunghezzaMinimaSwipe)
		{
			tocco.swipe = new Swipe { posizioneA = tocco.posizioneIniziale, posizioneB = tocco.posizione };
			tocco.touchable.Swipe(tocco);
		}
	}

	private void RegistraFinger(Tocco tocco)
	{
		float distanza = telecamera != null ? Vector3.Distance(telecamera.transform.position, tocco.posizioneInWorld) : 0;
		if (tocco.posizione == tocco.posizioneIniziale && tocco.deltaPosition == Vector2.zero)
			tocco.finger.fingerInfo.Aggiungi(tocco.posizione, tocco.posizioneInWorld, distanza);
		tocco.finger.currentInfo.Aggiungi(tocco.posizione, tocco.posizioneInWorld, distanza);
	}

	/// <summary>
	/// The Touchable of the collider under the touch, or of one of its parents.
	/// </summary>
	public static Touchable TouchableSotto(Tocco tocco)
	{
		if (tocco.telecameraCorrente == null)
			return null;
		foreach (Collider2D collider in Physics2D.OverlapPointAll(tocco.posizioneInWorld))
		{
			Touchable touchable = collider.GetComponentInParent<Touchable>();
			if (touchable != null)
				return touchable;
		}
		// RaycastAll returns hits in no set order, so they are sorted to give the nearest
		// Touchable.
		foreach (RaycastHit hit in Physics.RaycastAll(tocco.raggio).OrderBy(h => h.distance))
		{
			Touchable touchable = hit.collider.GetComponentInParent<Touchable>();
			if (touchable != null)
				return touchable;
		}
		return null;
	}
}
