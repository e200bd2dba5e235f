using System.Collections.Generic;
using UnityEngine;

public class Stercorario : MonoBehaviour
{
    [Header("Giocatore collegato")]
    public Giocatore giocatore;
    [Header("IMPOSTAZIONI")]
    public float velocitaMovimento;
    public float velocitaLerpRotazione;
    public float scartoDistanzaLetame;
    public float velocitaRidotta;
    public float sogliaFermo;
    public float velocitaMassimaPassi;
    public float volumePassiMassimo;
    /// <summary>
    /// Head rotation limit, in degrees.
    /// </summary>
    public float angoloRotazioneTestaMassimo; //in euler NON in quaternion
    public float velocitaRotazioneTesta;
    public Vector2 intervalloDurataFollia;
    public Vector2 intervalloFrequenzaFollia;
    [Header("CPU", order = 0)]
    public bool isToccandoSterco;
    [Header("RIFERIMENTI", order = 1)]
    public Animator animator;
    public Transform mesh;
    public Transform testa;
    public Transform container;
    public ControllerStercorari controller;
    public AudioSource suonoPassi;
    public JoystickMobile joystick;
    public Rigidbody2D myRigid;
    private float deltaTime;
    private bool isWalking;
    private Vector3 posizioneIniziale;
    private Quaternion rotazioneIniziale;
    private Vector3 posizioneDaRaggiungere;
    private Vector2 ultimaDirezioneJoystick;
    private float velocitaIniziale;
    private float timerFollia;
    private Vector3 direzioneCPU;
    /// <summary>
    /// Private, so only this class can change it.
    /// </summary>
    private bool isFolle;

    /// <summary>
    /// The waypoints of the CPU's path to red's finish line, found in the scene.
    /// </summary>
    private WaypontStercorari[] waypoints;

    /// <summary>
    /// The beetle keeps where it starts for Resetta, and its speed, which pushing the ball reduces.
    /// Against the CPU blue's beetle walks by itself, without its joystick, now and then gone mad.
    /// </summary>
    private void Start()
    {
        posizioneIniziale = transform.position;
        rotazioneIniziale = container.rotation;
        velocitaIniziale = velocitaMovimento;
        if (giocatore == Giocatore.BLU && Controller.Instance.CPU)
        {
            joystick.gameObject.SetActive(false);
            waypoints = FindObjectsOfType<WaypontStercorari>();
            StartCoroutine(FolliaCoroutine());
        }
    }

    public void Resetta()
    {
        myRigid.velocity = Vector2.zero;
        myRigid.position = posizioneIniziale;
        transform.position = posizioneIniziale;
        container.rotation = rotazioneIniziale;
        testa.localRotation = Quaternion.identity;
        ultimaDirezioneJoystick = Vector2.zero;
        isToccandoSterco = false;
        isFolle = false;
        isWalking = false;
        animator.SetBool("isWalking", false);
        suonoPassi.Stop();
    }

