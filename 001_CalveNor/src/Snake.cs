using System.Collections.Generic;
using UnityEngine;
using Priterix.Hawk;

/// <summary>
/// Snake head that steers toward a wanted direction, bounces off arena sides and loses when it
/// touches a body piece.
/// </summary>
public class Snake : MonoBehaviour {

    public GiocatoreSnake giocatore;
    [ReadOnly] public Vector2 direzione;
    public float modificatoreVelocita;
    public float velocitaLerp;
    public ParticleSystem particellaFumo;
    public JoystickMobile joystick;

    bool colluso;

    public AudioClip suonoHiss;
    public AudioClip suonoHissLow;
    public AudioClip suonoPuff;

    public SpriteRenderer testa;
    public SpriteRenderer primoPezzo;
    [Header("Corpo")]
    public PoolSystem poolCorpo;

    public float sogliaSecondiNuovoPezzo;
    Transform myTransform;
    float timerNuovoPezzo;
    public List<GameObject> listaPezziAggiunti;

    int livelloSprite;

    public ControllerSnake controllerLivello;

    Vector3 posizioneIniziale;
    Quaternion rotazioneIniziale;

    float timerCambioDirezione;
    public float sogliaSecondiCambioDirezione;

    Vector2 wantedDirezione;

    void Start() {
        wantedDirezione = transform.up;
        direzione = transform.up;
        rotazioneIniziale = transform.rotation;
        posizioneIniziale = transform.position;
        myTransform = transform;
        FadeOut();
    }

    
        [SerializeField][ButtonInspector] private bool inspector_bottone_36;

        /// <summary>
        /// Reflecting the stick vector across the snake's negative up axis maps joystick input into
        /// the rotated frame the head steers in; the result is normalized so only the direction
        /// counts.
        /// </summary>
        public void OnJoystickMoved()
        {
            wantedDirezione = Vector2.Reflect(joystick.MoveVector, -transform.up);
            wantedDirezione.Normalize();
        }

