using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Wind-up mouse: steers away from paws that are about to strike, freezes while held and is
/// destroyed when a damaging paw collider touches it.
/// </summary>
public class Topolino : MonoBehaviour
{
    [Header("Impostazioni")]
    public GiocatoreTopolini giocatore;
    public float velocitaGirata = 1f;
    public float velocitaMovimento = 5f;
    public float volumeSuonoCorsa = 1f;
    public float velocitaLerpAudio = 1f;
    public float raggioCollisione = .1f;
    public float sogliaAngoloDotProduct = .5f;
    public LayerMask layerPericolo;
    /// <summary>
    /// Range (x, y) for frequenzaCPU; x is used with 10 or more filled paw slots, y with none.
    /// </summary>
    public Vector2 intervalloFrequenzaCPU;
    [ReadOnly]
    public float frequenzaCPU;
    [Header("Riferimenti")]
    public ControllerTopolini controller;
    public AudioClip suonoFormaggio;
    public AudioSource suonoWindUp;
    public Rigidbody2D myRigid;
    public Transform myTrans;
    public ParticleSystem gocceSudore;
    public Animator animator;
    public AudioClip suonoPreso;
    public ParticleSystem stelline;
    [ReadOnly]
    public bool isFermo;
    [ReadOnly]
    public float direzioneGirata;
    bool wasFermo;
    Collider2D colliderTrovato;
    Collider2D colliderTrovatoGoing;
    bool isStunnato;

    float timerCPU;
    Vector3 posizioneIniziale;

    /// <summary>The side that plays this mouse: its paws wait while the side's mouse is out.</summary>
    public GiocatoreTopolini controllerController => giocatore;

    /// <summary>Blue's mouse against the CPU, which runs it by itself.</summary>
    bool isCPU => controller.CPU && giocatore.giocatore == Giocatore.BLU;

    private void Start()
    {
        // The mouse waits wound up where it stands until its player lets it go; the button on the
        // player's half of the screen holds it from now on.
        posizioneIniziale = myTrans.position;
        Blocca();
        giocatore.tastoTopolini.pressedDelegate = OnPress;
        giocatore.tastoTopolini.releasedDelegate = OnRelease;
        StartCoroutine(CorsaCoroutine());
        StartCoroutine(CPUCoroutine());
    }

    /// <summary>
    /// Each frame: in the open cheese area the mouse takes the cheese and its player scores; past
    /// the top of the screen it comes round again from where it started.
    /// </summary>
    IEnumerator CorsaCoroutine()
    {
        while (true)
        {
            yield return null;
            if (controller.IsFormaggioAttivo() && controller.areaFormaggio.IsPositionInside(myTrans.position))
            {
                GameController.instance.audioHandler.sourceGioco.PlayOneShot(suonoFormaggio);
                controller.Punto(giocatore.giocatore);
            }
            else if (Camera.main.WorldToViewportPoint(myTrans.position).y > 1f)
            {
                myTrans.position = posizioneIniziale;
                myTrans.up = Vector2.up;
            }
        }
    }

    /// <summary>
    /// Against the CPU, blue's mouse looks every frequenzaCPU seconds whether a paw that came in is
    /// over its way: then it stops until the paw has struck, unless the paw is already close ahead
    /// (within the 2 that Update hurries by), where it runs on past it; else it runs. The harder the
    /// game, the likelier it looks.
    /// </summary>
    IEnumerator CPUCoroutine()
    {
        yield return null;
        if (!isCPU)
            yield break;
        CalcolaFrequenzaCPU();
        while (true)
        {
            yield return new WaitForSeconds(frequenzaCPU);
            bool zampaVicina = Physics2D.Raycast(this.myTrans.position, Vector2.up, 2f, this.layerPericolo).collider != null;
            if (UnityEngine.Random.value < controller.difficoltaCalcolata && IsSottoZampa() && !zampaVicina)
                Blocca();
            else
                Sblocca();
        }
    }

    /// <summary>A paw comes in: the mouse sweats.</summary>
    public void Entra()
    {
        this.gocceSudore.Play();
    }

    /// <summary>The mouse is found out: it ducks, and dazed it cannot be caught for a while.</summary>
    public void Smaschera()
    {
        Stunna();
    }

    /// <summary>The mouse dies as under a paw, and its player's next comes back.</summary>
    public void Morte()
    {
        PrendiDanno();
    }

    private void Ferma()
    {
        myRigid.velocity = new Vector2();
    }

