using UnityEngine;
using DG.Tweening;

/// <summary>
/// Shuriken body: spin-based visuals, touch handling and respawn state.
/// </summary>
public class Shuriken : MonoBehaviour
{
    public enum Stato { LanciatoDalBlu, LanciatoDalRosso }

    public ControllerShuriken controller;

    public AudioClip suonoClang;
    public AudioClip suonoPreso;

    public Rigidbody2D myRigid;
    public Transform sprite;

    public SpriteRenderer spriteNormale;
    public SpriteRenderer spriteFast;

    public SpriteRenderer ombraNormale;
    public SpriteRenderer ombraFast;

    public TrailRenderer trail;

    public SuonoVariaConVelocita scriptSuono;
    public Draggable scriptDraggable;
    public Touchable scriptTouchable;
    public Transform ombra;

    public bool isRaccolto;

    [Header("Variabili specifiche")]
    public float velocitaRotazione;
    public float elevazioneOmbra;

    [ReadOnly] public float velocita; // In unita di Unity/s
    [ReadOnly] public float lerpSprite;
    [ReadOnly] public float lerpSpriteOmbra;

    public float velocitaMinima;
    public float velocitaMassima;

    public float velocitaRotazioneMassima;

    public float effetto;

    [Tooltip("Velocita' del lancio, in unita di Unity/s")]
    public float velocitaLancio;

    /// <summary>Who threw it last: its blade cuts only the other player's canes.</summary>
    [ReadOnly] public Stato stato;

    /// <summary>The player whose half it was caught in, who throws it next.</summary>
    public Giocatore giocatore => oldSpawnGiocatore;

    // Variabili da ricordarsi per la rinascita
    bool wasRaccolto;
    Giocatore oldSpawnGiocatore;
    float oldY;

    #region START
    void Start()
    {
        oldSpawnGiocatore = Giocatore.Rosso;

        // Puts the shadow just in front of the camera near clip plane so it stays visible.
        ombra.position = new Vector3(ombra.position.x, ombra.position.y, controller.telecamera.nearClipPlane + 0.2f);
    }
    #endregion

    #region DISABILITA / ABILITA
    public void DisattivaInterazione()
    {
        scriptDraggable.enabled = false;
        scriptTouchable.enabled = false;
    }

    public void AttivaInterazione()
    {
        scriptDraggable.enabled = true;
        scriptTouchable.enabled = true;
    }
    #endregion

    #region UPDATE
    /// <summary>
    /// All visuals come from spin speed: lerpSprite is 0 at velocitaMinima or less and 1 at
    /// velocitaMassima or more.
    /// </summary>
    public void Update()
    {
        // Rotazione angolare
        this.transform.Rotate(this.velocitaRotazione * Time.deltaTime, 0f, 0f);

        this.lerpSprite = Mathf.InverseLerp(this.velocitaMinima, this.velocitaMassima, Mathf.Abs(this.velocitaRotazione));
        this.lerpSpriteOmbra = Mathf.InverseLerp(this.velocitaMinima, this.velocitaMassima, Mathf.Abs(this.velocitaRotazione));

        // Lerp della velocita'
        this.velocita = Mathf.Lerp(0, this.velocitaRotazione, velocitaMassima * lerpSprite);

        var alfaColor = Color.Lerp(Color.white, new Color(0, 0, 0, 0), lerpSpriteOmbra);
        // The shadow keeps a fixed 0.2 alpha whatever its colour lerp gives.
        alfaColor.a = 0.2f;
        ombra.GetComponent<SpriteRenderer>().color = alfaColor;

        // Lerp dell'altezza ombra
        ombra.transform.position = new Vector3(this.ombraNormale.transform.position.x, this.transform.position.y + Mathf.Lerp(-this.elevazioneOmbra, this.elevazioneOmbra, lerpSpriteOmbra) * this.effetto, ombra.transform.position.z);

        // Lerp del Color del trail
        var alfaColore = Color.Lerp(Color.white, new Color(0, 0, 0, 0), lerpSprite);
        alfaColor.a = 0.7f;

        // The trail runs from the shadow colour at its head to a speed-faded colour at its tail.
        this.trail.colorGradient = new Gradient() { colorKeys = new GradientColorKey[] { new GradientColorKey(alfaColor, 0), new GradientColorKey(alfaColore, 1) } };
        // Trail width grows linearly to 10 at full speed, e.g. lerpSprite 0.5 gives 5.
        this.trail.widthMultiplier = Mathf.Lerp(0.0f, 10f, this.lerpSprite);

        // Lerp dell'altezza dello sprite
        this.sprite.position = new Vector3(this.sprite.position.x, this.transform.position.y + Mathf.Lerp(-10, 10, lerpSprite), this.sprite.position.z);

        if (this.transform.localScale.x == 0)
            this.sprite.localScale = new Vector3(1f, 1f, 1f);

        // Mostro o nascondo lo sprite in base a se e' lento o veloce
        this.spriteNormale.gameObject.SetActive(!(this.velocita > this.velocitaMinima));
        // Exactly one of the normal or fast sprites is active, on the same threshold as the
        // shadows below.
        this.spriteFast.gameObject.SetActive((this.velocita > this.velocitaMinima));

        // Mostro o nascondo l'ombra in base a se e' lento o veloce
        this.ombraNormale.gameObject.SetActive(!(this.velocita > this.velocitaMinima));
        this.ombraFast.gameObject.SetActive((this.velocita > this.velocitaMinima));
    }
    #endregion

