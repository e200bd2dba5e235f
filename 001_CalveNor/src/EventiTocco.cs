/*
 * Groups one EventoTocco per touch gesture, from press and drag through tap, long press, swipe and
 * double tap to cancel, in one serializable object.
 */
using System;
using UnityEngine.EventSystems;

[Serializable]
public class EventiTocco
{
	public EventoTocco onPress;

	public EventoTocco onEnter;

	public EventoTocco onKeep;

	public EventoTocco onExit;

	public EventoTocco onRelease;

	public EventoTocco onBeginDrag;

	public EventoTocco onDrag;

	public EventoTocco onTap;

	public EventoTocco onLongPress;

	public EventoTocco onSwipe;

	public EventoTocco onDoubleTap;

	public EventoTocco onCancel;
}
