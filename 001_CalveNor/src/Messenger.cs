/*
 * Keeps one combined delegate per event name, so Broadcast invokes every listener added under that
 * name, in the order added; listeners under one name must share T, since Delegate.Combine needs
 * matching delegate types.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Events broadcast by name to whoever listens for them.
/// </summary>
public static class Messenger
{
	private static readonly Dictionary<string, Delegate> ascoltatori = new Dictionary<string, Delegate>();

	public static void AddListener<T>(string tipoEvento, Action<T> ascoltatore)
	{
		ascoltatori.TryGetValue(tipoEvento, out Delegate esistenti);
		ascoltatori[tipoEvento] = Delegate.Combine(esistenti, ascoltatore);
	}

	public static void RemoveListener<T>(string tipoEvento, Action<T> ascoltatore)
	{
		if (ascoltatori.TryGetValue(tipoEvento, out Delegate esistenti))
			ascoltatori[tipoEvento] = Delegate.Remove(esistenti, ascoltatore);
	}

	public static void Broadcast<T>(string tipoEvento, T argomento)
	{
		// Nothing runs for an unknown name or once every listener is removed, since
		// Delegate.Remove then leaves null.
		if (ascoltatori.TryGetValue(tipoEvento, out Delegate esistenti) && esistenti is Action<T> azione)
			azione(argomento);
	}
}
