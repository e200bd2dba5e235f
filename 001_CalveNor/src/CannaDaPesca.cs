using DG.Tweening;
using UnityEngine;

/// <summary>
/// Esegue il lancio del filo, che può toccare l'acqua del mare, e il ritiro del filo
/// </summary>
public class CannaDaPesca : MonoBehaviour
{
    /// <summary>
    /// SCARTATO: Non serve se ad attivare l'input è unicamente il giocatore 2
    /// </summary>
    [Header("Opzioni")]
    public Giocatore giocatore = Giocatore.Giocatore1; // Il giocatore che può usare la canna
    /// <summary>
    /// Se attivo, questa canna sarà manovrata da CPU nella modalità Note
    /// </summary>
    public bool CPU = false; // Se la canna animerà automaticamente il pesce che ha catturato nella modalità note
    /// <summary>
    /// Compared against the fish's fisher count, both here in Update and in
    /// AmoCannaDaPesca.OnTriggerStay2D.
    /// </summary>
    public float sogliaCPU = 2f; // Se il numero di giocatori che pesca il pesce supera questa soglia, la CPU fa sgancia il pesce
    /// <summary>
    /// Moltiplica la velocità e la forza del lancio
    /// </summary>
    public float potenzaLancio = 18f; // Potenza del lancio
    public AnimationCurve curvaAnimazioneLancio; // Curva che simula l'accelerazione e la decelerazione d'uscita dello stock
    /// <summary>
    /// Moltiplica la velocità e la forza del ritiro
    /// </summary>
    public float potenzaRitiro = 8f; // Potenza del ritiro
    /// <summary>
    /// Aumenta la velocità di uscita dello stock
    /// </summary>
    public float velocitaLancio = 18f; // Velocità di uscita dello stock
    /// <summary>
    /// Aumenta la velocità di rientro dello stock
    /// </summary>
    public float velocitaRitiro = 8f;
    /// <summary>
    /// How fast the rod reels in, which a fish being caught adds to its own speed.
    /// </summary>
    public float velocita => velocitaRitiro;
    /// <summary>
    /// Aumenta la velocità del volume del suono del mulinello
    /// </summary>
    public float velocitaLerpSuonoMulinello = 16f;

    /// <summary>
    /// Associa la particella per identificare la canna che ha applicato l'effetto
    /// </summary>
    [Header("Riferimenti")]
    public ParticleSystem particellaScossa;
    public AudioClip suonoShock; // Suono Scossa
    public ControllerFishing controller;
    public CurvaBezier curvaFilo;
    public LineRenderer lineRenderer;
    public Transform amo;
    /// <summary>
    /// The rod's tip, where the hook rests and a hooked fish is reeled in to.
    /// </summary>
    public Transform punta;
    /// <summary>
    /// Le canne cambieranno il proprio colore a seconda del giocatore che sta affondando
    /// </summary>
    public Transform bordoSchermo;
    public ParticleSystem particelleSplash;
    public ParticleSystem particelleMulinello;
    public SpriteRenderer spriteAmo; // la sprite del 'bottone' della canna in basso, che copia la sprite dell'ingrediente amo
    public GameObject rete; // La rete rappresenta il messaggio 'preso'
    [Header("Audio")]
    public AudioSource audioMulinello;
    public AudioClip[] suonoLancio;
    public AudioClip[] suonoSplash;

    /// <summary>
    /// L'amo è stato lanciato e sta uscendo dal bordo dello schermo o è arrivato sul bordo dello schermo
    /// L'utente durante questo stato non può nuovamente lanciare la canna
    /// </summary>
    [HideInInspector] public bool isLanciando = false;
    /// <summary>
    /// Setta quando otteniamo il messaggio 'scossa' e a false quando otteniamo il messaggio 'rilascia' o ricominciando la manche
    /// </summary>
    bool isShocking = false;
    bool isRitirando = false;
    ParticleSystem.EmissionModule moduloEmissioneParticelleMulinello;
    /// <summary>
    /// Serve per eseguire l'azione della CPU a intervalli regolari. <br></br>
    /// Al passare di una quota del tempo totale:<br></br>
    /// Se la CPU sta mantenendo il pesce, essa cambierà la posizione dell'amo vicino al pesce<br></br>
    /// Non appena lo sfruttamento è stato rilevato, la CPU sgancia l'amo dal pesce
    /// </summary>
    float timerCPU = 0f;

    /// <summary>
    /// Posizione iniziale dell'amo
    /// </summary>
    Vector3 posizioneAmoIniziale;

