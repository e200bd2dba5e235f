using UnityEngine;

public class Canestro : MonoBehaviour
{
    public ControllerBasket controllerBasket; // 0xc
    public Transform mesh; // 0x10
    public AudioClip suonoBordo; // 0x14
    public Giocatore giocatore; // 0x18
    public Transform entrataPalla; // 0x1c
    public Transform rete; // 0x20
    public Transform uscitaPalla; // 0x24
    private float timerPallaInRete; // 0x28

    /// <summary>
    /// Takes a Collision so a physics collision callback can pass its data straight through.
    /// </summary>
    public void ToccaBordo(Collision collisione)
    {
        // The rim rings as loud as the ball hit it.
        suonoBordo.Play(volume: Mathf.Clamp01(collisione.relativeVelocity.magnitude / 10f));
    }

    /// <summary>
    /// The net, swollen by the ball going through it, settles; then the ball goes back.
    /// </summary>
    private void Update()
    {
        if (timerPallaInRete <= 0)
            return;
        timerPallaInRete -= Time.deltaTime;
        rete.localScale = Vector3.one * (1 + 0.3f * Mathf.Max(0, timerPallaInRete));
        if (timerPallaInRete <= 0)
            controllerBasket.DopoLaRete();
    }

    /// <summary>
    /// Called by the hoop's trigger: a ball in flight goes through the net, once.
    /// </summary>
    public void PallaInRete()
    {
        if (timerPallaInRete > 0 || controllerBasket.lancioPalla == ControllerBasket.LancioPalla.NonLanciata)
            return;
        timerPallaInRete = 1f;
        controllerBasket.PallaInRete(this);
    }
}

public class ControllerBasket : ControllerLivello
{
    [ReadOnly] [Header("Di chi è attualmente il possesso della palla")]
    public PossessoPalla possessoPalla; // 0x58
    [ReadOnly]
    public bool pallaInMano; // 0x5c
    [ReadOnly]
    public LancioPalla lancioPalla; // 0x60
    [ReadOnly]
    public PossessoPalla aChiDevoDareLaPalla; // 0x64
    [Header("Altezza minima dell'alzo per cominciare a prendere la palla")]
    public float altezzaMassimaPalla; // 0x68
    public float offsetOmbra; // 0x6c
    public float potenzaLancioAlto; // 0x70
    public float velocitaRotazionePalla; // 0x74
    /// <summary>
    /// One pair per CPU difficulty. PrendiVelocitaConCuiPrendeLaPallaCPU reduces them to a single
    /// float, so each pair is a range or pair of values, not a direction.
    /// </summary>
    public Vector2 velocitaConCuiPrendeLaPallaCPUEasy; // 0x78
    public Vector2 velocitaConCuiPrendeLaPallaCPUMedium; // 0x80
    public Vector2 velocitaConCuiPrendeLaPallaCPUHard; // 0x88
    [Header("Intensita' con cui viene sparata la palla quando entra nel canestro")]
    public float velocitaPallaInRete; // 0x90
    public Color coloreRosso; // 0x94
    public Color coloreBlu; // 0xa4
    public Color coloreNeutro; // 0xb4
    [Header("Controllers:")]
    public CPU_Basket computer; // 0xc4
    public GameObject triggerRosso; // 0xc8
    public GameObject triggerBlu; // 0xcc
    public Draggable draggablePalla; // 0xd0
    public Rigidbody pallaRigid; // 0xd4
    public Transform pallaTrans; // 0xd8
    public Transform pallaMesh; // 0xdc
    public SpriteRenderer aureaPalla; // 0xe0
    public Transform ombraPalla; // 0xe4
    public Transform centro; // 0xe8
    public TrailRenderer trailPalla; // 0xec
    public AudioClip[] suoniPallaPresa; // 0xf0
    public AudioClip[] suoniPallaInRete; // 0xf4
    public AudioClip suonoOvazione; // 0xf8
    /// <summary>
    /// Despite its name, this field is typed ApplicaForzaCostante.
    /// </summary>
    public ApplicaForzaCostante scriptGravitaDoppia; // 0xfc
    public Touchable touchablePalla; // 0x100
    private Vector3 offsetOmbraIniziale; // 0x104
    /// <summary>
    /// Serialized bools shown as inspector buttons. They hold no game state.
    /// </summary>
    [SerializeField]
    [ButtonInspector]
    private bool inspector_bottone_24; // 0x110
    [SerializeField]
    [ButtonInspector]
    private bool inspector_bottone_22; // 0x111

    /// <summary>
    /// How fast the CPU's hand goes for the ball: within its difficulty's pair, as far along as
    /// the difficulty reached stands in its interval.
    /// </summary>
    public float PrendiVelocitaConCuiPrendeLaPallaCPU()
    {
        Vector2 velocita = impostazioneDifficolta == Difficolta.Easy ? velocitaConCuiPrendeLaPallaCPUEasy : impostazioneDifficolta == Difficolta.Hard ? velocitaConCuiPrendeLaPallaCPUHard : velocitaConCuiPrendeLaPallaCPUMedium;
        Vector2 intervallo = PrendiIntervalloDifficolta();
        return Mathf.Lerp(velocita.x, velocita.y, Mathf.InverseLerp(intervallo.x, intervallo.y, difficoltaCalcolata));
    }

