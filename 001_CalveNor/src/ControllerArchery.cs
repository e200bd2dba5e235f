using System.Collections;
using UnityEngine;

/// <summary>
/// Runs the archery level: activates one target pattern at a time and ends the level when a pattern
/// has no targets and no arrows left, or no arrows left to strike the targets it still has.
/// </summary>
public class ControllerArchery : ControllerLivello
{

    public Transform containerSchemi;
    [ReadOnly] public SchemaArchery[] schemi;

    public ArcoArchery arcoRosso;
    public ArcoArchery arcoBlu;

    public AudioClip[] suonoBersaglio;


    [ReadOnly] public int bersagliInCampo = 0;
    public SchemaArchery schemaAttivo;
    bool isCambiandoSchema = false;

    [Header("Tocchi")]
    [Tooltip("Dove compare l'effetto del tocco")]
    public Transform affondoTocco;
    public float maxDistanzaDaCentro;

    public static ControllerArchery istanza;

    /// <summary>
    /// The touch last handed to the bows.
    /// </summary>
    public Tocco Tocco { get; private set; }

    Input inputRosso = new Input();
    Input inputBlu = new Input();

    /// <summary>
    /// The centre the shots go for: the first target still up in the pattern in play (the
    /// controller itself when there is none).
    /// </summary>
    public Transform centroSchermo => schemaAttivo != null && schemaAttivo.PrendiBersaglioAttivo() != null ? schemaAttivo.PrendiBersaglioAttivo() : transform;

    /// <summary>
    /// A player's finger as their bow reads it: what it does this frame, the bow's tilt it asks
    /// (x, degrees, anticlockwise) and how far it draws the string (y, 1 a full draw).
    /// </summary>
    public class Input
    {
        public ControllerStateArchery state;
        public float x;
        public float y;
    }

    void Awake()
    {
        istanza = this;
    }

    [ButtonInspector]
    [SerializeField] bool inspector_bottone_19;
    public override void Start()
    {
        base.Start();

        StartCoroutine(CoroutineStart());
    }

    /// <summary>
    /// The patterns, in the order they come; the CPU plays the blue bow.
    /// </summary>
    public override void Inizializza()
    {
        schemi = containerSchemi.GetComponentsInChildren<SchemaArchery>(true);
        if (CPU)
            arcoBlu.ImpostaCPU();
    }

    /// <summary>
    /// The bows read the fingers (the game's phase in play) or not.
    /// </summary>
    public void AbilitaDisabilita(bool abilita)
    {
        GameManager.instance.faseGioco = abilita ? FaseGioco.isGame : FaseGioco.isFermo;
    }

    /// <summary>
    /// The level is over, with the value it reached (its patterns; a game of two players has no
    /// use for it): the player ahead on points wins, nobody on a tie.
    /// </summary>
    public void OnLivelloConclusoValore(int valore)
    {
        Vittoria(GetGiocatoreConPunteggioMaggiore());
    }

    void Update()
    {
        // The bows play from the moment the first pattern is up until the level is over.
        if (!vinto && schemaAttivo != null && GameManager.instance.faseGioco != FaseGioco.isGame)
            AbilitaDisabilita(true);

        // The pattern's arrows spent and the last one down with targets still up, nobody can
        // strike them any more: the level is over as when they are cleared.
        if (!vinto && !isCambiandoSchema && schemaAttivo != null && schemaAttivo.munizioni <= 0 && bersagliInCampo > 0
            && !FrecceInVolo(arcoRosso) && !FrecceInVolo(arcoBlu))
        {
            FineSchema();
        }
    }

    /// <summary>
    /// Whether an arrow the bow shot is still flying: one of its pool's that is on, other than the
    /// nocked one.
    /// </summary>
    bool FrecceInVolo(ArcoArchery arco)
    {
        return arco.poolFrecce.pezziInGioco.Exists(freccia => arco.frecciaIncoccata == null || freccia != arco.frecciaIncoccata.gameObject);
    }

    /// <summary>
    /// What the player's finger did since their bow last read it: a press and a release are
    /// handed once, then the finger counts as held, or as gone. The CPU holds its bow drawn all
    /// the time.
    /// </summary>
    public Input InputGiocatore(Giocatore giocatore)
    {
        if (CPU && giocatore == Giocatore.BLU)
            return new Input { state = ControllerStateArchery.KEEP };

        Input input = giocatore == Giocatore.ROSSO ? inputRosso : inputBlu;
        Input letto = new Input { state = input.state, x = input.x, y = input.y };
        if (input.state == ControllerStateArchery.PRESS)
            input.state = ControllerStateArchery.KEEP;
        else if (input.state == ControllerStateArchery.RELEASE)
        {
            input.state = ControllerStateArchery.NESSUNO;
            input.x = 0;
            input.y = 0;
        }
        return letto;
    }