    void Start()
    {
        posizioneAmoIniziale = amo.localPosition;
        moduloEmissioneParticelleMulinello = particelleMulinello.emission;
    }

    /// <summary>
    /// SCARTATO: Non serve se ad attivare l'input è unicamente il giocatore 2
    /// </summary>
    public void Punto()
    {
        if(giocatore == Giocatore.Giocatore1)
        {
            Swipe swipe = new Swipe();
            swipe.direzione = new Vector2(1f, 1f);
            swipe.lunghezza = 1f;
            swipe.posizioneA = Vector2.zero;
            OnSwipe(new Tocco(swipe));
            OnRelease();
        }
        else if(giocatore == Giocatore.Giocatore2)
        {
            OnKeep(new Tocco(null));
        }
    }

    void Update()
    {
        // The CPU only acts between casts; the timer accumulates across frames until a matching
        // fish is found.
        if (CPU && this.enabled && !isLanciando) {
            timerCPU += Time.deltaTime;

            int percentualeAllaQuale = 25;

            // Speed 1 with 25 percent is passed to the field bounds to decide when the CPU may
            // act.
            if (controller.limitiCampo.supera(1f, timerCPU, percentualeAllaQuale)) {
                // Ho usato 1 perché la velocità del pesce è di default 1, potrei specificarlo incrociando il pesce con la scena corrente
                GameObject[] pesci = GameObject.FindGameObjectsWithTag("Pesce");

                // Incrocio manualmente i pesci per scoprire se possiamo scuoterlo
                Pesce pesce = null;

                foreach (GameObject objPesce in pesci) {
                    Pesce p = objPesce.GetComponent<Pesce>();

                    // Fish past their escape limit are skipped, the same rule the hook applies
                    // when touching a fish.
                    if (p.SuperatoLimiteFuga()) {
                        continue;
                    }

                    if (p.tipoInformazione?.id == controller.scenaAttuale.tipoInformazioneDaIndovinare.id || p.SottoCategoriaInformazione?.id == controller.scenaAttuale.tipoInformazioneDaIndovinare.id) {
                        // The hook jumps onto the first matching fish found, so with several
                        // matches the order of FindGameObjectsWithTag decides.
                        amo.position = p.posizioneAmo.position;
                        pesce = p;
                        break;
                    }
                }

                if (pesce != null) {
                    // The CPU timer restarts only when a matching fish exists, otherwise the CPU
                    // checks again on every following frame.
                    timerCPU = 0f;

                    if (pesce.pescatori >= sogliaCPU) {
                        if (gameObject == controller.cannaBlu.gameObject) {
                            // Prendo la pescata della scena
                            int chiaveLancio;

                            switch (controller.timeMachine.arrow.tempoFrecciaMappa) {
                                case TempoFreccia.ScrambioCasuale:
                                    // Range with int bounds excludes the maximum, so this gives 1
                                    // or 2; after the modulo below only 2 lets the blue rod go on.
                                    chiaveLancio = UnityEngine.Random.Range(1, 3);
                                    break;
                                case TempoFreccia.ClonazionePasso:
                                case TempoFreccia.Passo:
                                    chiaveLancio = 1;
                                    break;
                                default:
                                    chiaveLancio = 1;
                                    break;
                            }

                            chiaveLancio %= 2;

                            // An odd key stops the blue rod here, so Passo and ClonazionePasso
                            // always stop it and ScrambioCasuale stops it about half the time.
                            if (chiaveLancio != 0) {
                                return;
                            }
                        }

                        // The hook is put back at its start before the rod is cast.
                        amo.transform.localPosition = posizioneAmoIniziale;

                        Vector3 direzioneLancio = new Vector3(0f, 3f, -15f);
                        // (0, 3, -15) normalized gives about (0, 0.196, -0.981), so the cast goes
                        // mostly along z.
                        direzioneLancio.Normalize();

                        TweenCallback launch = () => {
                            Lancia(direzioneLancio);
                        };

                        if (controller.timeMachine.arrow.alternanza) {
                            launch.Invoke();
                        } else {
                            // Waits one second less than tempoFreccia before casting; with
                            // tempoFreccia 3 the cast fires after 2 seconds.
                            DOTween.Sequence().AppendInterval(controller.timeMachine.arrow.tempoFreccia - 1f).AppendCallback(launch);
                        }
                    }
                }
            }
        }
    }

