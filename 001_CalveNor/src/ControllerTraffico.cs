using UnityEngine;

/// <summary>
/// Scrolls the road and moves cars and obstacles downward, resetting each one that passes its
/// threshold.
/// </summary>
public class ControllerTraffico : ControllerLivello
{
    [Header("Strade")]
    public float velocitaCorsa = 10f;
    public float sogliaResetStrada = 10f;
    public float sogliaResetOstacoli = 10f;
    [Header("Componenti")]
    public MacchininaTraffico[] macchinine;
    public OstacoloTraffico[] ostacoli;
    public Transform strada;
    public Transform posizioneCorsiaDestra;
    public Transform posizioneCorsiaSinistra;
    [Header("Bordi")]
    [Tooltip("La strada: fuori da questi limiti una macchinina cade, dentro la CPU sceglie dove andare")]
    public float minX;
    public float maxX;
    public float minY;
    public float maxY;
    [Tooltip("Dove va una macchinina che cade")]
    public Transform puntoDiCaduta;
    [Tooltip("I colori tra cui le macchinine della CPU prendono il loro")]
    public Color[] colori;

    public int numeroOstacoli => ostacoli.Length;
    
    public override void Start()
    {
        base.Start();
    }

    public override void Inizializza()
    {
        base.Inizializza();

        // Lane and direction are set before Reset, so the reset uses them.
        foreach (MacchininaTraffico macchina in macchinine)
        {
            macchina.fissaCorsia();
            macchina.fissaDirezione();
            macchina.Reset();
        }
        foreach (OstacoloTraffico ostacolo in ostacoli)
        {
            ostacolo.fissaCorsia();
            ostacolo.Reset();
        }

    }

    public void BloccaTempo()
    {
        Debug.Log("BloccaTempo " + Time.timeScale);
        // With timeScale at 0, deltaTime is 0, so Update stops moving everything.
        Time.timeScale = 0;
    }

    /// <summary>
    /// The player's car fell off the road: the other player scores, and unless that wins the game
    /// a new round starts with every car and obstacle back in its place.
    /// </summary>
    public void MacchinaCaduta(Giocatore giocatore)
    {
        if (vinto)
            return;
        if (!AumentaPunteggioGiocatore(giocatore.Inverso()))
            Inizializza();
    }

    /// <summary>A player's car has fallen (the call ends its fall): its player loses the round.</summary>
    public void CadutaGiocatore()
    {
        foreach (MacchininaTraffico macchina in macchinine)
        {
            if (macchina.giocatore && macchina.IsCadendo())
            {
                MacchinaCaduta(macchina.giocatore.giocatore);
                return;
            }
        }
    }

    /// <summary>
    /// A car heads for that point: the obstacles still waiting above the road take the lane nearest
    /// to it, so the traffic comes down at the cars.
    /// </summary>
    public void PosizionaOstacolo(Vector2 posizione)
    {
        bool destra = Mathf.Abs(posizione.x - posizioneCorsiaDestra.position.x) < Mathf.Abs(posizione.x - posizioneCorsiaSinistra.position.x);
        foreach (OstacoloTraffico ostacolo in ostacoli)
        {
            if (!ostacolo.attivo)
                ostacolo.PrendiCorsia(destra ? posizioneCorsiaDestra : posizioneCorsiaSinistra);
        }
    }

    private void Update()
    {
        strada.transform.Translate(-Vector3.up * velocitaCorsa * Time.deltaTime);
        if (strada.transform.localPosition.y < -sogliaResetStrada)
        {
            strada.transform.localPosition += Vector3.up * sogliaResetStrada;
        }
        foreach (MacchininaTraffico macchina in macchinine)
        {
            // Translate works in local space. Each object's speed is a multiple of the road speed;
            // a value of 1 moves it with the road.
            macchina.transform.Translate(-Vector3.up * velocitaCorsa * Time.deltaTime * macchina.velocitaOggetto);
            // The threshold is negative, so an object resets once it is more than
            // sogliaResetOstacoli below the local origin.
            if (macchina.transform.localPosition.y < -sogliaResetOstacoli)
            {
                macchina.Reset();
            }
        }
        foreach (OstacoloTraffico ostacolo in ostacoli)
        {
            ostacolo.transform.Translate(-Vector3.up * velocitaCorsa * Time.deltaTime * ostacolo.velocitaOggetto);
            if (ostacolo.transform.localPosition.y < -sogliaResetOstacoli)
            {
                ostacolo.Reset();
            }
        }
    }
}
