using System;
using System.Collections.Generic;

/// <summary>
/// Events by type, sent to whoever listens for that type, with the object that sent them.
/// </summary>
public static class EventiObserver
{
	public enum TipoEventi
	{
		ShakerVolume_RegisterCoda,
		ShakerVolume_UnregisterCoda
	}

	private static readonly Dictionary<int, Action<object>> ascoltatori = new Dictionary<int, Action<object>>();

	public static void AddListener(int tipo, Action<object> ascoltatore)
	{
		ascoltatori.TryGetValue(tipo, out Action<object> esistenti);
		ascoltatori[tipo] = esistenti + ascoltatore;
	}

	public static void Dispatch(int tipo, object mittente)
	{
		if (ascoltatori.TryGetValue(tipo, out Action<object> ascoltatore))
			ascoltatore?.Invoke(mittente);
	}
}