    /// <summary>
    /// The ball takes a touch of the side that may have it (either side's, while nobody has it;
    /// never a finger on blue's half against the CPU), when it is neither in a hand, in flight nor
    /// in a net, and low enough; another touch finds no room on the Draggable. A swipe of the hand
    /// that held it throws it.
    /// </summary>
    public override void Start()
    {
        base.Start();
        touchablePalla.pressedDelegate += tocco =>
        {
            PossessoPalla lato = tocco.giocatore == Giocatore.ROSSO ? PossessoPalla.Rosso : PossessoPalla.Blu;
            bool puoPrendere = canTap && !pallaInMano && lancioPalla == LancioPalla.NonLanciata && aChiDevoDareLaPalla == PossessoPalla.Nessuno
                && (possessoPalla == PossessoPalla.Nessuno || possessoPalla == lato) && centro.position.z - pallaTrans.position.z <= altezzaMassimaPalla
                && (!CPU || tocco.isCpu || lato == PossessoPalla.Rosso);
            draggablePalla.vincoliMassimiSuOggetto = puoPrendere ? 1 : 0;
            if (!puoPrendere)
                return;
            SetPossessoPalla(lato);
            PallaPresa();
        };
        touchablePalla.eventi.onSwipe.AddListener(tocco =>
        {
            if (!pallaInMano || draggablePalla.numeroVincoli > 0 || (tocco.giocatore == Giocatore.ROSSO ? PossessoPalla.Rosso : PossessoPalla.Blu) != possessoPalla)
                return;
            // The ball runs across the court as fast as the finger swept.
            Vector3 corsa = (tocco.telecameraCorrente.ScreenToWorldPoint(tocco.swipe.posizioneB) - tocco.telecameraCorrente.ScreenToWorldPoint(tocco.swipe.posizioneA))
                / Mathf.Max(Time.time - tocco.tempoInizio, Time.deltaTime) * draggablePalla.modificatorePotenzaThrow;
            pallaRigid.velocity = new Vector3(corsa.x, corsa.y, 0);
            LanciaPalla();
        });
    }

    public override void Inizializza()
    {
        offsetOmbraIniziale = ombraPalla.position - pallaTrans.position;
        aChiDevoDareLaPalla = PossessoPalla.Nessuno;
        Resetta();
    }

    public void SetPossessoPalla(PossessoPalla possessoPalla)
    {
        this.possessoPalla = possessoPalla;
        aureaPalla.color = possessoPalla == PossessoPalla.Rosso ? coloreRosso : possessoPalla == PossessoPalla.Blu ? coloreBlu : coloreNeutro;
    }

    /// <summary>
    /// The ball in a hand stays on its holder's half; in flight it spins, with its trail, and only
    /// the basket it was thrown at takes it.
    /// </summary>
    private void Update()
    {
        if (!inizializzato)
            return;
        if (pallaInMano)
        {
            Vector3 posizione = pallaTrans.position;
            posizione.y = possessoPalla == PossessoPalla.Blu ? Mathf.Max(posizione.y, centro.position.y) : Mathf.Min(posizione.y, centro.position.y);
            pallaTrans.position = posizione;
        }
        else if (lancioPalla != LancioPalla.NonLanciata)
            pallaMesh.Rotate(0, 0, velocitaRotazionePalla * Time.deltaTime);
        triggerBlu.SetActive(lancioPalla == LancioPalla.PallaLanciataDalRosso);
        triggerRosso.SetActive(lancioPalla == LancioPalla.PallaLanciataDalBlu);
        trailPalla.emitting = lancioPalla != LancioPalla.NonLanciata;
    }

    /// <summary>Blue's half, the upper one.</summary>
    public bool PallaInCampoNord()
    {
        return pallaTrans.position.y > centro.position.y;
    }

    public bool PallaInCampoSud()
    {
        return pallaTrans.position.y < centro.position.y;
    }

    /// <summary>
    /// A ball in a hand that no touch holds any more was let go without a throw: it drops. The
    /// ball falls by scriptGravitaDoppia alone, towards the court seen from above; the world's
    /// gravity, which the Draggable gives back to a body it lets go, would pull it along the court.
    /// </summary>
    private void LateUpdate()
    {
        if (pallaInMano && draggablePalla.numeroVincoli == 0)
        {
            pallaInMano = false;
            scriptGravitaDoppia.enabled = true;
        }
        pallaRigid.useGravity = false;
        PosizionaOmbra();
    }