    /// <summary>
    /// The finger's player's input: red's on the lower half of the screen, blue's on the upper
    /// one; none for the CPU's half.
    /// </summary>
    Input InputDelTocco(Tocco tocco)
    {
        if (tocco.giocatore == Giocatore.ROSSO)
            return inputRosso;
        return CPU ? null : inputBlu;
    }

    public void OnPress(Tocco tocco)
    {
        Input input = InputDelTocco(tocco);
        if (input == null)
            return;

        Tocco = tocco;
        affondoTocco.position = tocco.posizioneInWorld;
        input.state = ControllerStateArchery.PRESS;
        input.x = 0;
        input.y = 0;
    }

    /// <summary>
    /// The finger drawn back from where it pressed draws the string, along the back of the bow
    /// (sensibilitaCaricamento a unit of the world); the arrow would go the other way, and the tilt
    /// turns the bow's aim there (within 75 degrees) once the finger has moved.
    /// </summary>
    public void OnKeep(Tocco tocco)
    {
        Input input = InputDelTocco(tocco);
        if (input == null)
            return;

        Tocco = tocco;
        // A press not read yet stays a press for this frame.
        if (input.state != ControllerStateArchery.PRESS)
            input.state = ControllerStateArchery.KEEP;

        ArcoArchery arco = tocco.giocatore == Giocatore.ROSSO ? arcoRosso : arcoBlu;
        Vector2 trazione = (Vector2)tocco.posizioneInWorld - (Vector2)tocco.telecameraCorrente.ScreenToWorldPoint(tocco.posizioneIniziale);
        Vector2 avanti = arco.transform.right;
        input.y = Mathf.Max(0, Vector2.Dot(trazione, -avanti)) * arco.sensibilitaCaricamento;
        input.x = trazione.magnitude > 0.1f ? Mathf.Clamp(Vector2.SignedAngle(avanti, -trazione), -75, 75) : 0;
    }

    public void OnRelease(Tocco tocco)
    {
        Input input = InputDelTocco(tocco);
        if (input == null)
            return;

        Tocco = tocco;
        input.state = ControllerStateArchery.RELEASE;
    }

    IEnumerator CoroutineStart()
    {
        // Waits one frame so other components finish their own Start before the first pattern is
        // set up.
        yield return null;

        IniziaSchema();
    }

    public void IniziaSchema()
    {
        StartCoroutine(CambiaSchema());
    }


    public void FrecciaLanciata()
    {
        arcoRosso.giocatoreControllato.InGioco();
        arcoBlu.giocatoreControllato.InGioco();
    }

    public void BersaglioDistrutto(Giocatore giocatore, BersaglioArchery bersaglio)
    {
        bersagliInCampo--;

        schemaAttivo.BersaglioColpito(bersaglio, giocatore);

        // With no targets left, the level ends only when arrows are also spent; otherwise the next
        // pattern starts.
        if(bersagliInCampo <= 0 && schemaAttivo.munizioni <= 0)
        {
            FineSchema();
        } else if (bersagliInCampo <= 0)
        {
            GameManager.istanza.datiUtente.livelloAttuale++;
            IniziaSchema();
        }
    }

    public void FineSchema()
    {
        AbilitaDisabilita(false);
        OnLivelloConclusoValore(schemi.Length);

    }

    IEnumerator CambiaSchema()
    {
        // Guards against overlapping pattern changes; a second call while one is running does
        // nothing.
        if (isCambiandoSchema)
            yield break;

        isCambiandoSchema = true;

        yield return new WaitForSeconds(1f);

        DisattivaSchemi();

        yield return new WaitForSeconds(1f);

        // Levels past the last pattern keep reusing the last one, e.g. level 7 with 5 patterns
        // uses index 4.
        int indiceSchema = GameManager.istanza.datiUtente.livelloAttuale >= schemi.Length ? schemi.Length - 1 : GameManager.istanza.datiUtente.livelloAttuale;

        schemaAttivo = schemi[indiceSchema];

        schemaAttivo.Imposta();
        // Overwrites the count Imposta just incremented, so the counter equals the pattern's
        // target count.
        bersagliInCampo = schemaAttivo.listaBersagli.Length;

        isCambiandoSchema = false;
    }

    void DisattivaSchemi()
    {
        foreach(SchemaArchery scriptSchema in schemi)
        {
            scriptSchema.DisattivaBersagli(true);
        }
    }

}