    /// <summary>
    /// Lerps only along x, keeping the current y, and reports arrival when within raggioCollisione;
    /// the per-frame fraction velocitaMovimento * deltaTime overshoots when it exceeds 1.
    /// </summary>
    private bool RaggiungiPosizione(Vector3 posizione)
    {
        var posTopolino = this.myTrans.position;
        this.myTrans.position = Vector3.Lerp(
            this.myTrans.position,
            posizione,
            this.velocitaMovimento * Time.deltaTime
        );
        this.myTrans.position = new Vector3(
            myTrans.position.x,
            posTopolino.y,
            this.myTrans.position.z
        );

        bool raggiugnoPosizione = Vector3.Distance(this.myTrans.position, posizione) < this.raggioCollisione;
        return raggiugnoPosizione;
    }

    /// <summary>
    /// A mouse outside the 0..1 viewport range on either axis is never treated as threatened.
    /// </summary>
    private bool IsSottoZampa()
    {
        // ritorniamo false se il topolino è fuori schermo
        Vector3 posizioneViewport = Camera.main.WorldToViewportPoint(this.myTrans.position);
        if (posizioneViewport.x < 0f || posizioneViewport.x > 1f)
        {
            return false;
        }
        if (posizioneViewport.y < 0f || posizioneViewport.y > 1f)
        {
            return false;
        }

        // controlliamo le proiezioni delle posizioni del topolino e delle zampe su questa direzione
        Vector2 posizioneTopolino = this.myTrans.position;
        foreach (CasellaZampa zampa in this.controller.caselleZampePieni.Values)
        {
            // A paw counts when the mouse-to-target direction lies within the dot threshold of the
            // paw's own direction; with the default 0.5 that is about 60 degrees either side.
            Vector2 difIntenzione = (Vector2)zampa.intenzione.posizioneZampaIntenzione.position - posizioneTopolino;
            float dotPosizione = Vector2.Dot(
                zampa.direzioneZampa,
                difIntenzione.normalized
            );
            bool isDestra = dotPosizione > sogliaAngoloDotProduct;
            if (isDestra)
            {
                // Sign of the signed angle gives the turn side, -1 or 1, and stays 0 only when the
                // vectors are exactly aligned.
                this.direzioneGirata = Mathf.Sign(
                    Vector2.SignedAngle(
                        zampa.direzioneZampa,
                        difIntenzione.normalized
                    )
                );
                // Keeps the turn active for 3 seconds before Update resets it.
                this.timerCPU = 3;
                Debug.DrawLine(zampa.intenzione.posizioneZampaIntenzione.position, posizioneTopolino, Color.red);

                CalcolaFrequenzaCPU();
                return true;
            }

            // facciamo un fromToRotation per vedere dove sta andando la zampa
            Quaternion rot = Quaternion.FromToRotation(
                Vector3.up,
                zampa.giocatore.maniche[zampa.manicaId].zampaGatto.transform.up
            );
            // The fixed length of 9 only scales the dot product below, so with a threshold of 0.5
            // the first check passes easily and almost any forward-facing paw matches.
            Vector3 differenzaGoing = rot * new Vector3(0, 9, 0);
            Debug.DrawLine(
                zampa.posizioneZampa.position,
                zampa.posizioneZampa.position + differenzaGoing,
                Color.green
            );

            float dotTopolinoDirezioneZampa = Vector2.Dot(
                differenzaGoing,
                (posizioneTopolino - (Vector2)zampa.posizioneZampa.position).normalized
            );
            bool isDestraGoing = dotTopolinoDirezioneZampa > sogliaAngoloDotProduct;
            if (isDestraGoing)
            {
                this.direzioneGirata = Mathf.Sign(
                    Vector2.SignedAngle(
                        zampa.direzioneZampa,
                        differenzaGoing
                    )
                );
                this.timerCPU = 3;
                CalcolaFrequenzaCPU();
                return true;
            }
        }
        return false;
    }

    private void CalcolaFrequenzaCPU()
    {
        // Fewer filled slots give a value nearer intervalloFrequenzaCPU.y; for example 5 slots
        // give 0.5, the midpoint of the range.
        float normFrequenzaCPU = Mathf.InverseLerp(10, 0, this.controller.caselleZampePieni.Count);
        this.frequenzaCPU = Mathf.Lerp(
            intervalloFrequenzaCPU.x,
            intervalloFrequenzaCPU.y,
            normFrequenzaCPU
        );
    }