    public void OnSwipe(Tocco tocco)
    {
        // Input from the other player or during a cast is ignored, so one swipe starts at most one
        // cast.
        if (giocatore != tocco.giocatore || isLanciando)
        {
            return;
        }
        spriteAmo.DOFade(0f, 0.1f);
        bordoSchermo.GetComponent<SpriteRenderer>().DOFade(0f, 0.1f);
        moduloEmissioneParticelleMulinello.rateOverTime = 100f;
        rete.SetActive(false);
        // The line start is moved to the hook before casting so the line does not draw from a
        // stale point on the first frame.
        lineRenderer.SetPosition(0, amo.position);
        isRitirando = false;
        Lancia(tocco.swipe.direzione);
        particelleSplash.Play();
    }

    public void OnKeep(Tocco tocco)
    {
        if (giocatore != tocco.giocatore)
        {
            return;
        }
        // While held, LancioCompletato does not reel the hook back in.
        isRitirando = true;
    }

    public void OnRelease()
    {
        // A hook held out in the water after its cast is reeled in when the finger lets go.
        if (isRitirando && !isLanciando && amo.localPosition != posizioneAmoIniziale)
        {
            Ritira(posizioneAmoIniziale);
        }
        isRitirando = false;
    }

    /// <summary>
    /// Controlla se la canna da pesca può lanciare il filo e in caso di esito positivo, il filo fuoriuscirà animatamente dallo stock della canna<br></br>
    /// Questo metodo è eseguito dal messaggio Tap
    /// </summary>
    public void Lancia(Vector3 direzione)
    {
        // These resets run even when a cast is already in progress and the method returns below.
        moduloEmissioneParticelleMulinello.rateOverTime = 10f;
        particellaScossa.Stop();
        rete.SetActive(false);
        audioMulinello.Stop();

        if (isLanciando)
        {
            return;
        }

        // Set before the tween starts; cleared by LancioCompletato or Ritira.
        isLanciando = true;

        float y = bordoSchermo.transform.localPosition.y;
        Vector3 posizioneBordo = bordoSchermo.transform.localPosition;
        // The screen border flips to the other side of its local origin by half its collider
        // height on every cast.
        posizioneBordo.y = y > 0f ? -bordoSchermo.GetComponent<BoxCollider2D>().size.y / 2f : bordoSchermo.GetComponent<BoxCollider2D>().size.y / 2f;
        bordoSchermo.transform.localPosition = posizioneBordo;

        Color giocatoreColor = giocatore == Giocatore.BLU ? new Color32(0x00, 0x44, 0xFF, 0xFF) : new Color32(0xFF, 0x00, 0x00, 0xFF);
        spriteAmo.color = bordoSchermo.GetComponent<SpriteRenderer>().color = giocatoreColor;

        direzione.Normalize();

        // La posizione iniziale del fishery è questa
        Vector3 posizionePartenza = amo.localPosition;

        // La posizione finale del fishery corrisponde al prolungamento dell'angolo inferiore
        Vector3 posizioneFinale = Vector3.zero;

        // Calcolo il prolungamento dell'angolo
        float prolungamento = Random.Range(3f, 8f);

        float dimensioneLarghezzaMappa = controller.timeMachine.grandezzaMappa / 2f;

        posizioneFinale = Vector3.zero;
        posizioneFinale.y = posizionePartenza.y + direzione.y * prolungamento;
        posizioneFinale.x = 0f + direzione.x * prolungamento;
        // z is picked within half the map size around x, then clamped to the map's half width.
        posizioneFinale.z = Random.Range(posizioneFinale.x - dimensioneLarghezzaMappa, posizioneFinale.x + dimensioneLarghezzaMappa);
        posizioneFinale.z = Mathf.Clamp(posizioneFinale.z, -dimensioneLarghezzaMappa, dimensioneLarghezzaMappa);

        // These corrections only matter when half the map size is larger than 11, since the clamp
        // already holds z inside it.
        if (posizioneFinale.z > 11f) {
            // Correggo out of range in caso di posizione inesistente
            posizioneFinale.z += Mathf.Abs(12f - posizioneFinale.z) * 2f;
        } else if (posizioneFinale.z < -11f) {
            posizioneFinale.z -= Mathf.Abs(-12f - posizioneFinale.z) * 2f;
        }

        Vector3 vectorLancio = posizioneFinale - posizionePartenza;
        float magnitudeLancio = vectorLancio.magnitude;
        // The cast always lasts between 3 and 4 seconds; a 54 unit cast at power 18 is exactly 3
        // seconds.
        float secondi = Mathf.Clamp(magnitudeLancio / potenzaLancio, 3f, 4f);

        amo.transform.DOLocalMove(posizioneFinale, secondi).SetEase(curvaAnimazioneLancio).OnUpdate(() => {
            lineRenderer.SetPosition(0, amo.position);
        }).OnComplete(LancioCompletato);

        // suonoLancio must not be empty, otherwise indexing throws.
        AudioClip suonoLancioRandom = suonoLancio[Random.Range(0, suonoLancio.Length)];
        AudioSource.PlayClipAtPoint(suonoLancioRandom, Camera.main.transform.position);

        // Mentre viene eseguito il lancio
        DOTween.Sequence().AppendInterval(secondi - 1f).AppendCallback(LancioQuasiCompletato);
    }

