/*
 * Runs one paint match between a blue roller and a red roller, each roller belonging to one
 * player. Inizializza sets the difficulty and starts the clock, and Update does nothing until
 * then. Each frame afterwards, Update shows the seconds left and spawns a power-up once enough
 * time has passed with none on the field. It also recounts the painted pixels every tenth of a
 * second and scales the rollers to show possession. When the time is up, InCorso turns false,
 * which runs FineMatch a single time.
 */
using TMPro;
using UnityEngine;

public class ControllerPittura : ControllerLivello
{
    [Header("Difficoltà")]
    [Range(difficoltaMinima, difficoltaMassima)] public float difficolta = 1; 
    public float durataPartita;
    [Range(0, 30)] public float percentualePowerUpOgniSecondo;
    /// <summary>
    /// Lower (x) and upper (y) bounds, in seconds, of the random wait without a power-up before a
    /// new one appears.
    /// </summary>
    public Vector2 limitiSogliaTempoPowerUp;

    public Color coloreRosso;
    public Color coloreBlu;
    /// <summary>
    /// Per-channel margin for counting a pixel as painted. With 0.2, a pixel counts as red only if
    /// r &gt; 0.8, g &lt; 0.2 and b &lt; 0.2.
    /// </summary>
    public float tolleranza;
    /// <summary>
    /// The rollers read this flag to decide whether they may move and paint.
    /// </summary>
    [ReadOnly] public bool matchInCorso;
    [ReadOnly] public bool powerUpInCampo;
    /// <summary>
    /// A single box serves every power-up: PitturaPowerUp.Crea moves and shows it, and a pickup
    /// hides it again.
    /// </summary>
    public Box boxPowerUp;

    [Header("Rulli")]
    public Transform rulloBlu;
    public Transform rulloRosso;

    public CameraDrawTexture scriptCheDisegna;
    public TextMeshPro scrittaSecondi;
    public Transform quadRenderTexture;
    public Camera telecamera;
    public float timer;

    public PitturaPowerUp powerUp;
    private float timerAggiornamento;
    /// <summary>
    /// Grows only while the field is empty of power-ups, so the wait is measured from the last
    /// pickup.
    /// </summary>
    [SerializeField, ReadOnly] private float timerPowerUp;
    private int timerMatch;

    private float sogliaTempoPowerUp;

    #region Header2 - Editor


    [ButtonInspector] [SerializeField] private bool inspector_bottone_10;
    [ButtonInspector] [SerializeField] private bool inspector_bottone_28;
    [ButtonInspector] [SerializeField] private bool inspector_bottone_1;
    [ButtonInspector] [SerializeField] private bool inspector_bottone_43;
    #endregion

    public override void Start()
    {
        base.Start();
    }

    public override void Inizializza()
    {
        GeneraTempoPowerUp();
        // With the 0 and 1 bounds this is simply the clamped value: for example, 0.3 gives 0.3.
        difficolta = Mathf.Lerp(difficoltaMinima, difficoltaMassima, difficoltaCalcolata);
        tempoDiGioco = new TempoDiGioco(durataPartita);
        matchInCorso = true;
        InCorso = true;
    }

    private void CompariPowerUp()
    {
        Transform temp = new GameObject("PowerUp").transform;
        Utility.OggettoInCima(temp);
        temp.transform.SetParent(elementi);
        powerUp = temp.gameObject.AddComponent<PitturaPowerUp>();
        // The integer Random.Range excludes its upper bound, so each of the enum's values can be
        // picked.
        powerUp.Crea((PitturaPowerUp.TipoPowerUp)Random.Range(0, System.Enum.GetValues(typeof(PitturaPowerUp.TipoPowerUp)).Length));
    }

    private void GeneraTempoPowerUp()
    {
        sogliaTempoPowerUp = UnityEngine.Random.Range(limitiSogliaTempoPowerUp.x, limitiSogliaTempoPowerUp.y);
    }