    private bool IsGoingSottoZampa()
    {
        // Iterates over a copy so the controller's dictionary may change without invalidating this
        // loop.
        var caselleZampaClone = new CasellaZampa[this.controller.caselleZampe.Count];
        this.controller.caselleZampe.Values.CopyTo(caselleZampaClone, 0);

        // controlliamo le proiezioni delle posizioni del topolino e delle zampe su questa direzione
        Vector2 posizioneTopolino = this.myTrans.position;
        foreach (CasellaZampa zampa in caselleZampaClone)
        {
            // facciamo un fromToRotation per vedere dove sta andando la zampa
            Quaternion rot = Quaternion.FromToRotation(
                Vector3.up,
                zampa.giocatore.maniche[zampa.manicaId].zampaGatto.transform.up
            );
            Vector3 differenzaGoing = rot * new Vector3(0, 9, 0);
            Debug.DrawLine(
                zampa.posizioneZampa.position,
                zampa.posizioneZampa.position + differenzaGoing,
                Color.green
            );

            float dotTopolinoDirezioneZampa = Vector2.Dot(
                differenzaGoing,
                (posizioneTopolino - (Vector2)zampa.posizioneZampa.position).normalized
            );
            bool isDestraGoing = dotTopolinoDirezioneZampa > sogliaAngoloDotProduct;
            if (isDestraGoing)
            {
                this.direzioneGirata = Mathf.Sign(
                    Vector2.SignedAngle(
                        zampa.direzioneZampa,
                        differenzaGoing
                    )
                );
                return true;
            }
        }
        return false;
    }

    public void Update()
    {
        // Edge detection against last frame's state runs entry and exit effects once per
        // transition.
        if (this.isFermo && !this.wasFermo)
        {
            this.Ferma();
            // Straightens the mouse while it is frozen.
            this.myTrans.up = Vector2.up;
            this.gocceSudore.gameObject.SetActive(true);
            this.suonoWindUp.Play();
            this.animator.SetBool("isWindUpStarted", true);
        }

        if (this.wasFermo && !this.isFermo)
        {
            this.gocceSudore.gameObject.SetActive(false);
            this.suonoWindUp.Stop();
            this.animator.SetBool("isWindUpStarted", false);
        }

        this.wasFermo = this.isFermo;

        this.colliderTrovato = null;
        this.colliderTrovatoGoing = null;

        if (this.isFermo)
        {
            return;
        }

        // When the timer runs out the turn direction drops to 0 and the mouse goes straight.
        this.timerCPU -= Time.deltaTime;
        if (this.timerCPU < 0)
        {
            this.direzioneGirata = 0f;
        }

        myTrans.Rotate(new Vector3(0, 0, this.velocitaGirata * direzioneGirata * Time.deltaTime));

        var velocitaCalcolata = velocitaMovimento;
        var raycastHit = Physics2D.Raycast(
            this.myTrans.position,
            this.myTrans.up,
            2f,
            this.layerPericolo
        );
        if (raycastHit.collider != null)
        {
            var controllerZampa = raycastHit.collider.GetComponent<ControllerZampa>();
            // Assumes every collider on layerPericolo carries ControllerZampa, otherwise
            // controllerZampa is null here.
            var isZampaMia = this.controller.pathTest == controllerZampa.path;
            if (!isZampaMia)
            {
                Debug.DrawLine(this.myTrans.position,
                    this.myTrans.position + this.myTrans.up * 2,
                    Color.red
                );
                // A paw ahead on a path other than this controller's doubles the speed for this
                // frame.
                velocitaCalcolata *= 2;
            }
        }
        
        // Velocity is reset every frame, so the mouse always moves along its facing direction.
        myRigid.velocity = this.myTrans.up * velocitaCalcolata;
    }

    public void OnPress(Tocco tocco)
    {
        // A finger does not hold the CPU's mouse.
        if (!isCPU)
            Blocca();
    }

    public void OnRelease(Tocco tocco)
    {
        if (!isCPU)
            Sblocca();
    }

    public void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.CompareTag("ZampaPericolo"))
        {
            Debug.Log("zampa pericolo");
            this.PrendiDanno();
        }
    }

    void Stunna()
    {
        isStunnato = true;
        StartCoroutine(StunnaCoroutine());
    }

    IEnumerator StunnaCoroutine()
    {
        animator.SetBool("isDuck", true);
        yield return new WaitForSeconds(.1f);

        this.animator.SetBool("isWindUpStarted", false);
        yield return new WaitForSeconds(.5f);

        GameController.instance.audioHandler.sourceGioco.PlayOneShot(this.suonoPreso);
        this.stelline.Play();

        yield return new WaitForSeconds(2f);
        isStunnato = false;
    }

    public void PrendiDanno()
    {
        // While stunned, hits are ignored.
        if (isStunnato) return;

        GameController.instance.gameplay1.ggscore.HandlePressKey(this.giocatore.tastoTopolini);
        // Notifies the controller before destroying so it can drop this mouse while the object
        // still exists.
        this.controller.Muori(this);
        GameObject.Destroy(this.gameObject);
        this.giocatore.Spezza();
    }


    public void Blocca()
    {
        this.isFermo = true;
    }

    public void Sblocca()
    {
        this.isFermo = false;
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.cyan;
        Gizmos.DrawWireSphere(this.myTrans.position, this.raggioCollisione);
    }
}
