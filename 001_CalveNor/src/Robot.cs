using UnityEngine;
using UnityEngine.UI;

public class Robot : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Checked to have the computer, not a player, drive this robot.
    /// </summary>
    [Header(nameof(CPU))]
    public bool CPU;

    public float velocitaAlternativa;
    public float raggioStupidita;
    public int vita;
    public float tempoSpinta;
    public float potenzaSpinta;
    public Giocatore giocatore;

    public float velocita;
    public float velocitaMassima;
    public float tempoInvulnerabilita;

    [Header(nameof(ControllerRobotArena))]
    public ControllerRobotArena controller;

    public UnityEngine.Rigidbody2D myRigid;
    public Transform direzione;
    public Transform cingoli;
    public PartiDaColorare scriptColore;
    public ParticleSystem particelleScintille;
    public AudioClip[] suoniRobot;
    /// <summary>
    /// Private timers are never serialized and start at zero.
    /// </summary>
    private float timerDanno;
    private float timerCanTap;
    private float timerAzioneCPU;
    private Vector3 direzioneCPU;
    private Vector3 targetCPU;

    /// <summary>
    /// The safe zone nearest to the robot, or none when none is safe.
    /// </summary>
    public ControllerRobotArena.SafeZone TrovaSafeZonePiuVicina()
    {
        ControllerRobotArena.SafeZone piuVicina = null;
        float distanzaMinima = Mathf.Infinity;
        foreach (ControllerRobotArena.SafeZone zona in controller.listaSafeZone)
        {
            float distanza = Vector2.Distance(transform.position, zona.posizione.position);
            if (zona.sicura && distanza < distanzaMinima)
            {
                distanzaMinima = distanza;
                piuVicina = zona;
            }
        }
        return piuVicina;
    }

    /// <summary>
    /// A player's robot goes the way its player's finger is drawn from where it pressed, on that
    /// player's half of the screen. The CPU's looks again for the nearest safe zone each
    /// 1 - difficulty seconds and heads for a point within raggioStupidita of its centre, nearer
    /// the harder it plays. A pushed robot is not driven until tempoSpinta has passed.
    /// </summary>
    void Update()
    {
        timerDanno -= Time.deltaTime;
        timerCanTap -= Time.deltaTime;
        if (timerCanTap > 0f)
            return;
        if (controller.vinto)
        {
            Muovi(Vector2.zero);
            return;
        }
        if (CPU)
        {
            timerAzioneCPU -= Time.deltaTime;
            if (timerAzioneCPU <= 0f)
            {
                timerAzioneCPU = 1f - controller.difficoltaCalcolata;
                ControllerRobotArena.SafeZone zona = TrovaSafeZonePiuVicina();
                float errore = raggioStupidita * (1f - controller.difficoltaCalcolata);
                targetCPU = zona == null ? transform.position : zona.posizione.position + new Vector3(Random.Range(-errore, errore), Random.Range(-errore, errore));
            }
            direzioneCPU = targetCPU - transform.position;
            Muovi(direzioneCPU);
            return;
        }
        Vector2 direzioneDito = Vector2.zero;
        GestoreTocchi gestoreTocchi = FindObjectOfType<GestoreTocchi>();
        if (gestoreTocchi != null)
        {
            foreach (Finger finger in gestoreTocchi.fingers)
            {
                // fingerInfo holds where the finger pressed, whose half tells the player.
                if ((finger.fingerInfo.minimoSchermo.y < Screen.height / 2f) == (giocatore == Giocatore.ROSSO))
                {
                    direzioneDito = (Vector2)Camera.main.ScreenToWorldPoint(finger.screenPosition) - (Vector2)finger.fingerInfo.minimoWorld;
                    break;
                }
            }
        }
        Muovi(direzioneDito);
    }

    /// <summary>
    /// The robot moves at velocita (velocitaAlternativa for the CPU) times the length of
    /// direzione, up to velocitaMassima, its arrow and tracks turned that way.
    /// </summary>
    public void Muovi(Vector2 direzione)
    {
        myRigid.velocity = Vector2.ClampMagnitude(direzione * (CPU ? velocitaAlternativa : velocita), velocitaMassima);
        if (direzione.sqrMagnitude > 0.0001f)
        {
            Quaternion verso = Quaternion.Euler(0f, 0f, Vector2.SignedAngle(Vector2.up, direzione));
            this.direzione.rotation = verso;
            cingoli.rotation = verso;
        }
    }

    /// <summary>
    /// The cannone flag defaults to false, so callers pass true only for damage from cannon shells.
    /// Only during a round. After a hit the robot is spared blades and beams for
    /// tempoInvulnerabilita, not shells. A robot left without life ends the round.
    /// </summary>
    void PrendiDanno(int danno, bool cannone = false)
    {
        if (!controller.roundAttivo || vita <= 0 || (!cannone && timerDanno > 0f))
            return;
        vita = Mathf.Max(0, vita - danno);
        timerDanno = tempoInvulnerabilita;
        particelleScintille.Play();
        if (suoniRobot.Length > 0)
            controller.playSound(suoniRobot[Random.Range(0, suoniRobot.Length)], 1f, false, 1f);
        if (vita <= 0)
            controller.FinisciRound();
    }

    /// <summary>
    /// A cannon's shell hits once and is gone.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D collider)
    {
        ProiettileTorrettaCannone proiettile = collider.GetComponent<ProiettileTorrettaCannone>();
        if (proiettile == null)
        {
            OnTriggerStay2D(collider);
            return;
        }
        Destroy(proiettile.gameObject);
        PrendiDanno(1, true);
    }

    /// <summary>
    /// Two robots that meet push each other apart at potenzaSpinta, with sparks.
    /// </summary>
    public void OnCollisionEnter2D(Collision2D collisione)
    {
        Robot altro = collisione.gameObject.GetComponent<Robot>();
        if (altro == null)
            return;
        myRigid.velocity = ((Vector2)(transform.position - altro.transform.position)).normalized * potenzaSpinta;
        timerCanTap = tempoSpinta;
        particelleScintille.Play();
    }

    /// <summary>
    /// A laser's beam hurts while the robot is in it, and so does a blade once out (not while it
    /// comes out of its hub, which gives the robot standing there time to leave).
    /// </summary>
    public void OnTriggerStay2D(Collider2D collider)
    {
        LamaRotante lama = collider.GetComponentInParent<LamaRotante>();
        if ((lama != null && !lama.isAnimating) || collider.GetComponentInParent<TorrettaLaser>() != null)
            PrendiDanno(1);
    }
}
