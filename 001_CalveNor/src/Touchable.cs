using System;
using UnityEngine;

/// <summary>
/// The component a piece is touched through: it hands each phase of the touches on it to its
/// object, as the messages OnPress, OnKeep, OnDrag, OnRelease, OnTap, OnSwipe and OnCancel with the
/// touch, to its delegates and to its events.
/// </summary>
public class Touchable : MonoBehaviour
{
	public Action<Tocco> pressedDelegate;
	public Action<Tocco> releasedDelegate;
	public Action<Tocco> dragMe;

	/// <summary>The bodies the touches move, when the piece has one.</summary>
	public Rigidbody rigidbodyAssociato;
	public Rigidbody2D rigidbody2DAssociato;

	public EventiTocco eventi;

	private void Reset()
	{
		rigidbodyAssociato = GetComponent<Rigidbody>();
		rigidbody2DAssociato = GetComponent<Rigidbody2D>();
	}

	private void Consegna(string messaggio, EventoTocco evento, Tocco tocco)
	{
		evento?.Invoke(tocco);
		SendMessage(messaggio, tocco, SendMessageOptions.DontRequireReceiver);
	}

	public void Premi(Tocco tocco)
	{
		pressedDelegate?.Invoke(tocco);
		Consegna("OnPress", eventi.onPress, tocco);
	}

	public void Tieni(Tocco tocco)
	{
		Consegna("OnKeep", eventi.onKeep, tocco);
	}

	public void Trascina(Tocco tocco)
	{
		dragMe?.Invoke(tocco);
		Consegna("OnDrag", eventi.onDrag, tocco);
	}

	public void Rilascia(Tocco tocco)
	{
		releasedDelegate?.Invoke(tocco);
		Consegna("OnRelease", eventi.onRelease, tocco);
	}

	public void Tap(Tocco tocco)
	{
		Consegna("OnTap", eventi.onTap, tocco);
	}

	public void Swipe(Tocco tocco)
	{
		Consegna("OnSwipe", eventi.onSwipe, tocco);
	}

	public void Cancella(Tocco tocco)
	{
		Consegna("OnCancel", eventi.onCancel, tocco);
	}
}
