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

    public void MacchinaCaduta(Giocatore giocatore)
    {
    }

    private void Update()
    {
        strada.transform.Translate(-Vector3.up * velocitaCorsa * Time.deltaTime);
        foreach (MacchininaTraffico macchina in macchinine)
        {
            // Translate works in local space. Each object's speed is a multiple of the road speed;
            // a value of 1 moves it with the road.
            macchina.transform.Translate(-Vector3.up * velocitaCorsa * Time.deltaTime * macchina.velocitaOggetto);
            // The threshold is negative, so an object resets once it is more than
            // sogliaResetStrada below the local origin.
            if (macchina.transform.localPosition.y < -sogliaResetStrada)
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
