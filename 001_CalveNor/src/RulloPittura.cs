/*
 * Drives one roller. It waits for the level to enter battle, then records its baseline drag, top
 * speed, scale and trail width. Each physics step it pushes the roller by stick or by CPU
 * steering, and each LateUpdate it paints along the trail. PitturaPowerUp.Raccolto grants it speed
 * or enlargement, each undone by a timer, or a bomb. OnRelease, which FineMatch calls, undoes any
 * power-up and freezes the roller until it is initialised again.
 */
using UnityEngine;
using System.Collections;

public class RulloPittura : MonoBehaviour
{
    public GiocatorePittura giocatore;

    [Header("Muovimento")]
    public float velocitaMovimento; 
    /// <summary>
    /// Used as degrees per second: MuoviCPU caps each step's turn at this rate times the step time.
    /// </summary>
    public float velocitaGirata; //quanto velocemente gira
    public float velocitaRotazioneTexture;

    [Header("Riferimenti")]
    public ControllerPittura controller;
    public Rigidbody2D myRigid;
    public Transform meshRullo;
    public Material materialeRulloBase;
    public MeshRenderer meshTextureRullo;
    public SpriteRenderer spriteRullo;
    public LimitaVelocita scriptLimitaVelocita;
    public ParticleSystem particelleVelocita;
    public ParticleSystem particelleBomba;
    public TrailRenderer trail;

    [Header("Velocità")]
    public float durataVelocita;
    public float durataIngrandimento;
    public float scalaIngrandimento;
    public float scalaIngrandimentoTrail;
    public float velocitaDurantePowerUp;
    public float linearDragDurantePowerUp;
    /// <summary>
    /// Used twice: Inizializza sets the limiter's top speed to it, and enlargement multiplies the
    /// top speed by it. With 2, the top speed is 2 normally and 4 while enlarged.
    /// </summary>
    public float velocitaMassimaDurantePowerUp;
    public GameObject esplosione;

    [ReadOnly] public bool powerUpVelocita;
    [ReadOnly] public bool powerUpIngrandimento;
    [ReadOnly] public float timerVelocita;
    [ReadOnly] public float timerIngrandimento;
    private Material materialeRullo;
    /// <summary>
    /// The force that Muovi applies; the speed power-up swaps it and TogliPowerUpVelocita restores
    /// it.
    /// </summary>
    private float velocitaMovimentoAttuale;
    private float dragIniziale;
    private float velocitaMassimaIniziale;
    private float scalaIniziale;
    private float larghezzaTrailIniziale;
    /// <summary>
    /// The CPU's target heading, which also serves as its first push direction before it gains
    /// speed.
    /// </summary>
    private Vector2 direzioneRandom;
    private float timerCPU;

    /// <summary>
    /// Gates Update, FixedUpdate and LateUpdate; OnRelease clears it, so the roller stops after the
    /// match.
    /// </summary>
    private bool inizializzato;
    private Vector3 ultimaPosizionePittura;
    /// <summary>
    /// Cleared whenever painting pauses, so the first stroke afterwards starts at the current point
    /// instead of drawing a line from a stale one.
    /// </summary>
    private bool pitturaIniziata;
    #region Editor
    [ButtonInspector] [SerializeField] private bool inspector_bottone_36;
    [ButtonInspector] [SerializeField] private bool inspector_bottone_31;
    #endregion

    /// <summary>
    /// Nothing is set up until Livello.Istanza exists and is in battle; until then every per-frame
    /// method returns early.
    /// </summary>
    private IEnumerator Start()
    {
        direzioneRandom = Utility.RandomCoordinataPerDirezione(0.1f);

        yield return new WaitUntil(() => Livello.Istanza != null && Livello.Istanza.Battle);

        controller = Livello.Istanza.GetComponent<ControllerPittura>();
        Inizializza();
        inizializzato = true;
    }

