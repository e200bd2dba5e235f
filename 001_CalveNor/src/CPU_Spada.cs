using UnityEngine;

public class CPU_Spada : MonoBehaviour
{
    public ControllerSpade controllerSpade; // 0xc
    public ToccoVirtuale toccoVirtuale; // 0x10
    public Transform posizioneStartSpada; // 0x14
    public Transform posizioneDiMezzo; // 0x18
    public Transform posizioneSinistra; // 0x1c
    public Transform posizioneDestra; // 0x20
    public Transform bersaglioA; // 0x24
    public Transform bersaglioB; // 0x28
    public bool spadaInMano; // 0x2c
    private bool isPrendendoSpada; // 0x2d
    /// <summary>
    /// Private state flags, kept apart from the public spadaInMano.
    /// </summary>
    private bool isLanciandoSpada; // 0x2e
    private float timerSpadaPresa; // 0x30
    public float sogliaPrimaDiLanciare; // 0x34
    public float velocitaLerp; // 0x38
    /// <summary>
    /// Set by the controller while the CPU's touch of that side is held.
    /// </summary>
    [HideInInspector]
    public bool toccoRossoPremuto;
    [HideInInspector]
    public bool toccoBluPremuto;

    /// <summary>
    /// A fresh wait before the next throw, as long as the difficulty says.
    /// </summary>
    public void ResetSoglia()
    {
        timerSpadaPresa = 0f;
        sogliaPrimaDiLanciare = controllerSpade.PrendiSogliaPrimaDiLanciare();
    }

    /// <summary>
    /// Its touch plays the CPU's side; it waits a fresh time before its first throw.
    /// </summary>
    public void Inizializza()
    {
        spadaInMano = false;
        isPrendendoSpada = false;
        isLanciandoSpada = false;
        toccoRossoPremuto = false;
        toccoBluPremuto = false;
        toccoVirtuale.giocatore = GiocatoreCPU.giocatore;
        ResetSoglia();
    }

    private GiocatoreSpade GiocatoreCPU => controllerSpade.giocatore1Script.isCpu ? controllerSpade.giocatore1Script : controllerSpade.giocatore2Script;

    private Spada SpadaCPU => controllerSpade.SpadaDi(GiocatoreCPU);

    /// <summary>
    /// Takes each new sword and brings it to the middle, then moves it under the target it aims at
    /// until its wait is over, and lets go and throws it.
    /// </summary>
    private void Update()
    {
        if (!controllerSpade.inizializzato || controllerSpade.livelloFinito != null || SharedReferences.in_pausa)
            return;
        Spada spada = SpadaCPU;
        // Thrown or broken: its next sword comes after the throw, or after its wait.
        if (spada == null || spada.lanciata || spada.isRotta)
            return;
        if (!spada.presa)
        {
            PrendiSpada();
            return;
        }
        if (isPrendendoSpada)
        {
            PortaSpadaAlCentro();
            toccoVirtuale.SetPosizione(spada.transform.position);
            return;
        }

        timerSpadaPresa += Time.deltaTime;
        Transform bersaglio = BersaglioPiuVicino(spada.transform);
        if (bersaglio != null)
        {
            float x = DirezioneBersaglio(bersaglio).x;
            if (x > 0.05f)
                MuoviDestra();
            else if (x < -0.05f)
                MuoviSinistra();
        }
        toccoVirtuale.SetPosizione(spada.transform.position);

        if (timerSpadaPresa >= sogliaPrimaDiLanciare)
        {
            LasciaSpada();
            LanciaSpada();
        }
    }

    /// <summary>
    /// Its touch presses the sword at the start, drawn, to bring it to the middle.
    /// </summary>
    public void PrendiSpada()
    {
        isPrendendoSpada = true;
        isLanciandoSpada = false;
        Spada spada = SpadaCPU;
        spada.presa = true;
        spada.transform.position = posizioneStartSpada.position;
        toccoVirtuale.SetPosizione(spada.transform.position);
        toccoVirtuale.Press();
    }

    /// <summary>
    /// A step of the sword towards the middle; there it is in hand and its wait starts.
    /// </summary>
    public void PortaSpadaAlCentro()
    {
        Transform spada = SpadaCPU.transform;
        spada.position = Vector3.MoveTowards(spada.position, posizioneDiMezzo.position, velocitaLerp * Time.deltaTime);
        if ((spada.position - posizioneDiMezzo.position).sqrMagnitude < 1e-6f)
        {
            spadaInMano = true;
            isPrendendoSpada = false;
            timerSpadaPresa = 0f;
        }
    }

