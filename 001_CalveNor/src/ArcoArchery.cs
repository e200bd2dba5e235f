/*
 * Runs a bow and its quiver. It fills the quiver from a pool, nocks one arrow at a time, moves the
 * string's centre anchor and the nocked arrow with the tilt (inclinazione) and the draw
 * (caricamento), and fires. Each frame Update reads the controller input for this player and
 * passes it to OnPress, OnKeep or OnRelease, then eases both values. OnRelease or the
 * computer-controlled path calls LanciaFreccia, which uses up the top quiver arrow; SpawnaFreccia
 * then nocks the next one after the cooldown. Start must run before Update, because it records the
 * resting x positions that Update uses as its base.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using SoundManager = AudioManager;
using Touch = UnityEngine.Touch;

[ExecuteInEditMode]
public partial class ArcoArchery : MonoBehaviour
{
    [Header("Impostazioni Arco"), OnValueChanged("Start")]
    public GiocatoreArchery giocatore;
    public float velocitaThrow;
    public float velocitaLerpRotazione;
    public float sensibilitaInclinazione;
    public float velocitaRitornoInclinazione;
    public float lerpRotazione;

    public Transform arco;
    public Transform centro;
    public Transform posizioneToccoIniziale;
    public float sensibilitaCaricamento;
    public float tensioneMassimaCorda;
    /// <summary>
    /// Seconds SpawnaFrecciaCoroutine waits before it nocks the next arrow.
    /// </summary>
    public float secondiCooldown;
    /// <summary>
    /// Number of arrows the quiver is filled to: RiempiFaretraCoroutine creates arrows from the
    /// pool's current size up to this count.
    /// </summary>
    public int munizioni;
    public float tempoCooldownCPU;

    [Header("Componenti")]
    public ControllerArchery controller;
    public LineRenderer corda;
    public GameObject frecciaFaretraPrefab;

    public Transform ancoraCordaSinistra;
    public Transform ancoraCordaDestra;
    public Transform ancoraCordaCentrale;
    public SpriteRenderer spriteSinistro;
    public SpriteRenderer spriteDestro;
    public Transform inclinazioneMinima;
    public Transform inclinazioneMassima;

    public PoolSystem poolFrecce;
    public PoolSystem poolFrecceFaretra;
    public Transform containerFrecceFaretra;

    public SpriteRenderer faretra;
    public Touchable triggerTouchable;

    [Header("Posizioni Frecce")]
    public Transform posizionePrimaFreccia;
    public Transform posizioneUltimaFreccia;

    [Header("Suoni")]
    public AudioClip[] suonoFrecciaLanciata;
    public AudioClip suonoCordaVuota;

    [Range(-75, 75), Header("DEBUG")]
    public float inclinazione;
    [Range(0f, 1f)]
    public float caricamento;
    public FrecciaArchery frecciaIncoccata;

    [SerializeField, ButtonInspector]
    bool inspector_bottone_55 = false;
    [SerializeField, ButtonInspector]
    bool inspector_bottone_51 = false;
    [SerializeField, ButtonInspector]
    bool inspector_bottone251 = false;
    bool CPU = false;

    /// <summary>
    /// Resting world x of the string's centre anchor, taken in Start.
    /// </summary>
    float coordinataInizialeCordaCentrale;
    /// <summary>
    /// Resting world x of the nocked arrow's tip, taken in Start.
    /// </summary>
    float coordinataInizialeFreccia;
    bool isCaricato;
    bool isDitoDown;
    /// <summary>
    /// True for the whole of SpawnaFrecciaCoroutine, and OnKeep picks its branch by it.
    /// </summary>
    bool isSpawnandoFreccia;
    /// <summary>
    /// The string's return after an empty release; in CPU mode Update skips the frame while it
    /// plays.
    /// </summary>
    DG.Tweening.Tween tweenRitornoCorda;
    float timerCooldownCPU;
    /// <summary>
    /// Keeps a second RiempiFaretra call from starting another fill while one is running.
    /// </summary>
    bool isRiempendoFaretra = false;
    [SerializeField]
    List<GameObject> listaFrecceFaretra = null;
    float incertezza;

    //Start

    void Start()
    {
        // Needs ancoraCordaCentrale and a nocked arrow assigned before Start, or these reads
        // throw.
        coordinataInizialeCordaCentrale = ancoraCordaCentrale.position.x;
        coordinataInizialeFreccia = frecciaIncoccata.punta.position.x;
    }
    public void ImpostaCPU()
    {
        // Switches to the computer-controlled paths: OnPress and OnRelease then do nothing, OnKeep
        // holds full draw and aims, and Update fires on the controller's touch test.
        CPU = true;
    }

    public void PoolInizializzato()
    {
        // Called once the pool is ready, so that the quiver can be filled from it.
        RiempiFaretra();
    }

    public void SvuotaFaretra()
    {
        // Children are disabled before the pool is shrunk to zero, and listaFrecceFaretra is
        // cleared so it keeps no references to those arrows.
        foreach (Transform child in poolFrecceFaretra.transform)
            child.gameObject.SetActive(false);
        poolFrecceFaretra.ResizePool(0);
        listaFrecceFaretra.Clear();
    }

    public void RiempiFaretra(Action callback = null)
    {
        // A call made while a fill is running is dropped, and its callback never runs.
        if (!isRiempendoFaretra)
        {
            isRiempendoFaretra = true;
            StartCoroutine(RiempiFaretraCoroutine(callback));
        }
    }

    IEnumerator RiempiFaretraCoroutine(Action callback = null)
    {
        {
            // Starts at the pool's current size, so a partly filled pool only gets the difference:
            // with size 2 and munizioni 5 the loop runs for i = 2, 3 and 4, which makes three
            // arrows.
            for (int i = poolFrecceFaretra.poolSize; i < munizioni; i++)
            {
                GameObject fr = CreaFrecciaFaretra(containerFrecceFaretra.position, containerFrecceFaretra.rotation);
                fr.SetActive(true);
                // Creates one arrow per frame, spreading the work across frames.
                yield return null;
            }
            // The callback runs after every arrow is made and before the flag is cleared, so a
            // RiempiFaretra call made from it is dropped.
            callback?.Invoke();
        }
        isRiempendoFaretra = false;
    }

    private GameObject CreaFrecciaFaretra(Vector3 posizione, Quaternion rotazione)
    {
        // Places the arrow at the container's position and rotation, parents it there, and appends
        // it, so the newest arrow becomes the top one.
        GameObject frecciaFaretraGO = poolFrecceFaretra.InstantiateDisabled(frecciaFaretraPrefab, containerFrecceFaretra.position, containerFrecceFaretra.rotation);
        frecciaFaretraGO.transform.parent = containerFrecceFaretra;
        listaFrecceFaretra.Add(frecciaFaretraGO);
        return frecciaFaretraGO;
    }

    void Update()
    {
        // && binds tighter than ||, so this is (game phase) or (tutorial listening to the bow).
        // The visuals below run in either case, but input is read only in the game phase.
        if (GameManager.instance != null && GameManager.instance.faseGioco == FaseGioco.isGame || Tutorial.instance != null && Tutorial.instance.StepsAscoltaArco())
        {
            // Ends the whole Update, including input, while the string return plays in CPU mode.
            if (CPU && tweenRitornoCorda != null && tweenRitornoCorda.IsPlaying())
                return;

            if (isCaricato)
            {
                if (CPU && controller.Tocco.DistanzaDalPiuVicino())
                {
                    // Clears the loaded state and runs FrecciaConclusa before the shot.
                    isCaricato = false;

                    FrecciaConclusa();

                    LanciaFreccia();
                }
                else
                {
                    // Arrow x is the resting tip x plus the draw plus the anchor's local x: a base
                    // of 2, a draw of 0.5 and an anchor at -0.3 give 2.2.
                    frecciaIncoccata.transform.position = new Vector3(coordinataInizialeFreccia + caricamento + ancoraCordaCentrale.localPosition.x, frecciaIncoccata.punta.position.y, frecciaIncoccata.punta.position.z);
                    // A tip past local x 0 snaps back to its resting x.
                    if (frecciaIncoccata.punta.localPosition.x > 0)
                        frecciaIncoccata.transform.position = new Vector3(coordinataInizialeFreccia, frecciaIncoccata.punta.position.y, frecciaIncoccata.punta.position.z);
                }
            }
            else
            {
                // Tilt times sensitivity shifts the anchor: a base of 0, a tilt of -20 and a
                // sensitivity of 0.01 give -0.2. A positive local x is then pinned to 0, so the
                // string never bends forward.
                ancoraCordaCentrale.position = new Vector3(coordinataInizialeCordaCentrale + inclinazione * sensibilitaInclinazione, ancoraCordaCentrale.position.y, ancoraCordaCentrale.position.z);
                if (ancoraCordaCentrale.localPosition.x > 0)
                    ancoraCordaCentrale.localPosition = new Vector3(0, ancoraCordaCentrale.localPosition.y, ancoraCordaCentrale.localPosition.z);

                // With nothing loaded, the draw drains back toward 0 at a rate scaled by frame
                // time.
                caricamento = Mathf.Lerp(caricamento, 0, velocitaRitornoInclinazione * Time.deltaTime);
            }

            // Keeps the string-end sprites on their anchors.
            if (spriteSinistro)
                spriteSinistro.transform.position = ancoraCordaSinistra.position;
            if (spriteDestro)
                spriteDestro.transform.position = ancoraCordaDestra.position;
        }
        if (GameManager.instance != null && GameManager.instance.faseGioco == FaseGioco.isGame)
        {
            ControllerArchery.Input input = controller.InputGiocatore(giocatore.giocatore);

            switch (input.state)
            {
                case ControllerStateArchery.PRESS:
                    OnPress(controller.Tocco);
                    break;

                case ControllerStateArchery.KEEP:
                    OnKeep(controller.Tocco);
                    break;

                case ControllerStateArchery.RELEASE:
                    OnRelease(controller.Tocco);
                    break;

                default:
                    break;
            }

            // Input under 0.01 counts as none. Input is followed with sensibilitaInclinazione as
            // the lerp factor without frame time, while the return to 0 is scaled by frame time.
            if (Mathf.Abs(input.x) > 0.01f)
                inclinazione = Mathf.Lerp(inclinazione, input.x, sensibilitaInclinazione);
            else
                inclinazione = Mathf.Lerp(inclinazione, 0, velocitaRitornoInclinazione * Time.deltaTime);

            if (input.y != 0)
                caricamento = Tile.Ease(input.y, new Vector2(Tile.minTileSize, Tile.maxTileSize));
            else
                caricamento = Mathf.Lerp(caricamento, 0, velocitaRitornoInclinazione * Time.deltaTime);
            // Keeps the draw in 0..1 whichever branch set it.
            caricamento = Mathf.Clamp(caricamento, 0f, 1f);
        }
    }

    public void FrecciaConclusa()
    {
        // Only plain arrows are sent back to poolFrecce and unnocked; a special arrow stays
        // nocked.
        if (frecciaIncoccata.frecciaSpecialeArchery == FrecciaSpecialeArchery.NESSUNA)
        {
            frecciaIncoccata.OnDeactivate();
            (poolFrecce as PoolArrowsArchery).RiordinaFreccia(frecciaIncoccata);
            frecciaIncoccata = null;
        }
    }

    Quaternion RotazioneGiocatore(Giocatore giocatore)
    {
        // Moves the container's local yaw into a z roll. A yaw above 270 is turned by 180: yaw 300
        // gives a roll of 120.
        Quaternion rot = A.instance.parentCameraContainer.localRotation;
        Vector3 euler = rot.eulerAngles;
        euler.z = 0;

        euler.z = euler.y;
        euler.x = 0;
        euler.y = 0;
        if (A.instance.parentCameraContainer.localRotation.eulerAngles.y > 270f)
        {
            if (euler.z == 0)
                euler.z = 180;
            else
                euler.z = euler.z - 180;
        }
        rot.eulerAngles = euler;
        return rot;
    }

    void LateUpdate()
    {
        // Runs after Update, so the nocked arrow matches the bow's rotation for this frame.
        if (frecciaIncoccata)
            frecciaIncoccata.transform.rotation = transform.rotation;
    }

    public void OnPress(Tocco tocco)
    {
        // Only a player touch, made while the current arrow in Frecce is not ready, marks the
        // finger down and shows the touch effect.
        if(!CPU)
            if(Frecce.instance != null)
                if (Frecce.instance.frecciaCorrente.isFrecciaPronta == false)
                {
                    isDitoDown = true;
                    VFXManager.SpawnVFX("VFX_Tocco", controller.affondoTocco.position, controller.affondoTocco.rotation);
                }
    }
    public void OnKeep(Tocco tocco)
    {
        if (CPU == false)
        {
            if (Frecce.instance.frecciaCorrente.isFrecciaPronta == false)
            {
                isDitoDown = true;
                if (isSpawnandoFreccia == false)
                {
                    float distanza = 0;
                    Vector2 dir = new Vector2();
                    float angolo = 0;
                    // World point at the screen centre, 10 units from the camera.
                    Vector3 traguardo = CameraGame.instance.ConvertScreenToWorld(new Vector3(
                            Screen.width / 2, Screen.height / 2, 10f));

                    // When the bow's z angle is within the player's range, distance is measured
                    // from the screen centre; otherwise it is 1 only when TiroConsentito rejects
                    // the point.
                    if (DifferenzaMinimaMassima(transform.eulerAngles.z, giocatore.angoloMinimo, giocatore.angoloMassimo))
                    {
                        distanza = Vector2.Distance(traguardo, controller.centroSchermo.position);
                        dir = controller.centroSchermo.position - transform.position;
                        angolo = Vector2.SignedAngle(Vector2.up, dir);
                    }
                    else
                    {
                        if (!TiroConsentito(traguardo))
                            distanza = 1;
                    }

                    if (distanza <= controller.maxDistanzaDaCentro || giocatore.passiMinimo != 1 || giocatore.passiMassimo != 2.5f)
                    {
                        // Each call takes 0.1 off the draw, clamped to 0..rangeLunghezza.y: 0.35
                        // becomes 0.25, then 0.15.
                        caricamento = Mathf.Clamp(caricamento - .1f, 0, giocatore.rangeLunghezza.y);
                    }
                    return;
                }
                // While the next arrow is coming, the draw drops by the same step without the
                // distance check.
                caricamento = Mathf.Clamp(caricamento - .1f, 0, giocatore.rangeLunghezza.y);
            }
        }
        else
        {
            // The computer always holds full draw.
            caricamento = 1;

            if (Frecce.instance.frecciaCorrente.isFrecciaPronta == false)
            {
                isDitoDown = true;
                if (isSpawnandoFreccia == false)
                {
                    float distanza = 0;
                    Vector2 dir = new Vector2();
                    float angolo = 0;
                    Vector3 traguardo = CameraGame.instance.ConvertScreenToWorld(new Vector3(
                            Screen.width / 2, Screen.height / 2, 10f));

                    if (DifferenzaMinimaMassima(transform.eulerAngles.z, giocatore.angoloMinimo, giocatore.angoloMassimo))
                    {
                        distanza = Vector2.Distance(traguardo, controller.centroSchermo.position);
                        dir = controller.centroSchermo.position - transform.position;
                        angolo = Vector2.SignedAngle(Vector2.up, dir);
                    }
                    else
                    {
                        if (!TiroConsentito(traguardo))
                            distanza = 1;
                    }
                    inclinazione = Mathf.Lerp(inclinazione, 0, velocitaThrow * Time.deltaTime);
                    // Aims at the screen centre, shifted sideways by a third of the measured angle
                    // times sensitivity: an angle of 30 shifts it by 10 × sensibilitaInclinazione.
                    onMouseInputThrow(controller.centroSchermo.position + new Vector3(angolo / 3, 0, 0) * sensibilitaInclinazione - transform.position,
                        caricamento);
                    return;
                }
                // While spawning, the aim uses the current tilt instead.
                onMouseInputThrow(controller.centroSchermo.position + new Vector3(inclinazione, 0, 0) * sensibilitaInclinazione - transform.position, caricamento);
            }
        }
    }
    public void OnRelease(Tocco tocco)
    {
        if (CPU == false)
            if (isDitoDown && frecciaIncoccata != null)
            {
                LanciaFreccia();
            }
            else
            {
                // A release with no finger down, or with no arrow nocked (the next one still
                // coming, or the quiver spent), only twangs the empty string, and only when the
                // camera is turned. A string return that is already playing is not restarted.
                if (A.instance.parentCameraContainer.localRotation != Quaternion.identity)
                {
                    SoundManager.PlaySfx(suonoCordaVuota);
                    if (tweenRitornoCorda == null || !tweenRitornoCorda.IsPlaying())
                        tweenRitornoCorda = ancoraCordaCentrale.DOLocalMove(new Vector3(0, 0, 0), 1f)
                            .SetUpdate(UpdateType.Normal)
                            .SetEase(Ease.Unset);
                }
            }
    }

    /// <summary>
    /// Requires a nocked arrow. The top quiver arrow, if any, is handed back to its pool and removed
    /// from the list, so each shot uses up one.
    /// </summary>
    public void LanciaFreccia()
    {
        // Clears the finger, so a later release cannot fire the same press twice.
        isDitoDown = false;

        frecciaIncoccata.Attivata();
        frecciaIncoccata.setInPosition(false);
        frecciaIncoccata.setIsAllineata(true);

        // Tags the arrow with this player, fetches one from the pool if none is nocked, and zeroes
        // incertezza.
        ImpostaGiocatore();

        // Launch point is the arrow's position moved along its up axis by the anchor's offset. It
        // must be read before the next line resets the anchor to 0.
        Vector3 pos = frecciaIncoccata.transform.position + frecciaIncoccata.transform.TransformVector(Vector3.up * (incertezza + ancoraCordaCentrale.localPosition.x));
        ancoraCordaCentrale.localPosition = new Vector3(0, 0, 0);

        // Vertical orientation mirrors x.
        if (giocatore.orientamento == Orientamento.Verticale)
            transform.localPosition = new Vector3(-pos.x, pos.y, 0);
        else
            transform.localPosition = new Vector3(pos.x, pos.y, 0);

        SoundManager.PlaySfxVariable(suonoFrecciaLanciata, 0.7f, 1.3f);

        // Starts the shot animation only when it is not already playing.
        if (!A.instance.GetAnimation("AnimazioneArcoLanciaFreccia").isPlaying)
            A.instance.SetAnimation("AnimazioneArco", "AnimazioneArcoLanciaFreccia");

        frecciaIncoccata.Deattivata();
        // Drops the reference; SpawnaFreccia nocks the next arrow.
        frecciaIncoccata = null;

        // With an empty quiver nothing is consumed.
        if (listaFrecceFaretra.Count > 0)
        {
            (poolFrecceFaretra as PoolArrowsArchery).RiordinaFreccia(listaFrecceFaretra[listaFrecceFaretra.Count - 1].GetComponent<FrecciaArchery>());
            listaFrecceFaretra.RemoveAt(listaFrecceFaretra.Count - 1);
        }
    }

    public void SpawnaFreccia()
    {
        StartCoroutine(SpawnaFrecciaCoroutine());
    }

    IEnumerator SpawnaFrecciaCoroutine()
    {
        isSpawnandoFreccia = true;
        yield return new WaitForSeconds(secondiCooldown);
        // Removes a top entry whose object has been destroyed.
        if (listaFrecceFaretra.Count > 0 && !listaFrecceFaretra[listaFrecceFaretra.Count - 1])
            listaFrecceFaretra.RemoveAt(listaFrecceFaretra.Count - 1);
        if (listaFrecceFaretra.Count > 0)
        {
            frecciaIncoccata = listaFrecceFaretra[listaFrecceFaretra.Count - 1].GetComponent<FrecciaArchery>();
            // A plain top arrow is swapped for a fresh one from poolFrecce; a special one is
            // nocked itself.
            if(frecciaIncoccata.frecciaSpecialeArchery == FrecciaSpecialeArchery.NESSUNA)
                frecciaIncoccata = (poolFrecce as PoolArrowsArchery).GetFreccia() as FrecciaArchery;
            else
                frecciaIncoccata = listaFrecceFaretra[listaFrecceFaretra.Count - 1].GetComponent<FrecciaArchery>();
        }

        // With an empty quiver, frecciaIncoccata keeps whatever it held before.
        if (frecciaIncoccata != null)
        {
            frecciaIncoccata.transform.position = containerFrecceFaretra.position;
            frecciaIncoccata.gameObject.SetActive(true);
        }
        yield return new WaitForSeconds(.09f);

        // Sets the draw to the anchor's pull-back: an anchor at -0.2 gives 0.2.
        if (frecciaIncoccata != null)
            caricamento = -ancoraCordaCentrale.localPosition.x;

        if (frecciaIncoccata != null)
            frecciaIncoccata.transform.rotation = frecciaIncoccata.transform.parent.rotation;

        // Cleared last, so OnKeep stays on its spawning branch for the whole wait.
        isSpawnandoFreccia = false;
    }

    public void LasciaTouchable()
    {
        // Shows the trigger again so that it can take touches.
        triggerTouchable.gameObject.SetActive(true);
    }

    private void ImpostaGiocatore()
    {
        // Fetches a pool arrow only when none is nocked.
        if (frecciaIncoccata == null)
            frecciaIncoccata = (poolFrecce as PoolArrowsArchery).GetFreccia() as FrecciaArchery;
        frecciaIncoccata.SetGiocatore(giocatore);

        incertezza = 0;
    }
}
