/*
 * Drives one pair of chopsticks at the sushi plate. A pinch, started by a touch or, on a CPU side,
 * by itself in a loop, closes the right then the left chopstick and looks for a piece in a circle
 * at posizioneSushi. If one is found, the chopsticks open, the piece is lifted and chomped, and
 * PezzoPreso then scores it or reports a mistake through the controller. isPizzicando runs through
 * all these steps and stops a press from starting a second pinch while one is running. tweenDanno
 * is the pulse shown on a wrong piece.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;
using UnityEngine.Rendering.Universal;

public partial class BacchetteSushi : MonoBehaviour
{
    public ControllerSushi controller;
    [Header("Gameplay")]
    public float velocitaRaccolta;
    public float velocitaRitorno;
    public float tempoPortareAllaBocca;
    public Giocatore giocatore;
    public AnimationCurve curvaAnimazioneDanno;
    public Color coloreSfondo;
    public Color coloreVisualizzazioneDanno;
    public LayerMask layerMaskSushi;
    [Header("Components")]
    public SpriteRenderer visualizzazioneDanno;
    public SpriteRenderer etichettaColorataSX;
    public SpriteRenderer etichettaColorataDX;
    public Touchable triggerTouchable;
    public Transform bacchettaDestra;
    public Transform bacchettaSinistra;
    public Transform posizioneDestraDaRaggiungere;
    public Transform posizioneSinistraDaRaggiungere;
    public Transform posizioneSushi;
    public Transform bocca;
    public float raggioCerchioSushi;

    /// <summary>
    /// Set in Start from the side's colour and controller.cpu. When true, the chopsticks never
    /// listen to touches and pinch on their own.
    /// </summary>
    private bool CPU;
    /// <summary>
    /// The open pose the chopsticks go back to after a pinch, read once in Start.
    /// </summary>
    private Vector3 posizioneInizialeBacchettaDestra;
    private Vector3 posizioneInizialeBacchettaSinistra;

    private Collider2D[] sushiPreso;
    private bool isPizzicando;
    private DG.Tweening.Tween tweenDanno;

    public void Start()
    {
        posizioneInizialeBacchettaDestra = bacchettaDestra.localPosition;
        posizioneInizialeBacchettaSinistra = bacchettaSinistra.localPosition;

        CreaTweenDanno();

        Color coloreEtichetta = Color.white;

        // Only the blue side and the third side can be CPU, and orange is always a player. A third
        // side without the CPU keeps the white label.
        if (giocatore == Giocatore.GIOCATORE_ARANCIONE)
        {
            coloreEtichetta = controller.arancioneChiaro;
        }
        else if(giocatore == Giocatore.GIOCATORE_BLU)
        {
            if (controller.cpu)
            { coloreEtichetta = controller.cpuBluScuro; CPU = true; }
            else coloreEtichetta = controller.bluChiaro;
        }
        else
        {
            if (controller.cpu)
            { coloreEtichetta = controller.cpuVerdeScuro; CPU = true; }
        }

        etichettaColorataSX.color = coloreEtichetta;
        etichettaColorataDX.color = coloreEtichetta;

        // Press and release both call OnPress, so a release made while that pinch is still running
        // does nothing.
        if (!CPU)
        {
            triggerTouchable.pressedDelegate = OnPress;
            triggerTouchable.releasedDelegate = OnPress;
        }
        else PizzicoCPU();
    }

    public void PizzicoCPU()
    {
        // The CPU loop only starts or goes on while the game is started. Outside that, a call here
        // does nothing and the loop stops.
        if (controller.isGameStarted)
        {
            isPizzicando = false;
            if (!isPizzicando)
                Pizzica();
        }
    }

    public void OnPress()
    {
        if (!isPizzicando)
            Pizzica();
    }

    public void Pizzica()
    {
        StartCoroutine(PizzicaCoroutine());
    }

    /// <summary>
    /// Ends at its first step: all the work runs in chained tween callbacks, so StartCoroutine
    /// returns at once. The time from start to PezzoPreso is 2·velocitaRaccolta +
    /// 2·tempoPortareAllaBocca, so values of 0.2 and 0.5 give 1.4 s.
    /// </summary>
    IEnumerator PizzicaCoroutine()
    {
        bool isOnigiri = false;
        isPizzicando = true;

        // Kills any opening tween left from the last pinch, so closing starts from wherever the
        // chopsticks are.
        bacchettaDestra.DOKill();
        bacchettaSinistra.DOKill();

        bacchettaDestra.DOLocalMove(posizioneDestraDaRaggiungere.localPosition, velocitaRaccolta).SetLink(gameObject).SetEase(Ease.InCubic).onComplete = delegate
        {
            bacchettaSinistra.DOLocalMove(posizioneSinistraDaRaggiungere.localPosition, velocitaRaccolta).SetLink(gameObject).SetEase(Ease.InCubic).onComplete = delegate
            {
                if (CPU)
                {
                    // The CPU only sees the sushi layer, while the player's circle takes every
                    // collider.
                    sushiPreso = Physics2D.OverlapCircleAll(posizioneSushi.position, raggioCerchioSushi, layerMaskSushi);

                    // An empty circle makes the CPU try again at once with the chopsticks still
                    // closed. The new pinch kills and restarts their tweens.
                    if (sushiPreso == null)
                    { Debug.LogError("Manca il sushi"); isPizzicando = false; PizzicoCPU(); }
                    else if (sushiPreso.Length == 0)
                    { Debug.LogError("Vuoto"); isPizzicando = false; PizzicoCPU(); }
                }
                else
                {
                    sushiPreso = Physics2D.OverlapCircleAll(posizioneSushi.position, raggioCerchioSushi);
                }

                if (sushiPreso != null && sushiPreso.Length > 0)
                {
                    InterfacciaPezzi interfaccia = GetInterfacciaPezzi(sushiPreso);
                    if (interfaccia == null)
                    {
                        Debug.LogError("Manca l'interfaccia"); isPizzicando = false;
                        if (CPU) PizzicoCPU();
                        else
                        {
                            bacchettaDestra.DOLocalMove(posizioneInizialeBacchettaDestra, velocitaRitorno).SetLink(gameObject).SetEase(Ease.OutCubic);
                            bacchettaSinistra.DOLocalMove(posizioneInizialeBacchettaSinistra, velocitaRitorno).SetLink(gameObject).SetEase(Ease.OutCubic);
                        }
                    }
                    else
                    {
                        bacchettaDestra.DOLocalMove(posizioneInizialeBacchettaDestra, velocitaRitorno).SetLink(gameObject).SetEase(Ease.OutCubic);
                        bacchettaSinistra.DOLocalMove(posizioneInizialeBacchettaSinistra, velocitaRitorno).SetLink(gameObject).SetEase(Ease.OutCubic);

                        // Remembered now so the delayed PezzoPreso can pass it on for the onigiri
                        // sound.
                        if (interfaccia is InterfacciaOnigiriController || interfaccia is InterfacciaOnigiriBuco) isOnigiri = true;
                        // Taken at the moment of the pick, so the bite effect appears where the
                        // piece was caught.
                        Vector3 p = sushiPreso[0].transform.position;
                        interfaccia.Solleva(tempoPortareAllaBocca);
                        DOVirtual.DelayedCall(tempoPortareAllaBocca, delegate
                        {
                            interfaccia.Chomp(tempoPortareAllaBocca);
                            GameObject arancio = Instantiate(controller.morsoArancio, p, Quaternion.identity);
                            DOVirtual.DelayedCall(tempoPortareAllaBocca, delegate
                            {
                                arancio.GetComponent<Animator>().Play("Raggio", 0, 0);
                                Destroy(arancio);
                                // Scoring comes only after the lift and the chomp, each
                                // tempoPortareAllaBocca long. After it, a CPU side starts its next
                                // pinch.
                                PezzoPreso(isOnigiri);

                                isPizzicando = false;
                                if (CPU) PizzicoCPU();
                            }, false).SetLink(gameObject);
                        }, false).SetLink(gameObject);
                    }
                }
                else if (!CPU)
                {
                    // Nothing in a player's circle: the chopsticks open again for the next pinch.
                    bacchettaDestra.DOLocalMove(posizioneInizialeBacchettaDestra, velocitaRitorno).SetLink(gameObject).SetEase(Ease.OutCubic);
                    bacchettaSinistra.DOLocalMove(posizioneInizialeBacchettaSinistra, velocitaRitorno).SetLink(gameObject).SetEase(Ease.OutCubic);
                    isPizzicando = false;
                }
            };
        };
        yield break;
    }

    /// <summary>
    /// Looks again at what lies in the circle now, on the sushi layer only, and judges it by the
    /// side it belongs to. TogliPezzo runs whether or not anything was found.
    /// </summary>
    public void PezzoPreso(bool isOnigiri)
    {
        if (controller.isGameStarted)
        {
            isPizzicando = false;
            RaycastHit2D rh = Physics2D.CircleCast(posizioneSushi.position, raggioCerchioSushi, Vector3.zero, Mathf.Infinity, layerMaskSushi);
            if (rh)
            {
                // Expects the collider to sit three levels below the piece's root, whose children
                // carry the Giocatore_Componente naming its side.
                Transform sbagliato = rh.collider.transform.parent.parent.parent;
                if (sbagliato.GetComponentInChildren<Giocatore_Componente>().giocatore != giocatore)
                {
                    GameSounds.instance.PlaySfx(controller.giocatoreSbagliatoSushi);
                    controller.Mancato(giocatore);
                    // Wrong piece: the sprite fades to coloreVisualizzazioneDanno over the pulse's
                    // 0.5 s, then the scale pulse plays 0.5 → 0.7 and back.
                    tweenDanno.Pause();
                    visualizzazioneDanno.DOColor(coloreVisualizzazioneDanno, tweenDanno.Duration()).SetEase(Ease.InQuad).onComplete = delegate { tweenDanno.PlayForward(); };
                }
                else
                {
                    controller.AumentaPunteggioGiocatore(giocatore);
                    if (!CPU)
                        GameSounds.instance.PlaySfx(controller.audioClipPezzoGiusto);
                }

            }
            controller.TogliPezzo(giocatore, isOnigiri);
        }
    }

    public void OnDrawGizmos()
    {
        // The gizmo colour follows the last renderer found up the hierarchy. Not flipped in X
        // gives orange, flipped in X only gives blue, and flipped in both gives dark green.
        SpriteRenderer[] sp = GetComponentsInParent<SpriteRenderer>();
        if (sp == null || sp.Length == 0) return;
        Color colore = Color.blue;
        switch (sp[sp.Length - 1].flipX)
        {
            case false: colore = controller.orangeLight; break;
            case true: {
                    if (sp[sp.Length - 1].flipY == false)
                    {
                        colore = controller.blueLight; break;
                    }
                    else
                    {
                        colore = controller.darkGreen; break;
                    }
                }
        }
        Gizmos.color = colore;
        Gizmos.DrawSphere(posizioneSushi.position, raggioCerchioSushi);

        AggiornaDanno(visualizzazioneDanno.color);
    }

    /// <summary>
    /// Stops every tween on the damage sprite, builds a new paused pulse and fades the sprite to
    /// coloreSfondo over the pulse's length.
    /// </summary>
    private void AggiornaDanno(Color colore)
    {
        visualizzazioneDanno.DOKill();
        CreaTweenDanno();
        visualizzazioneDanno.DOColor(coloreSfondo, tweenDanno.Duration()).SetEase(curvaAnimazioneDanno);
    }

    private void CreaTweenDanno()
    {
        // Scale tween from 0.5 to 0.7 over 0.5 s, kept alive and paused so it can be replayed.
        // When the forward run finishes it plays back, giving one out-and-back pulse per play.
        tweenDanno = DOTween.To(x => visualizzazioneDanno.transform.localScale = Vector3.one * x, 0.5f, 0.7f, 0.5f).SetLink(gameObject).SetEase(curvaAnimazioneDanno).SetAutoKill(false).Pause();
        tweenDanno.onComplete = delegate
        {
            tweenDanno.PlayBackwards();
        };
    }
}