        /// <summary>
        /// The head never turns instantly: each physics step it rotates a fraction velocitaLerp *
        /// fixedDeltaTime toward wantedDirezione, keeping forward fixed so the turn stays in the 2D
        /// plane.
        /// </summary>
        void FixedUpdate() {
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(myTransform.forward, wantedDirezione), velocitaLerp * Time.fixedDeltaTime);
    }

    #region Fade
    /// <summary>
    /// Hides head, first piece and every added piece by zeroing alpha and sorting order; does
    /// nothing when testa is not assigned.
    /// </summary>
    public void FadeOut() {
        if (testa == null)
            return;
        Color colore = testa.color;
        colore.a = 0f;
        testa.color = colore;
        testa.sortingOrder = 0;
        primoPezzo.color = colore;
        primoPezzo.sortingOrder = 0;

        for (int i = 0; i < listaPezziAggiunti.Count; i++) {
            if (listaPezziAggiunti[i].TryGetComponent(out SpriteRenderer sr)) {
                sr.color = colore;
                sr.sortingOrder = 0;
            }
        }
    }

    private void AggiungiPezzo() {
        GameObject pezzo = poolCorpo.RecuperaParticella(0);
        CircleCollider2D collider = pezzo.GetComponent<CircleCollider2D>();
        collider.enabled = false;
        // Each piece gets its own copy of the head material, so changing one piece's material
        // never affects the head or other pieces.
        Material materiale = new Material(testa.material);
        pezzo.GetComponent<SpriteRenderer>().material = materiale;
        // Dividing by .3 places the piece about 3.3 units behind the head along its up axis.
        pezzo.transform.position = myTransform.position-myTransform.up/ .3f;
        listaPezziAggiunti.Add(pezzo);
        AudioSource livello;
        // Scene build index 7 uses audio source 9, every other scene uses source 16.
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 7) {
            livello = giocatore.audioManager.suoni[9];
        }
        else {
            livello = giocatore.audioManager.suoni[16];
        }
        livello.clip = suonoPuff;
        livello.pitch = 1f;
        // The clip is played at normal pitch and then restarted at a random pitch between 0.9 and
        // 1.1, so the second Play replaces the first.
        livello.Play();
        livello.pitch = Random.Range(.9f, 1.1f);
        livello.Play();
    }
    #endregion

    /// <summary>
    /// Marks the snake as collided, plays one of two hiss clips at random and reports the defeat to
    /// the level controller.
    /// </summary>
    public void Fermo() {
        colluso = true;

        int rand = Random.Range(0, 2);
        AudioSource livello;
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 7) {
            livello = giocatore.audioManager.suoni[9];
        }
        else {
            livello = giocatore.audioManager.suoni[16];
        }
        livello.clip = rand == 0 ? suonoHiss : suonoHissLow;
        livello.pitch = Random.Range(.9f, 1.1f);
        livello.Play();

        controllerLivello.SconfittaSnake(this);
    }

    public void Avvia() {
        particellaFumo.Stop();
        particellaFumo.Clear();
        giocatore.canvasGiocatore.RiattivaCanvasGiocatore();
    }

    private void OnTriggerEnter2D(Collider2D collider) {
        if (collider.CompareTag("Corpo")) {
            Fermo();
            return;
        }

        // On a short side the x of the first child decides whether the wall normal points left or
        // right before reflecting the wanted direction.
        if (collider.CompareTag("LatoShort")) {
            Vector3 normale;
            if (transform.GetChild(0).localPosition.x > 0f)
                normale = Vector3.left;
            else
                normale = Vector3.right;

            wantedDirezione = Vector2.Reflect(wantedDirezione, normale);

            return;
        }

        // On a long side the y of the first child picks an up or down normal in the same way.
        if (collider.CompareTag("LatoLong")) {
            Vector3 normale;
            if (transform.GetChild(0).localPosition.y > 0f)
                normale = Vector3.up;
            else
                normale = Vector3.down;

            wantedDirezione = Vector2.Reflect(wantedDirezione, normale);

            return;
        }
    }

    public void SvuotaCoda() {
        for (int i = 0; i < listaPezziAggiunti.Count; i++) {
            poolCorpo.SpegneUnaParticella(listaPezziAggiunti[i]);
        }
        listaPezziAggiunti.Clear();
    }

    /// <summary>
    /// Clears the tail before moving the head back, then restores start pose and unlocks the
    /// joystick; colluso is reset only after the pose is restored.
    /// </summary>
    public void Resetta() {
        SvuotaCoda();
        timerNuovoPezzo = 0f;
        timerCambioDirezione = 0f;
        direzione = transform.up;
        wantedDirezione = transform.up;
        testa.gameObject.SetActive(false);
        primoPezzo.gameObject.SetActive(false);
        particellaFumo.gameObject.SetActive(true);
        FadeOut();
        transform.position = posizioneIniziale;
        transform.rotation = rotazioneIniziale;

        colluso = false;
        joystick.SbloccaJoystick();
    }

    /// <summary>
    /// All added pieces fade in over 0.5 seconds; the first piece and head start after one and two
    /// slices of that time. With 5 pieces each slice is 0.1 seconds. An empty list divides by zero
    /// and gives an infinite slice.
    /// </summary>
    public void CompariPrimiPezzi() {
        float durata = .5f;
        float timerCompareOgni = durata / listaPezziAggiunti.Count;
        for (int i = 0; i < listaPezziAggiunti.Count; i++) {
            SpriteRenderer sr = listaPezziAggiunti[i].GetComponent<SpriteRenderer>();
            StartCoroutine(_coroutine.Piglia(t => {
                Color colore = sr.color;
                colore.a = t;
                sr.color = colore;
            }, durata));
        }

        StartCoroutine(_coroutine.Timer(secondi => {
            Color colore = primoPezzo.color;
            colore.a = secondi;
            primoPezzo.color = colore;
        }, timerCompareOgni, inizio: timerCompareOgni));

        StartCoroutine(_coroutine.Timer(secondi => {
            Color colore = testa.color;
            colore.a = secondi;
            testa.color = colore;
        }, timerCompareOgni*2f,inizio: timerCompareOgni*2f));
    }
}