    /// <summary>
    /// Fa riapparire lo sprite dell'amo e il bordo dello schermo
    /// </summary>
    void LancioQuasiCompletato() {
        spriteAmo.DOFade(1f, 1f);
        bordoSchermo.GetComponent<SpriteRenderer>().DOFade(1f, 1f);
    }

    /// <summary>
    /// Torno da isLanciando a isRitirando quando l'animazione del lancio è terminata
    /// trigger 'fine_lancio'
    /// </summary>
    void LancioCompletato() {
        isLanciando = false;

        if (!isRitirando)
        {
            // Reeling starts on its own only when the player is not holding; a held rod leaves the
            // hook at the end of its cast.
            Ritira(posizioneAmoIniziale);
            return;
        }
    }

    /// <summary>
    /// Ritira i fili alla posizione iniziale in base alla velocità impostata<br></br>
    /// In base a dove arriva il pesce e a che profondità è, verrà effettuato alcuni effetti
    /// </summary>
    public void Ritira(Vector3 posizioneRitiro)
    {
        isLanciando = false;

        // Se la lenza uscendo ha superato quell'angolo distruggi le particelle e lo shake alla rete
        bool scossa = isShocking;
        RipristinaConfigurazioniPerLaScossa();
        curvaFilo.puntoCentrale = amo.localPosition;

        // suonoSplash must not be empty, otherwise indexing throws.
        AudioClip suonoSplashRandom = suonoSplash[Random.Range(0, suonoSplash.Length)];
        AudioSource.PlayClipAtPoint(suonoSplashRandom, Camera.main.transform.position);

        // Ritira il filo
        moduloEmissioneParticelleMulinello.rateOverTime = 5f;
        // Duration scales with the target's distance from the local origin, not from the hook;
        // reeling to posizioneAmoIniziale at power 8 takes length/8 seconds.
        float secondi = posizioneRitiro.magnitude / potenzaRitiro;
        amo.transform.DOLocalMove(posizioneRitiro, secondi).OnUpdate(() => {
            curvaFilo.puntoCentrale = amo.localPosition;
            lineRenderer.SetPosition(0, amo.position);
        }).OnComplete(() => {
            spriteAmo.DOFade(1f, 1f);
            bordoSchermo.GetComponent<SpriteRenderer>().DOFade(1f, 1f);
            moduloEmissioneParticelleMulinello.rateOverTime = 100f;
            curvaFilo.puntoCentrale = amo.localPosition;

            // Per evitare bug si ripristinano anche in questa riga
            RipristinaConfigurazioniPerLaScossa();
        });

        // Visualizzo l'effetto scossa
        if (scossa && particellaScossa) {
            controller.PreparaPesce(controller.poolPesci.spawn(controller.spawnPesciDestra.position, controller.spawnPesciSinistra));
            AudioSource.PlayClipAtPoint(suonoShock, Camera.main.transform.position);
            particellaScossa.Play();
            rete.SetActive(true);
        }
    }

    /// <summary>
    /// Applica uno scossone atto a simulare la scossa
    /// </summary>
    public void Scossa()
    {
        // Read and cleared only in Ritira.
        isShocking = true;
    }

    /// <summary>
    /// Disattiva le particelle, elimina lo scossone e crea un'illusione per la scossa
    /// </summary>
    void RipristinaConfigurazioniPerLaScossa()
    {
        isShocking = false;
        particellaScossa.Stop();
        rete.SetActive(false);
    }

    void OnDrawGizmos()
    {
        if(controller == null || controller.limitiCampo == null)
        {
            return;
        }
        controller.limitiCampo.DrawGizmos();
    }
}
