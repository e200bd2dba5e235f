using UnityEngine;

/// <summary>
/// The project's log: messages and errors go to the engine's console.
/// </summary>
public static class RegistroDiSistema
{
	public static void Stampa(Object contesto, string messaggio) => Debug.Log(messaggio, contesto);

	public static void Errore(string messaggio) => Debug.LogError(messaggio);
}
