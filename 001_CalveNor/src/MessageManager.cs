using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A message over the game: its text is shown on the panel for a while, then the panel closes and
/// the one who opened it is called back. Created the first time it is asked for, then without a
/// panel: the message only waits its time.
/// </summary>
public class MessageManager : SingletonIstanziabile<MessageManager>
{
	/// <summary>The size of a message's text, in points.</summary>
	public enum Dimensione
	{
		Medio = 60
	}

	public static MessageManager main => Instance;

	[Tooltip("Il pannello mostrato con il messaggio, con il suo testo")]
	public GameObject pannello;
	[Tooltip("Secondi per cui resta aperto il messaggio")]
	public float durata = 2;
	[ReadOnly] public string messaggio;

	private Scritta scritta;

	public void Open(string messaggio, Dimensione dimensione, Action callbackChiusura)
	{
		this.messaggio = messaggio;
		if (pannello != null)
		{
			if (scritta == null)
			{
				scritta = new Scritta { gameObject = pannello, componenti = new Scritta.Componenti() };
				scritta.AggiornaComponenti();
			}
			scritta.SetText(messaggio);
			scritta.SetSize((int)dimensione);
			pannello.SetActive(true);
		}
		StartCoroutine(ChiudiCoroutine(callbackChiusura));
	}

	private IEnumerator ChiudiCoroutine(Action callbackChiusura)
	{
		yield return new WaitForSeconds(durata);
		if (pannello != null)
			pannello.SetActive(false);
		callbackChiusura?.Invoke();
	}
}