    /// <summary>
    /// The shadow lies on the court under the ball, pushed aside by offsetOmbra for each unit the
    /// ball is above where it rests.
    /// </summary>
    private void PosizionaOmbra()
    {
        Vector3 palla = pallaTrans.position;
        float zOmbra = ombraPalla.position.z;
        float alzo = Mathf.Max(0, zOmbra - offsetOmbraIniziale.z - palla.z);
        ombraPalla.position = new Vector3(palla.x + offsetOmbraIniziale.x + offsetOmbra * alzo, palla.y + offsetOmbraIniziale.y - offsetOmbra * alzo, zOmbra);
    }

    /// <summary>
    /// The ball leaves the hand with the run it was given across the court and goes up at
    /// potenzaLancioAlto, thrown by the side that has it.
    /// </summary>
    public void LanciaPalla()
    {
        lancioPalla = possessoPalla == PossessoPalla.Blu ? LancioPalla.PallaLanciataDalBlu : LancioPalla.PallaLanciataDalRosso;
        pallaInMano = false;
        pallaRigid.useGravity = false;
        scriptGravitaDoppia.enabled = true;
        pallaRigid.velocity = new Vector3(pallaRigid.velocity.x, pallaRigid.velocity.y, -potenzaLancioAlto);
    }

    /// <summary>
    /// The ball is lifted into the hand, still, to altezzaMassimaPalla above where it rests.
    /// </summary>
    public void PallaPresa()
    {
        pallaInMano = true;
        pallaRigid.velocity = Vector3.zero;
        scriptGravitaDoppia.enabled = false;
        pallaTrans.position = new Vector3(pallaTrans.position.x, pallaTrans.position.y, centro.position.z - altezzaMassimaPalla);
        suoniPallaPresa.Play();
    }

    /// <summary>
    /// A point for the side that threw; the ball is shot down through the net, and goes back
    /// afterwards to the side that conceded.
    /// </summary>
    public void PallaInRete(Canestro canestro)
    {
        Giocatore marcatore = lancioPalla == LancioPalla.PallaLanciataDalRosso ? Giocatore.ROSSO : Giocatore.BLU;
        lancioPalla = LancioPalla.NonLanciata;
        aChiDevoDareLaPalla = canestro.giocatore == Giocatore.ROSSO ? PossessoPalla.Rosso : PossessoPalla.Blu;
        pallaTrans.position = canestro.entrataPalla.position;
        pallaRigid.velocity = (canestro.uscitaPalla.position - canestro.entrataPalla.position).normalized * velocitaPallaInRete;
        suoniPallaInRete.Play();
        suonoOvazione.Play();
        AumentaPunteggioGiocatore(marcatore);
    }

    /// <summary>
    /// The ball leaves the court; it comes back shortly, unless the game is over.
    /// </summary>
    public void DopoLaRete()
    {
        DisattivaPalla();
        if (!vinto)
            Invoke(nameof(Resetta), 0.5f);
    }

    /// <summary>
    /// The ball still at the centre, for the side it is owed to (anybody's at the start).
    /// </summary>
    public void Resetta()
    {
        pallaInMano = false;
        lancioPalla = LancioPalla.NonLanciata;
        pallaRigid.velocity = Vector3.zero;
        pallaTrans.position = centro.position;
        SetPossessoPalla(aChiDevoDareLaPalla);
        aChiDevoDareLaPalla = PossessoPalla.Nessuno;
        AttivaPalla();
        if (CPU)
            computer.Inizializza();
    }

    public void AttivaPalla()
    {
        SetPallaActive(true);
    }

    public void DisattivaPalla()
    {
        SetPallaActive(false);
    }

    public void SetPallaActive(bool attiva)
    {
        pallaTrans.gameObject.SetActive(attiva);
        ombraPalla.gameObject.SetActive(attiva);
    }

    /// <summary>
    /// The court takes the ball's run, so it bounces where it fell; a throw that comes down there
    /// is over, and the ball goes to the side whose half it fell in.
    /// </summary>
    public void PallaToccaPerTerra()
    {
        if (pallaInMano)
            return;
        pallaRigid.velocity = new Vector3(0, 0, pallaRigid.velocity.z);
        if (lancioPalla == LancioPalla.NonLanciata)
            return;
        lancioPalla = LancioPalla.NonLanciata;
        SetPossessoPalla(PallaInCampoNord() ? PossessoPalla.Blu : PallaInCampoSud() ? PossessoPalla.Rosso : PossessoPalla.Nessuno);
    }

    public ControllerBasket() { }

    /// <summary>
    /// Records which side threw the ball in flight. NonLanciata is 0, the default when nothing has
    /// been thrown.
    /// </summary>
    public enum LancioPalla
    {
        NonLanciata = 0,
        PallaLanciataDalRosso = 1,
        PallaLanciataDalBlu = 2
    }

    /// <summary>
    /// Nessuno is 0, so a fresh or reset possession field reads as nobody holding the ball. The
    /// same enum also types aChiDevoDareLaPalla.
    /// </summary>
    public enum PossessoPalla
    {
        Nessuno = 0,
        Rosso = 1,
        Blu = 2
    }
}