    private void Inizializza()
    {
        // Renderer.material gives this renderer its own material instance, so the colour changes
        // below affect only this roller.
        materialeRullo = meshTextureRullo.material;
        scriptLimitaVelocita.velocitaMassima = velocitaMassimaDurantePowerUp;

        velocitaMovimentoAttuale = velocitaMovimento;

        dragIniziale = myRigid.linearDamping;

        velocitaMassimaIniziale = scriptLimitaVelocita.velocitaMassima;

        scalaIniziale = meshRullo.localScale.x;

        larghezzaTrailIniziale = trail.startWidth;

        spriteRullo.color = myRigid.tag == "Untagged" ? Color.white : Utility.TagInColore(myRigid.tag);
    }

    private void Update()
    {
        if (inizializzato)
        {
            meshTextureRullo.transform.Rotate(Vector3.up * Time.deltaTime * velocitaRotazioneTexture);

            if (powerUpVelocita)
            {
                timerVelocita += Time.deltaTime;
                // Raccolto zeroes the timer when the same power-up is taken again, which restarts
                // its full duration.
                if (timerVelocita >= durataVelocita) TogliPowerUpVelocita();
            }

            if (powerUpIngrandimento)
            {
                timerIngrandimento += Time.deltaTime;
                if (timerIngrandimento >= durataIngrandimento) TogliPowerUpIngrandimento();
            }
        }
    }

    public void MettiPowerUpVelocita()
    {
        powerUpVelocita = true;

        velocitaMovimentoAttuale = velocitaDurantePowerUp;

        materialeRullo.SetColor("_Color2", Color.black);
        materialeRullo.SetColor("_Color3", controller.coloreRosso * 1.5f);
    }

    public void TogliPowerUpVelocita()
    {
        velocitaMovimentoAttuale = velocitaMovimento;
        materialeRullo.SetColor("_Color2", Color.black);
        materialeRullo.SetColor("_Color3", Color.green);
        myRigid.linearDamping = dragIniziale;

        timerVelocita = 0f;
        powerUpVelocita = false;

        particelleVelocita.Stop();
    }

    /// <summary>
    /// It re-records the baselines before changing them, so calling it while already enlarged would
    /// store enlarged values as normal; Raccolto therefore guards the call.
    /// </summary>
    public void MettiPowerUpIngrandimento()
    {
        powerUpIngrandimento = true;

        dragIniziale = myRigid.linearDamping;
        myRigid.linearDamping = linearDragDurantePowerUp;
        scalaIniziale = meshRullo.localScale.x;
        meshRullo.localScale *= scalaIngrandimento;
        larghezzaTrailIniziale = trail.startWidth;
        trail.startWidth *= scalaIngrandimentoTrail;

        velocitaMassimaIniziale = scriptLimitaVelocita.velocitaMassima;
        scriptLimitaVelocita.velocitaMassima *= velocitaMassimaDurantePowerUp;
    }

    public void TogliPowerUpIngrandimento()
    {
        myRigid.linearDamping = dragIniziale;
        // Restores a uniform scale taken from the x axis alone.
        meshRullo.localScale = Vector3.one * scalaIniziale;
        trail.startWidth = larghezzaTrailIniziale;

        scriptLimitaVelocita.velocitaMassima = velocitaMassimaIniziale;

        timerIngrandimento = 0;

        powerUpIngrandimento = false;
    }

    public void PowerUpBomba()
    {
        GameObject boom = Instantiate(esplosione);
        boom.transform.position = meshRullo.position;
        boom.transform.SetParent(Livello.Istanza.elementi);
        // The blast grows with the enlargement: with scalaIngrandimento 1.5 and scalaIniziale 1,
        // its scale is 1.5 + 0.5 × 2 = 2.5.
        boom.transform.localScale = Vector3.one * (scalaIngrandimento + ((scalaIngrandimento - scalaIniziale) * 2));

        giocatore.gioco.audio.PlayOneShot(giocatore.gioco.blindatezza.audiEsplosione[Utility.RandomIntervallo(0, giocatore.gioco.blindatezza.audiEsplosione.Length)]);

        // Stopping before playing restarts the burst even if the previous one is still running.
        particelleBomba.Stop();
        particelleBomba.Play();

        giocatore.PowerUp_Bomba();
    }