    /// <summary>
    /// Public, so other scripts can call it as well as Unity's per-frame call.
    /// While play is on the beetle walks where its joystick points, at velocitaRidotta while it
    /// pushes the ball; the CPU's at its difficulty's share of the speed, toward the ball's back
    /// and then pushing it toward the next waypoint (or straight at red's line), or anywhere while
    /// mad. The body turns to where it walks, the head looks at the ball, and the steps sound as
    /// loud as it goes fast.
    /// </summary>
    public void Update()
    {
        deltaTime = Time.deltaTime;
        bool isCPU = giocatore == Giocatore.BLU && controller.CPU;
        Vector2 direzione = Vector2.zero;
        Transform pallina = controller.letame.transform;
        if (controller.canTap)
        {
            if (!isCPU)
                direzione = joystick.direzione;
            else
            {
                if (!isFolle)
                {
                    Vector2 posizionePallina = pallina.position;
                    Vector2 posizione = myRigid.position;
                    float raggio = controller.letame.colliderCerchio.radius * pallina.lossyScale.x;
                    float distanza = raggio + scartoDistanzaLetame;

                    // Where to push: the nearest waypoint past the ball on the way to red's line, else the line straight ahead.
                    Vector2 avanti = ((Vector2)(controller.lineaTraguardoRossa.position - controller.lineaTraguardoBlu.position)).normalized;
                    Vector2 meta = posizionePallina + avanti * Mathf.Abs(Vector2.Dot((Vector2)controller.lineaTraguardoRossa.position - posizionePallina, avanti));
                    float migliore = float.MaxValue;
                    foreach (WaypontStercorari waypoint in waypoints)
                    {
                        float oltre = Vector2.Dot((Vector2)waypoint.posizione.position - posizionePallina, avanti);
                        if (oltre > raggio && oltre < migliore)
                        {
                            migliore = oltre;
                            meta = waypoint.posizione.position;
                        }
                    }
                    Vector2 verso = (meta - posizionePallina).normalized;
                    Vector2 lato = new Vector2(-verso.y, verso.x);
                    float dietro = Vector2.Dot(posizione - posizionePallina, verso);
                    float scostamento = Vector2.Dot(posizione - posizionePallina, lato);
                    if (scostamento < 0f)
                        lato = -lato;

                    // Behind the ball and in line with it: push; else walk to its back, round its side if the ball is in the way.
                    if (dietro < 0f && Mathf.Abs(scostamento) < raggio * 0.5f && (isToccandoSterco || -dietro < distanza * 1.5f))
                        direzioneCPU = (posizionePallina - posizione).normalized + verso * 0.5f;
                    else
                    {
                        posizioneDaRaggiungere = posizionePallina - verso * distanza;
                        if (dietro > -raggio && Mathf.Abs(scostamento) < distanza)
                            posizioneDaRaggiungere = posizionePallina + (lato - verso) * distanza;
                        direzioneCPU = (Vector2)posizioneDaRaggiungere - posizione;
                    }
                    direzioneCPU = direzioneCPU.normalized;
                }
                direzione = direzioneCPU;
            }
        }

        velocitaMovimento = (isToccandoSterco ? velocitaRidotta : velocitaIniziale) * (isCPU ? controller.difficoltaCalcolata : 1f);
        isToccandoSterco = false;
        myRigid.velocity = direzione * velocitaMovimento;

        if (direzione != Vector2.zero)
            ultimaDirezioneJoystick = direzione;
        if (ultimaDirezioneJoystick != Vector2.zero)
        {
            float angolo = Mathf.Atan2(ultimaDirezioneJoystick.y, ultimaDirezioneJoystick.x) * Mathf.Rad2Deg - 90f;
            container.rotation = Quaternion.Slerp(container.rotation, Quaternion.Euler(0f, 0f, angolo), velocitaLerpRotazione * deltaTime);
        }
        float angoloTesta = Mathf.Clamp(Vector2.SignedAngle(container.up, pallina.position - testa.position), -angoloRotazioneTestaMassimo, angoloRotazioneTestaMassimo);
        testa.localRotation = Quaternion.Slerp(testa.localRotation, Quaternion.Euler(0f, 0f, angoloTesta), velocitaRotazioneTesta * deltaTime);

        float velocita = myRigid.velocity.magnitude;
        isWalking = velocita > sogliaFermo;
        animator.SetBool("isWalking", isWalking);
        suonoPassi.volume = Mathf.Lerp(0f, volumePassiMassimo, velocita / velocitaMassimaPassi);
        if (isWalking && !suonoPassi.isPlaying)
            suonoPassi.Play();
        else if (!isWalking && suonoPassi.isPlaying)
            suonoPassi.Stop();
    }
    
    /// <summary>
    /// Unity calls this on every physics step for as long as another collider stays inside this
    /// trigger, not once per entry. The ball within reach: the beetle is pushing it.
    /// </summary>
    public void OnTriggerStay2D(Collider2D collider)
    {
        if (collider == controller.letame.colliderCerchio)
            isToccandoSterco = true;
    }


    //coroutines
    /// <summary>
    /// The CPU's beetle goes mad every so often (intervalloFrequenzaFollia, in seconds) and walks
    /// off in a random direction for a while (intervalloDurataFollia).
    /// </summary>
    private System.Collections.IEnumerator FolliaCoroutine()
    {
        while (true)
        {
            timerFollia = Random.Range(intervalloFrequenzaFollia.x, intervalloFrequenzaFollia.y);
            while (timerFollia > 0f)
            {
                timerFollia -= Time.deltaTime;
                yield return null;
            }
            float angolo = Random.Range(0f, 2f * Mathf.PI);
            direzioneCPU = new Vector3(Mathf.Cos(angolo), Mathf.Sin(angolo));
            isFolle = true;
            yield return new WaitForSeconds(Random.Range(intervalloDurataFollia.x, intervalloDurataFollia.y));
            isFolle = false;
        }
    }
}
