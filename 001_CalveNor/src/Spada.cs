/*
 * A sword that its player drags with one finger: while interactable and not drawn, Update lerps it
 * toward the finger point, measures its per-frame velocity and tilts the mesh by the vertical
 * part. A press by the owning player starts Sfodera, which turns the mesh to ±90° and then sets
 * presa. Releasing a held sword makes the controller count a throw, while holding past the swipe
 * time calls Rompi. Rompi pauses the game, shakes the camera, flings the blade pieces using the
 * last velocity and sets isRotta, after which SetInteractable refuses true.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using UnityEngine.SceneManagement;

public partial class Spada : MonoBehaviour
{
    public GiocatoreSpade giocatore;
    public ControllerSpade controllerSpade;

    /// <summary>
    /// Set only when the draw rotation finishes; while it is true Update stops moving the sword.
    /// </summary>
    public bool presa;

    public float velocitaLerp;
    public float velocitaLerpMovimento;
    public float modificatoreInclinazione;

    public Color coloreRosso;
    public Color coloreBlu;

    [Header("ROBA MESH")]
    public Transform mesh;
    public Transform rotazioneMassimaSinistra;
    public Transform rotazioneMassimaDestra;

    public GameObject triggerSpada;

    public SpriteRenderer spriteRendererLamaIntera;
    public SpriteRenderer spriteRendererElsa;
    public SpriteRenderer [] spriteRendererPezziRotti;

    public GameObject containerLamaSpezzata;
    public Animation animazioneSpadaRotta;

    public GameObject[] pezziLamaSpezzata;
    public BoxCollider2D colliderLama;

    // Direzione lancio spada usata nella CPU
    public Transform direzioneDritto;

    private Vector2 velocita;
    private Vector2 oldPosizione;
    private Vector2 posizione;

    private Transform myTrans;

    [SerializeField]
    private SpriteRenderer spriteMesh;
    [SerializeField]
    public SpriteRenderer spriteMeshOmbra;

    [Range(0f, 30f)]
    private float inclinazione;
    private Quaternion rotazioneInizialeMesh;

    private bool canAnimate;
    private bool interactable;
    private bool isBreaking;
    [HideInInspector]
    public bool isRotta;

    /// <summary>
    /// Id of the player whose press drew this sword; OnKeep and OnRelease act only when it matches
    /// the owner.
    /// </summary>
    private int toccoCheHaPreso;

    void Start()
    {
        Colora();
    }

    private void Colora()
    {
        // Each tween is a yoyo that ends on the starting color: the sprite goes to the player
        // color and back in 2 × 0.25 s, the material twice over in 1 s.
        Color colore = giocatore.id == 1 ? coloreRosso : coloreBlu;

        mesh.GetComponent<SpriteRenderer>().DOKill();
        mesh.GetComponent<SpriteRenderer>().DOColor(colore, 0.25f).SetLoops(2, LoopType.Yoyo);
        mesh.GetComponent<SpriteRenderer>().material.DOColor(colore, 0.25f).SetLoops(4, LoopType.Yoyo);
    }

    public void Inizializza()
    {
        myTrans = transform;
        SetInteractable(true);
    }

    private void SetInteractable(bool val)
    {
        // Once broken, the sword can never be made interactable again, whatever is passed.
        if (isRotta)
        {
            val = false;
        }
        interactable = val;
    }

    [ButtonInspector]
    [SerializeField]
    private bool inspector_bottone_41;

    void Update()
    {
        if (isRotta) return;

        if (giocatore.isCpu)
        {
            SetInteractable(false);
        }
        else
        {
            // For a human player the grab collider is switched back on the next frame after
            // something turns it off.
            if (this.GetComponent<Collider2D>() && this.GetComponent<Collider2D>().enabled == false)
            {
                this.GetComponent<Collider2D>().enabled = true;
            }
        }

        if (interactable)
        {
            if (presa)
            {
                velocita = new Vector2(0f, 0f);

                return;
            }

            Transform telecamera = Camera.main.transform;

            Ray ray = Camera.main.ScreenPointToRay(PosizioneDito());
            // Projects its player's finger onto a plane through z = 30 facing the camera, so the
            // sword follows the finger at that depth.
            Plane plane = new Plane(-telecamera.forward, new Vector3(0, 0, 30));

            plane.Raycast(ray, out float dist);

            Vector3 mousePos = ray.GetPoint(dist);

            // Lerp clamps t to 0..1, so velocitaLerpMovimento 0.05 moves halfway to the finger
            // each frame, and 0.1 or more jumps onto it.
            posizione = Vector2.Lerp(myTrans.position, (Vector2)mousePos, velocitaLerpMovimento * 10);

            velocita = myTrans.position - (Vector3)oldPosizione;
            // Outside the box x ±10, y ±7 the velocity is only eased 1% toward zero, which damps
            // the tilt and the break force there.
            if(posizione.y > 7f || posizione.x > 10f || posizione.y < -7f || posizione.x < -10f)
            {
                velocita = Vector2.Lerp(velocita, Vector2.zero, 0.01f);
            }
            oldPosizione = myTrans.position;
            myTrans.position = posizione;

            // E.g. velocita.y 0.2 with modificatoreInclinazione 1 tilts 5°, turning the mesh to
            // its initial z minus 5.
            inclinazione = Mathf.Clamp(velocita.y * 25 * modificatoreInclinazione, -180, 180);
            Vector3 valore;
            valore = mesh.rotation.eulerAngles;
            valore.z = rotazioneInizialeMesh.eulerAngles.z - inclinazione;
            mesh.rotation = Quaternion.Euler(valore);
        }
    }

    public void OnPress(Tocco tocco)
    {
        if (interactable && !presa && giocatore.id == tocco.giocatore.id)
        {
            toccoCheHaPreso = tocco.giocatore.id;
            Sfodera();
        }
    }

    private void Sfodera()
    {
        this.GetComponent<Collider2D>().enabled = false;

        canAnimate = false;

        Vector3 idealRotation =
            giocatore.id == 1
                ? new Vector3(0f, 0f, -90f)
                : new Vector3(0f, 0f, 90f);

        Vector3 rotation = idealRotation - mesh.rotation.eulerAngles;

        // The z step is relative to the current angle, so the turn ends on ±90: blue at z 30 turns
        // 60, and red at z 30 turns -120.
        rotation.z = idealRotation.z > 0 ? 90f - mesh.rotation.eulerAngles.z : -90f - mesh.rotation.eulerAngles.z;
        mesh.DOKill();
        // presa stays false during the 0.2 s turn, so a release before it ends takes the not-drawn
        // path in OnRelease.
        mesh.DORotate(rotation, 0.2f).SetRelative().OnComplete(Sfoderato);
    }

    private void Sfoderato()
    {
        presa = true;
    }

    public void OnKeep(Tocco tocco)
    {
        if (toccoCheHaPreso == giocatore.id && giocatore.id == tocco.giocatore.id && !isBreaking && Time.time - tocco.tempoInizio > tocco.gestoreTocchi.tempoMassimoSwipe)
        {
            // OnKeep comes every frame from the press: a sword held past the time a swipe may
            // take snaps. isBreaking blocks repeated breaks while the touch is held. Release or
            // cancel clears it.
            isBreaking = true;
            if (spriteRendererLamaIntera.enabled)
                Rompi();
        }
    }

    public void OnRelease(Tocco tocco)
    {
        // Releases are ignored after the game is won, during a pause such as the one Rompi raises,
        // and on a broken sword.
        if (controllerSpade.livelloFinito != null || SharedReferences.in_pausa || isRotta)
            return;

        if (giocatore.id == tocco.giocatore.id && !presa)
        {
            canAnimate = true;
            StartCoroutine(AnimationPunta(null));
        }
        else if (giocatore.id == tocco.giocatore.id)
        {
            if (toccoCheHaPreso == giocatore.id)
            {
                SharedReferences.in_pausa = true;
                controllerSpade.SpadaLanciata();
                SharedReferences.in_pausa = false;
            }
        }

        // Any release clears isBreaking, so the next hold can break again.
        isBreaking = false;

        // Looked up again for each call; only the first active Lama_intera found is reset, on
        // every release that passes the first check.
        if (FindObjectOfType<Lama_intera>() != null)
        {
            FindObjectOfType<Lama_intera>().TornaPosizioneIniziale();
            FindObjectOfType<Lama_intera>().SetCalamita(false);
            FindObjectOfType<Lama_intera>().SetInteractable(false);
        }
    }

    private void Disattiva()
    {
        SetInteractable(false);
    }

    public void OnCancel(Tocco tocco)
    {
        isBreaking = false;
    }

    public void Rompi()
    {
        controllerSpade.ScuotiCamera(0.75f);
        SharedReferences.in_pausa = true;
        isBreaking = false;
        Disattiva();

        for (int i = 0; i < pezziLamaSpezzata.Length; i++)
        {
            Rigidbody2D body = pezziLamaSpezzata[i].GetComponent<Rigidbody2D>();
            // Each piece is pushed out from its local position plus ten times the last velocity,
            // scaled by 75, with 200 extra upward: a piece at (0.5, 1) with velocity (0.1, 0) gets
            // (112.5, 275).
            body.AddForce(new Vector2((pezziLamaSpezzata[i].transform.localPosition.x + velocita.x * 10) * 75, 200 + (pezziLamaSpezzata[i].transform.localPosition.y + velocita.y * 10) * 75), ForceMode2D.Force);
        }

        spriteRendererLamaIntera.enabled = false;

        // From here SetInteractable forces false and Update returns at once.
        isRotta = true;
        Disattiva();

        SpriteRenderer[] spriteRenderers = containerLamaSpezzata.GetComponentsInChildren<SpriteRenderer>();

        foreach (SpriteRenderer spriteRenderer in spriteRenderers)
        {
            spriteRenderer.gameObject.SetActive(true);
        }

        spriteRendererElsa.gameObject.SetActive(true);

        animazioneSpadaRotta.gameObject.SetActive(true);
    }
}
