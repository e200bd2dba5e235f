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

    public ControllerRobotArena.SafeZone TrovaSafeZonePiuVicina()
    {
        return null;
    }

    void Update()
    {
    }

    public void Muovi(Vector2 direzione)
    {
    }

    /// <summary>
    /// The cannone flag defaults to false, so callers pass true only for damage from cannon shells.
    /// </summary>
    void PrendiDanno(int danno, bool cannone = false)
    {
    }

    public void OnTriggerEnter2D(Collider2D collider)
    {
    }

    public void OnCollisionEnter2D(Collision2D collisione)
    {
    }

    public void OnTriggerStay2D(Collider2D collider)
    {
    }
}
