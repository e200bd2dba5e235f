/*
 * Runs HTTP GET and POST requests through UnityWebRequest as coroutines and hands each result to
 * optional callbacks. InitNetworkManager must create the instance first, because only it attaches
 * the hidden persistent component that every non-coroutine method uses to start the coroutines.
 * Overloads taking UnityEventStringa convert it to Action<string> and forward to the Action
 * versions. Downloads and uploads both end in Rispondi, which picks the success or failure
 * callback. Public flags mark a check, download or upload in progress, and connesso keeps the last
 * check's outcome.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.Networking;

public class NetworkManager
{
    /// <summary>
    /// Only InitNetworkManager assigns this, so a manager built with a plain constructor throws
    /// NullReferenceException on its first request.
    /// </summary>
    private MonoBehaviour scriptPadre;

    /// <summary>
    /// Outcome of the last finished connection check; it stays false until one completes and keeps
    /// its old value while a new check is running.
    /// </summary>
    public bool connesso;

    public bool isCheckingConnection;

    /// <summary>
    /// Set when a download coroutine starts and cleared once its response arrives, before any
    /// callback runs; every download shares this one flag.
    /// </summary>
    public bool isScaricandoValore;

    public bool isCaricandoValore;

    /// <summary>
    /// The object the requests' coroutines run on.
    /// </summary>
    private class Esecutore : MonoBehaviour
    {
    }

    /// <summary>
    /// A manager whose coroutines run on an object of its own, kept across scenes.
    /// </summary>
    public static NetworkManager InitNetworkManager()
    {
        var oggetto = new GameObject("NetworkManager");
        // Without this, a scene change would destroy the object and stop any pending coroutine
        // along with its request.
        UnityEngine.Object.DontDestroyOnLoad(oggetto);
        // Esecutore is empty because StartCoroutine only needs some MonoBehaviour instance to run
        // on.
        return new NetworkManager { scriptPadre = oggetto.AddComponent<Esecutore>() };
    }

    public void CheckConnection([Optional]Action callbackSuccesso, [Optional]Action callbackFallimento, int tempoTimeOut = 20, string urlDaTestare = "https://connectiontest.example/Games/ConnectionTest.txt", bool debug = true)
    {
        // Returns at once; the result arrives only through the callbacks or the connesso field.
        scriptPadre.StartCoroutine(CheckConnectionCoroutine(callbackSuccesso, callbackFallimento, tempoTimeOut, urlDaTestare, debug));
    }

    public IEnumerator CheckConnectionCoroutine([Optional]Action callbackSuccesso, [Optional]Action callbackFallimento, int tempoTimeOut = 20, string urlDaTestare = "https://connectiontest.example/Games/ConnectionTest.txt", bool debug = true)
    {
        isCheckingConnection = true;
        using (UnityWebRequest richiesta = UnityWebRequest.Get(urlDaTestare))
        {
            // The value is in seconds, and per UnityWebRequest a value of 0 means no time-out.
            richiesta.timeout = tempoTimeOut;
            yield return richiesta.SendWebRequest();
            // Result.Success excludes both network errors and HTTP error statuses, so a server
            // answering 404 counts as no connection.
            connesso = richiesta.result == UnityWebRequest.Result.Success;
            if (debug)
                Debug.Log("Connessione " + (connesso ? "presente" : "assente: " + richiesta.error));
        }
        // The flag is cleared before the callbacks run, so a callback that checks it, or starts a
        // new check, sees it false.
        isCheckingConnection = false;
        if (connesso)
            callbackSuccesso?.Invoke();
        else
            callbackFallimento?.Invoke();
    }

    public void ScaricaValore(string urlFileTXT, [Optional]UnityEventStringa callbackSuccesso, [Optional]UnityEventStringa callbackFallimento, int tempoTimeOut = 20)
    {
        scriptPadre.StartCoroutine(ScaricaValoreCoroutine(urlFileTXT, callbackSuccesso, callbackFallimento, tempoTimeOut));
    }

	public void ScaricaValore(string urlFileTXT)
	{
		// The cast is needed because a bare null would match both the UnityEventStringa overload
		// and the Action<string> overload, and the call would not compile.
		ScaricaValore(urlFileTXT, (Action<string>)null, null);
	}

    public void ScaricaValore(string urlFileTXT, [Optional]Action<string> callbackSuccesso, [Optional]Action<string> callbackFallimento, int tempoTimeOut = 20)
    {
        scriptPadre.StartCoroutine(ScaricaValoreCoroutine(urlFileTXT, callbackSuccesso, callbackFallimento, tempoTimeOut));
    }

    /// <summary>
    /// The name the text downloads are also reached by.
    /// </summary>
    public void DownloadFileAsText(string url, Action<string> callbackDownloadValore = null, Action<string> callbackFallimento = null)
    {
        ScaricaValore(url, callbackDownloadValore, callbackFallimento);
    }

    /// <summary>
    /// The text at the address goes to callbackSuccesso; the error, on failure or time-out, to
    /// callbackFallimento.
    /// </summary>
    public IEnumerator ScaricaValoreCoroutine(string urlFileTXT, [Optional]Action<string> callbackSuccesso, [Optional]Action<string> callbackFallimento, int tempoTimeOut = 20)
    {
        isScaricandoValore = true;
        using (UnityWebRequest richiesta = UnityWebRequest.Get(urlFileTXT))
        {
            richiesta.timeout = tempoTimeOut;
            yield return richiesta.SendWebRequest();
            // Rispondi runs inside the using block, so the downloaded text is still readable; the
            // request is disposed only after the callbacks return.
            isScaricandoValore = false;
            Rispondi(richiesta, callbackSuccesso, callbackFallimento);
        }
    }

    public IEnumerator ScaricaValoreCoroutine(string urlFileTXT, [Optional]UnityEventStringa callbackSuccesso, [Optional]UnityEventStringa callbackFallimento, int tempoTimeOut = 20)
    {
        // Each event's Invoke becomes an Action<string>, and a null event becomes a null action,
        // so that outcome is then silently skipped.
        return ScaricaValoreCoroutine(urlFileTXT, callbackSuccesso != null ? callbackSuccesso.Invoke : (Action<string>)null, callbackFallimento != null ? callbackFallimento.Invoke : (Action<string>)null, tempoTimeOut);
    }

	public void CaricaValore(string urlDoveCaricare, string valoreDaCaricare)
	{
		CaricaValore(urlDoveCaricare, valoreDaCaricare, (Action<string>)null, null);
	}

	private void AzioneVuota()
	{
	}

    public void CaricaValore(string urlDoveCaricare, string valoreDaCaricare, [Optional]UnityEventStringa callbackSuccesso, [Optional]UnityEventStringa callbackFallimento, int tempoTimeOut = 20)
    {
        scriptPadre.StartCoroutine(CaricaValoreCoroutine(urlDoveCaricare, Modulo(valoreDaCaricare), callbackSuccesso, callbackFallimento, tempoTimeOut));
    }

    public void CaricaValore(string urlDoveCaricare, WWWForm formDaCaricare, [Optional]UnityEventStringa callbackSuccesso, [Optional]UnityEventStringa callbackFallimento, int tempoTimeOut = 20)
    {
        scriptPadre.StartCoroutine(CaricaValoreCoroutine(urlDoveCaricare, formDaCaricare, callbackSuccesso, callbackFallimento, tempoTimeOut));
    }

    public void CaricaValore(string urlDoveCaricare, string valoreDaCaricare, [Optional]Action<string> callbackSuccesso, [Optional]Action<string> callbackFallimento, int tempoTimeOut = 20)
    {
        scriptPadre.StartCoroutine(CaricaValoreCoroutine(urlDoveCaricare, Modulo(valoreDaCaricare), callbackSuccesso, callbackFallimento, tempoTimeOut));
    }

    public void CaricaValore(string urlDoveCaricare, WWWForm formDaCaricare, [Optional]Action<string> callbackSuccesso, [Optional]Action<string> callbackFallimento, int tempoTimeOut = 20)
    {
        scriptPadre.StartCoroutine(CaricaValoreCoroutine(urlDoveCaricare, formDaCaricare, callbackSuccesso, callbackFallimento, tempoTimeOut));
    }

    /// <summary>
    /// A single value is posted as the form's field "valore".
    /// </summary>
    private static WWWForm Modulo(string valore)
    {
        var modulo = new WWWForm();
        modulo.AddField("valore", valore);
        return modulo;
    }

    /// <summary>
    /// The server's answer goes to callbackSuccesso; the error, on failure or time-out, to
    /// callbackFallimento.
    /// </summary>
    public IEnumerator CaricaValoreCoroutine(string urlDoveCaricare, WWWForm formDaCaricare, [Optional]Action<string> callbackSuccesso, [Optional]Action<string> callbackFallimento, int tempoTimeOut = 20)
    {
        isCaricandoValore = true;
        // A WWWForm holding only text fields is sent as a url-encoded form body.
        using (UnityWebRequest richiesta = UnityWebRequest.Post(urlDoveCaricare, formDaCaricare))
        {
            richiesta.timeout = tempoTimeOut;
            yield return richiesta.SendWebRequest();
            isCaricandoValore = false;
            Rispondi(richiesta, callbackSuccesso, callbackFallimento);
        }
    }

    public IEnumerator CaricaValoreCoroutine(string urlDoveCaricare, WWWForm formDaCaricare, [Optional]UnityEventStringa callbackSuccesso, [Optional]UnityEventStringa callbackFallimento, int tempoTimeOut = 20)
    {
        return CaricaValoreCoroutine(urlDoveCaricare, formDaCaricare, callbackSuccesso != null ? callbackSuccesso.Invoke : (Action<string>)null, callbackFallimento != null ? callbackFallimento.Invoke : (Action<string>)null, tempoTimeOut);
    }

    private static void Rispondi(UnityWebRequest richiesta, Action<string> callbackSuccesso, Action<string> callbackFallimento)
    {
        // On failure the response body is dropped, so a server that replies 500 with a message
        // only passes richiesta.error to callbackFallimento.
        if (richiesta.result == UnityWebRequest.Result.Success)
            callbackSuccesso?.Invoke(richiesta.downloadHandler.text);
        else
            callbackFallimento?.Invoke(richiesta.error);
    }
}