    /// <summary>
    /// Its touch lets go of the sword.
    /// </summary>
    public void LasciaSpada()
    {
        spadaInMano = false;
        toccoVirtuale.Release();
        toccoRossoPremuto = false;
        toccoBluPremuto = false;
    }

    /// <summary>
    /// Once its touch has let go, the sword is thrown: at the nearer target, where it will be, as
    /// often as the difficulty says, else straight ahead.
    /// </summary>
    public void LanciaSpada()
    {
        Spada spada = SpadaCPU;
        bool premuto = GiocatoreCPU.id == 1 ? toccoRossoPremuto : toccoBluPremuto;
        if (premuto || isLanciandoSpada || !spada.presa || spada.lanciata)
            return;
        isLanciandoSpada = true;
        Transform bersaglio = BersaglioPiuVicino(spada.transform);
        Vector3 direzione = bersaglio != null && Random.value < controllerSpade.difficoltaCalcolata
            ? DirezioneBersaglio(bersaglio)
            : spada.direzioneDritto.position - spada.transform.position;
        controllerSpade.SpadaLanciata();
        spada.Lancia(direzione);
    }

    /// <summary>
    /// Returns a 3D direction towards the given target, which is bersaglioA or bersaglioB in this
    /// class.
    /// </summary>
    private Vector3 DirezioneBersaglio(Transform bersaglio)
    {
        // Where the target will be when the sword gets there.
        Transform spada = SpadaCPU.transform;
        SpostaSprite sposta = bersaglio.GetComponent<SpostaSprite>();
        Vector3 punto = bersaglio.position;
        for (int i = 0; i < 2 && sposta != null; i++)
        {
            float tempo = Vector3.Distance(spada.position, punto) / SpadaCPU.velocitaLancio;
            punto = bersaglio.position + Vector3.right * sposta.velocita * tempo;
        }
        return (punto - spada.position).normalized;
    }

    /// <summary>
    /// Of bersaglioA and bersaglioB, the one nearer across, not already struck.
    /// </summary>
    private Transform BersaglioPiuVicino(Transform spada)
    {
        Transform scelto = null;
        foreach (Transform bersaglio in new[] { bersaglioA, bersaglioB })
        {
            if (bersaglio == null || bersaglio.GetComponent<SpostaSprite>().attraversato)
                continue;
            if (scelto == null || Mathf.Abs(bersaglio.position.x - spada.position.x) < Mathf.Abs(scelto.position.x - spada.position.x))
                scelto = bersaglio;
        }
        return scelto;
    }

    public void MuoviDestra()
    {
        Transform spada = SpadaCPU.transform;
        spada.position = Vector3.MoveTowards(spada.position, new Vector3(posizioneDestra.position.x, spada.position.y, spada.position.z), velocitaLerp * Time.deltaTime);
    }

    public void MuoviSinistra()
    {
        Transform spada = SpadaCPU.transform;
        spada.position = Vector3.MoveTowards(spada.position, new Vector3(posizioneSinistra.position.x, spada.position.y, spada.position.z), velocitaLerp * Time.deltaTime);
    }
}

public class ColliderMeshSpada : MonoBehaviour
{
    public Spada spada; // 0xc

    /// <summary>
    /// Unity calls this only for 2D physics, so this object needs a Collider2D, with at least one
    /// side set as a trigger.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D colliderColpito)
    {
        ControllerSpade controllerSpade = spada.controllerSpade;
        if (!spada.lanciata || spada.isRotta || controllerSpade.livelloFinito != null)
            return;
        SpostaSprite bersaglio = colliderColpito.GetComponent<SpostaSprite>();
        if (bersaglio != null)
        {
            // A target scores for the sword's player; a bonus does what BersaglioColpito says.
            if (bersaglio.attraversato)
                return;
            controllerSpade.BersaglioColpito(spada.giocatore, bersaglio.transform);
            if (bersaglio.oggetto.tipo == Oggetto.Tipo.Bersaglio)
            {
                controllerSpade.suonoBersaglio.Play();
                controllerSpade.AumentaPunteggioGiocatore(spada.giocatore.giocatore);
            }
            return;
        }
        // A sword that hits the other player's sword breaks.
        Spada altraSpada = colliderColpito.GetComponentInParent<Spada>();
        if (altraSpada != null && altraSpada.giocatore.id != spada.giocatore.id && !altraSpada.isRotta)
        {
            controllerSpade.suoniClang.Play();
            spada.Rompi();
        }
    }
}
