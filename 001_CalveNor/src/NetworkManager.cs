using System;
using System.Collections;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Plain C# class, not a component: coroutines it returns must be started by a MonoBehaviour, and
/// scriptPadre holds one.
/// </summary>
public class NetworkManager
{
    private MonoBehaviour scriptPadre;

    public bool connesso;

    public bool isCheckingConnection;

    public bool isScaricandoValore;

    public bool isCaricandoValore;

    /// <summary>
    /// Every callback is optional, so callers may pass only the one they care about; the timeout is
    /// in seconds, 20 by default.
    /// </summary>
    public void CheckConnection([Optional]Action callbackSuccesso, [Optional]Action callbackFallimento, int tempoTimeOut = 20, string urlDaTestare = "https://connectiontest.example/Games/ConnectionTest.txt", bool debug = true)
    {
    }

    /// <summary>
    /// Coroutine form of CheckConnection, for callers that yield on it from their own
    /// MonoBehaviour.
    /// </summary>
    public IEnumerator CheckConnectionCoroutine([Optional]Action callbackSuccesso, [Optional]Action callbackFallimento, int tempoTimeOut = 20, string urlDaTestare = "https://connectiontest.example/Games/ConnectionTest.txt", bool debug = true)
    {
        return null;
    }

    public void ScaricaValore(string urlFileTXT, [Optional]UnityEventStringa callbackSuccesso, [Optional]UnityEventStringa callbackFallimento, int tempoTimeOut = 20)
    {
    }

	/// <summary>
	/// Overload with no callbacks and no timeout argument, for calls where the result is not
	/// needed.
	/// </summary>
	public void ScaricaValore(string urlFileTXT)
	{
	}

    /// <summary>
    /// Action&lt;string&gt; overloads exist beside UnityEventStringa ones so code callers need not
    /// build a UnityEvent.
    /// </summary>
    public void ScaricaValore(string urlFileTXT, [Optional]Action<string> callbackSuccesso, [Optional]Action<string> callbackFallimento, int tempoTimeOut = 20)
    {
    }

    public IEnumerator ScaricaValoreCoroutine(string urlFileTXT, [Optional]Action<string> callbackSuccesso, [Optional]Action<string> callbackFallimento, int tempoTimeOut = 20)
    {
        return null;
    }

    public IEnumerator ScaricaValoreCoroutine(string urlFileTXT, [Optional]UnityEventStringa callbackSuccesso, [Optional]UnityEventStringa callbackFallimento, int tempoTimeOut = 20)
    {
        return null;
    }

	public void CaricaValore(string urlDoveCaricare, string valoreDaCaricare)
	{
	}

	/// <summary>
	/// Empty handler, usable where a callback is required but no reaction is wanted.
	/// </summary>
	private void AzioneVuota()
	{
	}

    public void CaricaValore(string urlDoveCaricare, string valoreDaCaricare, [Optional]UnityEventStringa callbackSuccesso, [Optional]UnityEventStringa callbackFallimento, int tempoTimeOut = 20)
    {
    }

    /// <summary>
    /// Form overloads send a WWWForm instead of one string value.
    /// </summary>
    public void CaricaValore(string urlDoveCaricare, WWWForm formDaCaricare, [Optional]UnityEventStringa callbackSuccesso, [Optional]UnityEventStringa callbackFallimento, int tempoTimeOut = 20)
    {
    }

    public void CaricaValore(string urlDoveCaricare, string valoreDaCaricare, [Optional]Action<string> callbackSuccesso, [Optional]Action<string> callbackFallimento, int tempoTimeOut = 20)
    {
    }

    public void CaricaValore(string urlDoveCaricare, WWWForm formDaCaricare, [Optional]Action<string> callbackSuccesso, [Optional]Action<string> callbackFallimento, int tempoTimeOut = 20)
    {
    }

    public IEnumerator CaricaValoreCoroutine(string urlDoveCaricare, WWWForm formDaCaricare, [Optional]Action<string> callbackSuccesso, [Optional]Action<string> callbackFallimento, int tempoTimeOut = 20)
    {
        return null;
    }

    public IEnumerator CaricaValoreCoroutine(string urlDoveCaricare, WWWForm formDaCaricare, [Optional]UnityEventStringa callbackSuccesso, [Optional]UnityEventStringa callbackFallimento, int tempoTimeOut = 20)
    {
        return null;
    }
}
