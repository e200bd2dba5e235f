using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Serialization;
using Random = UnityEngine.Random;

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

    public float PrendiValore(Difficolta difficolta) => difficolta == Difficolta.Easy ? valoreEasy : difficolta == Difficolta.Hard ? valoreHard : valoreMedium;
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
    /// <summary>
    /// The seconds before the level's start menu; the levels that need another wait set it in Start.
    /// </summary>
    public float timeToStartMenu;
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
        return impostazioneDifficolta == Difficolta.Easy ? intervalloDifficoltaEasy : impostazioneDifficolta == Difficolta.Hard ? intervalloDifficoltaHard : intervalloDifficoltaMedium;
    }

    /// <summary>
    /// Elastico moves the difficulty across its interval with the score difference: the red player
    /// ahead by differenzaDiPunteggioPerEstremiDifficolta puts it at the top, behind by as much at
    /// the bottom, level in the middle. Casuale draws it within the interval; Nessuno leaves it.
    /// </summary>
    public void CalcolaDifficolta(TipoCalcoloDifficolta tipoCalcoloDifficolta = TipoCalcoloDifficolta.Elastico)
    {
        Vector2 intervallo = PrendiIntervalloDifficolta();
        if (tipoCalcoloDifficolta == TipoCalcoloDifficolta.Elastico)
        {
            float estremo = differenzaDiPunteggioPerEstremiDifficolta;
            ImpostaDifficolta(Mathf.Lerp(intervallo.x, intervallo.y, Mathf.InverseLerp(-estremo, estremo, punteggioRosso - punteggioBlu)));
        }
        else if (tipoCalcoloDifficolta == TipoCalcoloDifficolta.Casuale)
        {
            ImpostaDifficolta(Random.Range(intervallo.x, intervallo.y));
        }
    }

    /// <summary>
    /// The inverse is the same point mirrored in the interval, for what gets easier as the
    /// difficulty grows.
    /// </summary>
    public void ImpostaDifficolta(float valore)
    {
        Vector2 intervallo = PrendiIntervalloDifficolta();
        difficoltaCalcolata = valore;
        difficoltaCalcolataInversa = intervallo.x + intervallo.y - valore;
    }

    /// <summary>
    /// The game takes the mode and the difficulty chosen on the menu, then sets itself up.
    /// </summary>
    public virtual void Start()
    {
        controller = Controller.Instance;
        CPU = controller.CPU;
        impostazioneDifficolta = controller.impostazioneDifficolta;
        SetControlliCPU();
        CalcolaDifficolta();
        Inizializza();
        inizializzato = true;
        canTap = true;
    }
    public virtual void Inizializza()
    {
    }
    public void SetControlliCPU()
    {
        SetControlliCPU(CPU);
    }

    /// <summary>
    /// The CPU's controls are on only while the CPU plays.
    /// </summary>
    public void SetControlliCPU(bool valore)
    {
        CPU = valore;
        if (controlliGiocatoreCPU != null)
            controlliGiocatoreCPU.SetActive(valore);
    }

    /// <summary>
    /// With only the player given, this adds one point, leaves the automatic win callback on,
    /// applies no win delay and uses the Elastico difficulty calculation.
    /// </summary>
    public bool AumentaPunteggioGiocatore(Giocatore giocatore, int puntiDaAggiungere = 1, bool chiamaCallbackVittoriaAutomatica = true, Action<Giocatore> callbackVittoria = null, float tempoAttesaVittoria = 0, TipoCalcoloDifficolta tipoCalcoloDifficolta = TipoCalcoloDifficolta.Elastico)
    {
        return CambiaPunteggio(giocatore, puntiDaAggiungere, chiamaCallbackVittoriaAutomatica, callbackVittoria, tempoAttesaVittoria, tipoCalcoloDifficolta, false);
    }

    /// <summary>
    /// Unlike AumentaPunteggioGiocatore, the automatic win callback is off by default here, so a
    /// decrease must opt in to end the game.
    /// </summary>
    public bool DiminuisciPunteggioGiocatore(Giocatore giocatore, int puntiDaTogliere = 1, bool chiamaCallbackVittoriaAutomatica = false, Action<Giocatore> callbackVittoria = null, float tempoAttesaVittoria = 0, TipoCalcoloDifficolta tipoCalcoloDifficolta = TipoCalcoloDifficolta.Elastico, bool invertiCondizioneVittoria = false)
    {
        return CambiaPunteggio(giocatore, -puntiDaTogliere, chiamaCallbackVittoriaAutomatica, callbackVittoria, tempoAttesaVittoria, tipoCalcoloDifficolta, invertiCondizioneVittoria);
    }

    /// <summary>
    /// Changes the player's score and tells Controller, then follows the difficulty. The score
    /// reaches punteggioPerVincere by rising to it, or by falling to it when it goes down: then the
    /// call returns true, and the player wins (the other one, with the condition inverted) through
    /// the callback given, or Vittoria, when asked to.
    /// </summary>
    private bool CambiaPunteggio(Giocatore giocatore, int punti, bool chiamaCallbackVittoriaAutomatica, Action<Giocatore> callbackVittoria, float tempoAttesaVittoria, TipoCalcoloDifficolta tipoCalcoloDifficolta, bool invertiCondizioneVittoria)
    {
        if (giocatore == Giocatore.ROSSO)
            punteggioRosso += punti;
        else
            punteggioBlu += punti;
        controller.Punto(giocatore, punti);
        CalcolaDifficolta(tipoCalcoloDifficolta);

        int punteggio = GetPunteggioGiocatore(giocatore);
        if (vinto || (punti >= 0 ? punteggio < punteggioPerVincere : punteggio > punteggioPerVincere))
            return false;
        Giocatore vincitore = !invertiCondizioneVittoria ? giocatore : giocatore == Giocatore.ROSSO ? Giocatore.BLU : Giocatore.ROSSO;
        if (chiamaCallbackVittoriaAutomatica)
        {
            if (callbackVittoria != null)
                callbackVittoria(vincitore);
            else
                Vittoria(vincitore, tempoAttesaVittoria);
        }
        return true;
    }

    /// <summary>
    /// The game ends at once; Controller records the winner after the wait.
    /// </summary>
    public virtual void Vittoria(Giocatore giocatore, float tempoAttesa = 0)
    {
        if (vinto)
            return;
        vinto = true;
        canTap = false;
        StartCoroutine(VittoriaCoroutine(giocatore, tempoAttesa));
    }

    /// <summary>
    /// Receives the same wait time as Vittoria, so the win can be handled after a delay instead of
    /// in the calling frame.
    /// </summary>
    IEnumerator VittoriaCoroutine(Giocatore giocatore, float tempoAttesa)
    {
        yield return new WaitForSeconds(tempoAttesa);
        controller.Vittoria(giocatore);
    }

    public int GetPunteggioGiocatore(Giocatore giocatore) => giocatore == Giocatore.ROSSO ? punteggioRosso : punteggioBlu;

    /// <summary>
    /// Nessuno when the scores are level.
    /// </summary>
    public Giocatore GetGiocatoreConPunteggioMaggiore()
    {
        return punteggioRosso > punteggioBlu ? Giocatore.ROSSO : punteggioBlu > punteggioRosso ? Giocatore.BLU : Giocatore.Nessuno;
    }

    public int GetDifferenzaPunteggi() => Mathf.Abs(punteggioRosso - punteggioBlu);
    #endregion
    #endregion
}
