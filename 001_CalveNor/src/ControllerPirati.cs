/*
 * Runs a two-ship cannonball match. On start it waits for the lives component to be ready, adds
 * the starting lives and runs the match countdown; only then does play begin. Each frame it copies
 * the pool's active ball count into palleInGioco and passes shield hits, marked by the "Colpita"
 * tag, to each ship. It also eases the camera FOV back to normal, fires balls from random muzzles
 * on a timer below a cap, and slowly raises that cap. When a ship takes damage, Colpito clears the
 * balls from the field and passes the damaged player to the lives component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using RDG;

public class ControllerPirati : ControllerLivello
{

    [Header("Impostazioni vite")]
    public int vitaIniziale;
    
    public float fovLontano;
    public float fovNormale;

    [Header("Riferimenti")]
    public Camera telecamera;
    public NavePirata naveRossa;
    public NavePirata naveBlu;

    public AudioClip suonoCannone;
    public AudioClip suonoColpito;
    public AudioClip[] suoniDanneggiamento;

    public PoolSystem poolPalleCannone;

    public ParticleSystem particella;

    public Transform[] bocchePalleCannone;

    public float ogniQuantiSecondiSpara;
    float timerSparo;

    public NavePirata scriptCPU;
    /// <summary>Both ships play by themselves; red's CPU flag is then set on its ship.</summary>
    public bool CPUvsCPU;

    private float timerAumentoPalleInGioco;
    public float sogliaAumentoPalleInGioco;

    [Space(5)]
    public int palleMassimeInGioco;
    public int palleMassimeInGiocoAlMassimo;

    [ReadOnly]
    public int palleInGioco;

    [ButtonInspector]
    [SerializeField]
    bool inspector_bottone_17;

    public override void Start()
    {
        base.Start();

        StartCoroutine(CoroutineStart());
    }

    public override void Inizializza()
    {
        base.Inizializza();

        // SetCPU changes the ship only if its CPU flag is already true; otherwise it does nothing.
        naveRossa.SetCPU();

        // Against the CPU its ship steers by itself, the harder the faster.
        scriptCPU.CPU = CPU;
        // For example, difficoltaCalcolata 0.3 gives difficoltaCPU 70, which NavePirata.SetCPU
        // turns into a lerp speed of 30% of that ship's maximum.
        scriptCPU.difficoltaCPU = (1 - difficoltaCalcolata) * 100;
        // Must come after the two assignments above, because SetCPU reads CPU and difficoltaCPU.
        scriptCPU.SetCPU();

        // Until CoroutineStart ends the countdown, this Update and each ball's FixedUpdate return
        // early.
        Partita.Instance.giocare = false;
    }

    IEnumerator CoroutineStart()
    {
        yield return new WaitUntil(() => Partita.Instance.vite.GetComponent<Vite>().Inizializzato == true);

        Partita.Instance.vite.AggiungiVite(vitaIniziale);

        yield return new WaitForSeconds(.4f);

        Partita.Instance.ContaPartita();

        yield return new WaitUntil(() => Partita.Instance.contaPartita == false);

        Partita.Instance.giocare = true;
    }

    void Update()
    {
        // Counted before anything else, so the CPU's ship never looks for a ball that is gone.
        palleInGioco = poolPalleCannone.attiviInGioco;

        if (Partita.Instance.Pausa || Partita.Instance.giocare == false) 
            return;

        if (naveRossa.CompareTag("Colpita"))
            naveRossa.Colpito();

        if (naveBlu.CompareTag("Colpita"))
            naveBlu.Colpito();

        // Colpito drops the FOV to fovLontano, and it then grows by 120 per second back toward
        // fovNormale; going from 40 to 60 takes about a sixth of a second, and the last step can
        // overshoot slightly.
        if (telecamera.fieldOfView < fovNormale)
            telecamera.fieldOfView = telecamera.fieldOfView + Time.deltaTime * 120;

        timerSparo += Time.deltaTime;

        if (timerSparo >= ogniQuantiSecondiSpara)
        {
            // The timer resets even when the cap blocks the shot, so the next try waits a full
            // period.
            timerSparo = 0;
            if (palleInGioco < palleMassimeInGioco)
                SputaPalla();
        }

        timerAumentoPalleInGioco += Time.deltaTime;
        if (timerAumentoPalleInGioco >= sogliaAumentoPalleInGioco)
        {
            timerAumentoPalleInGioco = 0;
            // The cap grows by one per period until it equals the maximum; for example, cap 2,
            // maximum 4 and a 10-second threshold reach 4 after 20 seconds.
            if (palleMassimeInGioco != palleMassimeInGiocoAlMassimo)
                palleMassimeInGioco = palleMassimeInGioco + 1;
        }
    }

    public void SputaPalla()
    {
        PallaCannone palla = poolPalleCannone.Get<PallaCannone, int>(0);

        int indice = Random.Range(0, bocchePalleCannone.Length);

        palla.transform.position = bocchePalleCannone[indice].transform.position;

        // Restores the ball's speed, bounce count, trail and colour before it is shown.
        palla.Resetta();

        // While the ball is on this layer, PallaCannone's trigger neither bounces it off a shield
        // nor damages a ship.
        palla.gameObject.layer = LayerMask.NameToLayer("GiocatoreCollider");
        palla.GetComponent<SpriteRenderer>().color = naveRossa.scafoNave.color;

        Manager.Audio.PlaySound(suonoCannone);
    }

    public void Colpito(Giocatore giocatore)
    {
        Manager.Audio.PlaySound(suonoColpito);

        telecamera.fieldOfView = fovLontano;

        // FindObjectsOfType returns only active balls, so balls already disabled are skipped.
        PallaCannone[] palle = FindObjectsOfType<PallaCannone>();

        for (int i = 0; i < palle.Length; i++)
        {
            // The one particle system is moved and restarted for each ball, taking that ball's
            // sprite.
            particella.transform.position = palle[i].transform.position;
            particella.Stop();
            particella.textureSheetAnimation.SetSprite(0, palle[i].GetComponent<SpriteRenderer>().sprite);
            particella.Play();

            palle[i].gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
            palle[i].GetComponent<TrailRenderer>().enabled = false;
            palle[i].GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 0);

            palle[i].gameObject.SetActive(false);
        }

        // Passes the player given by the ship's Danno, so lives are handled for that player.
        Partita.Instance.vite.Cuoricino(giocatore);
    }
}
