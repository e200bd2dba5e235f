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

    private void Start()
    {

    }

    public void Resetta()
    {

    }

    /// <summary>
    /// Public, so other scripts can call it as well as Unity's per-frame call.
    /// </summary>
    public void Update()
    {

    }
    
    /// <summary>
    /// Unity calls this on every physics step for as long as another collider stays inside this
    /// trigger, not once per entry.
    /// </summary>
    public void OnTriggerStay2D(Collider2D collider)
    {

    }


    //coroutines
    private System.Collections.IEnumerator FolliaCoroutine()
    {
        return null;
    }
}