    /// <summary>
    /// While the match is on, each physics step pushes the roller the way its player's stick
    /// points, or, for the CPU, the way it steers by itself.
    /// </summary>
    private void FixedUpdate()
    {
        if (!inizializzato || !controller.matchInCorso) return;

        if (giocatore.CPU) MuoviCPU();
        else Muovi(giocatore.joystick.direzione);
    }

    /// <summary>
    /// Every so often, the oftener the harder, the CPU picks a heading: toward the power-up on the
    /// field as often as its difficulty says, else at random. It turns toward it at
    /// velocitaGirata and pushes on a share of the steps that grows with the difficulty.
    /// </summary>
    private void MuoviCPU()
    {
        float difficolta = controller.difficolta;
        timerCPU += Time.deltaTime;
        // The CPU picks a new heading more often as difficulty rises: every 2 s at 0, every 1.375
        // s at 0.5, and every 0.75 s at 1.
        if (timerCPU > Mathf.Lerp(2f, 0.75f, difficolta))
        {
            timerCPU = 0;
            // The chance of heading for the power-up equals the difficulty; the aim is the vector
            // from the roller's mesh to the box.
            direzioneRandom = controller.powerUpInCampo && Random.value < difficolta
                ? (Vector2)(controller.boxPowerUp.transform.position - meshRullo.position)
                : Utility.RandomCoordinataPerDirezione(0.1f);
        }

        // While it is moving faster than 0.1 units per second, the roller turns from its actual
        // velocity; otherwise it starts from the target heading itself.
        Vector2 rotta = myRigid.velocity.sqrMagnitude > 0.01f ? myRigid.velocity : direzioneRandom;
        float passo = velocitaGirata * Time.deltaTime;
        // Limits each step's turn: with velocitaGirata 180 and a 0.02 s step, the turn is at most
        // ±3.6°.
        float angolo = Mathf.Clamp(Vector2.SignedAngle(rotta, direzioneRandom), -passo, passo);
        // The chance of pushing on a step runs from 50% at difficulty 0 to 100% at 1; at 0.5 it is
        // 75%.
        if (Random.value < Mathf.Lerp(0.5f, 1f, difficolta))
            Muovi(Quaternion.Euler(0, 0, angolo) * rotta);
    }

    /// <summary>
    /// While the match is on, the roller's trail lays its player's colour on the floor, as wide as
    /// the trail, from where it was the frame before to where it is.
    /// </summary>
    private void LateUpdate()
    {
        if (!inizializzato || !controller.matchInCorso)
        {
            pitturaIniziata = false;
            return;
        }

        Vector3 posizione = trail.transform.position;
        // The stroke radius is half the trail width, so an enlarged trail paints a wider band.
        controller.scriptCheDisegna.Dipingi(pitturaIniziata ? ultimaPosizionePittura : posizione, posizione, trail.startWidth / 2, giocatore.colore);
        ultimaPosizionePittura = posizione;
        pitturaIniziata = true;
    }

    public void Muovi(Vector2 direzione)
    {
        // The direction is normalized, so only its heading matters; a zero stick gives no force.
        myRigid.AddForce(direzione.normalized * velocitaMovimentoAttuale);
    }

    public void OnRelease()
    {
        inizializzato = false;

        // Undoes any active power-ups so the roller returns to its baseline size, drag and top
        // speed.
        if (powerUpIngrandimento) TogliPowerUpIngrandimento();
        if (powerUpVelocita) TogliPowerUpVelocita();

        giocatore.punteggi.punteggioInfoGame = 0;
        giocatore.InPossesso = false;
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        Box scriptBox = other.transform.GetComponent<Box>();

        // Only the controller's power-up box counts; any other Box trigger is ignored.
        if (scriptBox != null && scriptBox == controller.boxPowerUp)
        {
            giocatore.GeneraPowerUp();
        }
    }
}
