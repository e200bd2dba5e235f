using UnityEngine;
using DG.Tweening;

/// <summary>
/// CPU opponent: throws on a random timer while CpuUsaTimeLoop is on.
/// </summary>
public class ShurikenCPU : MonoBehaviour
{
    // Lo 0% e' un giocatore lentissimo che sbaglia e non è reattivo
    // Il 100% e' un giocatore infallibile e veloce come la luce
    [ReadOnly] public float difficolta;
    public ToccoVirtuale toccoVirtuale;
    public ControllerShuriken controller;

    public float velocitaTocco; // In secondi

    // Il transform dello shuriken
    Transform shurikenTransform;

    // Lo script dello shuriken
    Shuriken shuriken;

    bool isLaunching;

    public enum Stato { Raccolto }

    // Queste variabili rendono l'attesa di ciclo fra un lancio e l'altro della CPU casuale
    public float tempoLoopCpuDifficile;
    public float tempoLoopCpuFacile;
    private float timerLoop;

    /// <summary>The CPU's turn: the shuriken is in its hand, in blue's half.</summary>
    public bool IsGiocatoreDama => controller.shuriken.isRaccolto && controller.shuriken.giocatore == Giocatore.Blu;

    #region INIZIALIZZAZIONE
    void Start()
    {
        this.shuriken = controller.shuriken;

        // Loop times come from Parametri only when the timer mode is enabled; otherwise the
        // inspector values stay.
        if (Parametri.instance.CpuUsaTimeLoop == true)
        {
            float lerpDifficile = Parametri.instance.TimeLoopInDifficile;
            float lerpFacile = Parametri.instance.TimeLoopInFacile;

            this.tempoLoopCpuDifficile = lerpDifficile;
            this.tempoLoopCpuFacile = lerpFacile;
        }
    }
    #endregion

    #region BLOCCA / PORTA SHURIKEN
    public void BloccaShuriken()
    {
        this.transform.DOMoveY(8, 0);
    }

    public void PortaShurikenAlCentro()
    {
        // Lo faccio arrivare l'elemento che sto lanciando circa a 18 unita dal CPU (in pratica andrà sotto) 
        float T = 0.3f;

        // Zero-duration tween, so the object jumps 18 units down before the sequence starts.
        this.transform.DOMoveY(this.transform.position.y - 18, 0).SetEase(Ease.OutCubic);

        Sequence sequenzaMuovi = DOTween.Sequence();

        sequenzaMuovi.Append(this.transform.DOMoveY(18, T).SetEase(Ease.OutQuad));
        // Prepended, so the lock runs at the start of the sequence, together with the move to Y
        // 18.
        sequenzaMuovi.PrependCallback(this.BloccaShuriken); // Insieme al DOMoveY(18...)
        sequenzaMuovi.SetAutoKill(true);
    }
    #endregion

    #region Lancio

    /// <summary>
    /// Where the CPU throws: at red's canes, off to one side by up to the distance from them to
    /// limiteDx at 0% difficulty, and dead on at 100%.
    /// </summary>
    Vector2 Mira()
    {
        Vector2 canne = new Vector2(controller.containerCanne.position.x, controller.coordinataCanneRosse.position.y);
        float errore = (1 - difficolta) * Mathf.Abs(controller.limiteDx.position.x - canne.x);
        return canne + Vector2.right * UnityEngine.Random.Range(-errore, errore);
    }

    public void LanciaShuriken()
    {
        this.shuriken.LanciaCPU(new Vector2(0f, 0f));
    }

    // L'imposto come update per quando il Loop nella variabile di sopra mi dice che e' ora di lanciare
    void Update()
    {
        // Se il timer mi ha detto che e' ora di lanciare lancio ma anche resetto subito il timer
        if (Parametri.instance.CpuUsaTimeLoop == true)
        {
            // Finche' non tocca alla CPU resta ferma e non lancia; il timer conta solo nel suo turno
            if (controller.GiocatorePlayerCPU.IsGiocatoreDama == false)
            {
                controller.scriptCPU.BloccaShuriken();
                return;
            }

            // A throw needs both an armed Lancia call and an expired timer, while the game takes
            // input; isLaunching is cleared after one throw, so each Lancia yields one throw.
            if (this.isLaunching == true && this.timerLoop <= 0 && controller.canTap)
            {
                shuriken.LanciaCPU(Mira());

                this.isLaunching = false;

                // Re-setto il timer, e' aritmetica la faccio direttamente qui
                float tempoMin = tempoLoopCpuFacile;
                float tempoMax = tempoLoopCpuDifficile;

                // Next wait is random between the easy and hard loop times; float Range gives min
                // if the bounds are reversed or equal.
                this.timerLoop = UnityEngine.Random.Range(tempoMin, tempoMax);
            }
            else if (this.timerLoop > 0)
                this.timerLoop -= Time.deltaTime;
        }
    }

    public void Lancia()
    {
        // Allineo la posizione del CollisoreShuriken in modo da coprire lo sprite del CPU.
        // Questo mi serve per evitare tap a vuoto
        toccoVirtuale.Posiziona();

        // Faccio arrivare con delay lo shuriken
        StartCoroutine(Coroutines.NextFrame(() =>
        {
            PortaShurikenAlCentro();

            this.isLaunching = true;
        }));
    }
    #endregion
}