    #region LATEUPDATE
    void LateUpdate()
    {
        // Reacts only on the frame isRaccolto goes from true to false, recording Y if the body is
        // dynamic.
        if (!this.isRaccolto && this.wasRaccolto == true)
        {
            Rigidbody2D myRigid = this.GetComponent<Rigidbody2D>();

            if (myRigid.bodyType == RigidbodyType2D.Dynamic)
            {
                oldY = myRigid.position.y;
            }
        }

        // Must run after the check above so the next frame compares against this frame's value.
        this.wasRaccolto = this.isRaccolto;
    }
    #endregion

    #region FIXEDUPDATE
    void FixedUpdate()
    {
        // Se e' stato raccolto
        if (this.isRaccolto == true)
            return;
    }
    #endregion

    #region PRESA E LANCIO
    // Chiamata tramite tocco
    public void OnPress(Tocco tocco)
    {
        this.Prendi();
    }

    // Chiamata tramite tocco
    public void OnRelease(Tocco tocco)
    {
        // Thrown towards the point of the screen where the finger lifts.
        LanciaCPU(controller.telecamera.ScreenToWorldPoint(tocco.posizione));
    }

    public void PrendiCPU()
    {
        this.Prendi();
        this.LanciaCPU(new Vector2(0, 0));
    }

    /// <summary>
    /// Caught: it stops, in the hand of the player whose half of the screen it is in, who throws it
    /// next; the CPU, when it plays blue, gets ready to throw.
    /// </summary>
    public void Prendi()
    {
        if (this.isRaccolto)
            return;

        this.isRaccolto = true;
        this.oldSpawnGiocatore = controller.telecamera.WorldToScreenPoint(this.transform.position).y < Screen.height / 2f ? Giocatore.Rosso : Giocatore.Blu;
        myRigid.velocity = Vector2.zero;
        this.velocitaRotazione = 0;
        AudioManager.Instance.Play(suonoPreso);

        if (controller.CPU && this.oldSpawnGiocatore == Giocatore.Blu)
            controller.scriptCPU.Lancia();
    }

    /// <summary>
    /// Throws the shuriken from the hand towards the point given, spinning, while the game takes
    /// input; a shuriken in flight, or a point where it already is, is not thrown.
    /// </summary>
    public void LanciaCPU(Vector2 direzione)
    {
        if (Parametri.instance.MirinoCliccatoPrimoLancio == true)
        {
            controller.shuriken.controller.VisualizzaCoppiaMirini(false, false);
        }

        Vector2 verso = direzione - myRigid.position;
        if (!this.isRaccolto || !controller.canTap || verso == Vector2.zero)
            return;

        this.isRaccolto = false;
        this.stato = this.oldSpawnGiocatore == Giocatore.Rosso ? Stato.LanciatoDalRosso : Stato.LanciatoDalBlu;
        myRigid.velocity = verso.normalized * this.velocitaLancio;
        this.velocitaRotazione = this.velocitaRotazioneMassima;
    }

    #endregion

    #region COLLISIONI
    public void OnCollisionEnter2D(Collision2D collisione)
    {
        // Residuo di legacy
        if (collisione.collider.transform.name == "CollisoreShurikenBUGGED")
        {
            if (this.controller == null)
                Debug.LogError("Attenzione il controller in Shuriken e' null");
        }
    }
    #endregion

    #region COLLIMATORI
    /// <summary>
    /// The canes are the blade's; any other trigger is an end of the field, where the shuriken is
    /// caught. The walls, being solid, only bounce it.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.isTrigger && collider.tag != "Canna")
            this.Prendi();
    }
    #endregion

    #region RINASCITA
    private void Rinasci()
    {
        isRaccolto = false;

        // Physics is re-enabled before the force is added, or a non-simulated body would ignore
        // it.
        myRigid.simulated = true;
        myRigid.bodyType = RigidbodyType2D.Dynamic;

        scriptSuono.enabled = true;

        // Mandalo su al cielo
        myRigid.AddForce(new Vector2(0f, 1000000));

        this.AttivaInterazione();
    }
    #endregion
}