    private void Update()
    {
        if (tempoDiGioco != null)
        {
            timer = tempoDiGioco.SecondiTrascosi();
            timerMatch = tempoDiGioco.SecondiRimasti();
            scrittaSecondi.text = tempoDiGioco.SecondiRimasti().ToString();

            // Held at zero while a power-up is out, so a new one can't be scheduled on top of it.
            if (powerUpInCampo)
            {
                timerPowerUp = 0;
            }
            else
            {
                timerPowerUp += Time.deltaTime;
            }

            // Crea sets powerUpInCampo at once, so the timer stays at zero until the pickup; a
            // fresh threshold is drawn for the next wait.
            if (timerPowerUp > sogliaTempoPowerUp)
            {
                CompariPowerUp();
                timerPowerUp = 0;
                GeneraTempoPowerUp();
            }

            // Stops rollers moving and painting as soon as the displayed count reaches zero, even
            // before TempoTerminato reports the end.
            if (timerMatch <= 0) matchInCorso = false;

            timerAggiornamento += Time.deltaTime;
            // Scanning the whole texture is costly, so the recount is limited to about ten times a
            // second.
            if (timerAggiornamento > 0.1f)
            {
                ControllaColori();
                timerAggiornamento = 0;
            }

            if (matchInCorso)
            {
                // Player 1 is checked first, so the blue roller wins if both have possession; if
                // neither does, the scales stay as they were.
                if (giocatore1.InPossesso)
                {
                    rulloBlu.localScale = Vector3.one * 1.2f;
                    rulloRosso.localScale = Vector3.one;
                }
                else if (giocatore2.InPossesso)
                {
                    rulloBlu.localScale = Vector3.one;
                    rulloRosso.localScale = Vector3.one * 1.2f;
                }
            }
            else
            {
                rulloBlu.localScale = Vector3.one * 0.2f;
                rulloRosso.localScale = Vector3.one * 0.2f;
            }

            if (!matchInCorso)
            {
                scriptCheDisegna.coloreDisegner = 1;
                scrittaSecondi.text = "0";
            }


            // This runs every frame after the end, but the InCorso setter calls FineMatch only on
            // the change from true to false.
            if (tempoDiGioco.TempoTerminato())
            {
                matchInCorso = false;
                InCorso = false;
            }
        }
    }

    public void OnDrawGizmos()
    {
        Gizmos.DrawWireCube(Vector3.zero, Vector3.one);
    }

    public void ControllaColori()
    {
        Color[] coloriPixels = scriptCheDisegna.texture.GetPixels();

        int coloriRossi = 0;
        int coloriBlu = 0;

        for (int i = 0; i < coloriPixels.Length; i++)
        {
            Color paragone = coloriPixels[i];

            // With tolleranza below 0.5 a pixel can't count for both colours; mixed or unpainted
            // pixels count for neither. For example, with tolleranza 0.2, (0.9, 0.1, 0.05) is red.
            if (paragone.b < tolleranza && paragone.g < tolleranza && paragone.r > (1 - tolleranza)) coloriRossi++;
            if (paragone.b > (1 - tolleranza) && paragone.g < tolleranza && paragone.r < tolleranza) coloriBlu++;
        }

        // Each score is a raw pixel count: blue goes to player 1 and red to player 2.
        giocatore1.PunteggioInGame = coloriBlu;
        giocatore2.PunteggioInGame = coloriRossi;
    }

    private const float difficoltaMinima = 0;
    private const float difficoltaMassima = 1;

    /// <summary>
    /// The match's clock, started by Inizializza for durataPartita seconds.
    /// </summary>
    private TempoDiGioco tempoDiGioco;

    private Transform elementi => Livello.Istanza.elementi;

    /// <summary>
    /// Player 1 is the blue roller's and player 2 the red one's, as ControllaColori and Update pair
    /// them.
    /// </summary>
    private GiocatorePittura giocatore1 => rulloBlu.GetComponent<RulloPittura>().giocatore;
    private GiocatorePittura giocatore2 => rulloRosso.GetComponent<RulloPittura>().giocatore;

    private bool inCorso;

    /// <summary>
    /// The match is on from Inizializza until its time is up; setting it false then ends it once.
    /// </summary>
    private bool InCorso
    {
        get => inCorso;
        set
        {
            if (inCorso && !value) FineMatch();
            inCorso = value;
        }
    }

    /// <summary>
    /// The floor is counted a last time and the rollers are let go; the player whose colour covers
    /// more of it takes the round's point and wins (no one on a level count).
    /// </summary>
    private void FineMatch()
    {
        ControllaColori();
        rulloRosso.GetComponent<RulloPittura>().OnRelease();
        rulloBlu.GetComponent<RulloPittura>().OnRelease();

        Giocatore vincitore = giocatore2.PunteggioInGame > giocatore1.PunteggioInGame ? Giocatore.ROSSO : giocatore1.PunteggioInGame > giocatore2.PunteggioInGame ? Giocatore.BLU : Giocatore.Nessuno;
        if (vincitore != Giocatore.Nessuno) AumentaPunteggioGiocatore(vincitore, 1, false);
        Vittoria(vincitore);
    }
}
