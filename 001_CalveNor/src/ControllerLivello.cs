using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Serialization;

/// <summary>
/// Serializable so the three per-difficulty values can be edited in the inspector inside whichever
/// component holds one.
/// </summary>
[Serializable]
public class ValoreDifficolta
{
    [SerializeField] float valoreEasy;
    [SerializeField] float valoreMedium;
    [SerializeField] float valoreHard;

    public float PrendiValore(Difficolta difficolta) => 0;
}

public class ControllerLivello : MonoBehaviour
{
    /// <summary>
    /// Private field with no logic of its own; it only carries the inspector header attribute, so
    /// removing it also removes that header.
    /// </summary>
    [SerializeField, HeaderStackable("Debug")]
    private bool inspector_header_8;
    /// <summary>
    /// ReadOnly fields are filled at runtime and shown in the inspector for inspection, not for
    /// setup.
    /// </summary>
    [ReadOnly] public bool CPU;
    [ReadOnly] public Difficolta impostazioneDifficolta;
    [Header("Impostazioni vittoria")]
    public int punteggioPerVincere;
    [ReadOnly] public int punteggioRosso;
    [ReadOnly] public int punteggioBlu;

    public GameObject controlliGiocatoreCPU;
    [Header("Debug"), ReadOnly] public bool canTap;
    [ReadOnly] public Controller controller;
    [ReadOnly] public bool inizializzato;
    [ReadOnly] public bool vinto;
    [Header("Intervalli di punteggio per difficolta")]
    [Tooltip("Differenza di punti dal livello minimo di difficoltà")]
    public int differenzaDiPunteggioPerEstremiDifficolta;

    public Vector2 intervalloDifficoltaEasy;
    public Vector2 intervalloDifficoltaMedium;
    public Vector2 intervalloDifficoltaHard;
    [ReadOnly, SerializeField] public float difficoltaCalcolata;
    [ReadOnly, SerializeField] public float difficoltaCalcolataInversa;

    /// <summary>
    /// Like the header field above, this one only carries the horizontal-line inspector attribute.
    /// </summary>
    [SerializeField, LineHorizontalStackable]
    private bool inspector_lineaOrizzontale_24;
    #region NomeFunzioni
    #region NomiGlobali
    public Vector2 PrendiIntervalloDifficolta()
    {
        return new Vector2();
    }

    public void CalcolaDifficolta(TipoCalcoloDifficolta tipoCalcoloDifficolta = TipoCalcoloDifficolta.Elastico)
    {
    }

    public void ImpostaDifficolta(float valore)
    {
    }

    public virtual void Start()
    {
    }
    public virtual void Inizializza()
    {
    }
    public void SetControlliCPU()
    {
    }

    public void SetControlliCPU(bool valore)
    {
    }

    /// <summary>
    /// With only the player given, this adds one point, leaves the automatic win callback on,
    /// applies no win delay and uses the Elastico difficulty calculation.
    /// </summary>
    public bool AumentaPunteggioGiocatore(Giocatore giocatore, int puntiDaAggiungere = 1, bool chiamaCallbackVittoriaAutomatica = true, Action<Giocatore> callbackVittoria = null, float tempoAttesaVittoria = 0, TipoCalcoloDifficolta tipoCalcoloDifficolta = TipoCalcoloDifficolta.Elastico)
    {
        return false;
    }

    /// <summary>
    /// Unlike AumentaPunteggioGiocatore, the automatic win callback is off by default here, so a
    /// decrease must opt in to end the game.
    /// </summary>
    public bool DiminuisciPunteggioGiocatore(Giocatore giocatore, int puntiDaTogliere = 1, bool chiamaCallbackVittoriaAutomatica = false, Action<Giocatore> callbackVittoria = null, float tempoAttesaVittoria = 0, TipoCalcoloDifficolta tipoCalcoloDifficolta = TipoCalcoloDifficolta.Elastico, bool invertiCondizioneVittoria = false)
    {
        return false;
    }

    public virtual void Vittoria(Giocatore giocatore, float tempoAttesa = 0)
    {
    }

    /// <summary>
    /// Receives the same wait time as Vittoria, so the win can be handled after a delay instead of
    /// in the calling frame.
    /// </summary>
    IEnumerator VittoriaCoroutine(Giocatore giocatore, float tempoAttesa)
    {
        yield break;
    }

    public int GetPunteggioGiocatore(Giocatore giocatore) => 0;
    public Giocatore GetGiocatoreConPunteggioMaggiore()
    {
        return default(Giocatore);
    }

    public int GetDifferenzaPunteggi() => 0;
    #endregion
    #endregion
}
