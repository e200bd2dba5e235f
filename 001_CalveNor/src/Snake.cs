/*
 * Drives one snake of a two-snake round. Steering only sets wantedDirezione, from the joystick,
 * the CPU's choice or a bounce off a wall; each physics step turns the head toward it, moves it
 * forward and lays body pieces from poolCorpo behind it. Entering a trigger tagged Corpo stops the
 * snake and reports it to controllerLivello through Fermo. Resetta empties the tail and restores
 * the pose taken in Start, and Avvia clears the smoke and brings back the player's canvas. The
 * head, first piece and tail stay transparent until CompariPrimiPezzi runs for the first piece.
 */
using System.Collections.Generic;
using UnityEngine;
using Priterix.Hawk;

public class Snake : MonoBehaviour {

    public GiocatoreSnake giocatore;
    /// <summary>
    /// The heading actually taken, which is the head's up after each step; the CPU reads the red
    /// snake's heading to aim ahead of it.
    /// </summary>
    [ReadOnly] public Vector2 direzione;
    public float modificatoreVelocita;
    public float velocitaLerp;
    public ParticleSystem particellaFumo;
    public JoystickMobile joystick;

    /// <summary>
    /// Set by Fermo and cleared by Resetta; while it is true, FixedUpdate returns at once.
    /// </summary>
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

    /// <summary>
    /// Pose captured in Start and restored by Resetta.
    /// </summary>
    Vector3 posizioneIniziale;
    Quaternion rotazioneIniziale;

    float timerCambioDirezione;
    public float sogliaSecondiCambioDirezione;

    Vector2 wantedDirezione;

    /// <summary>
    /// Both headings start as the head's up, so the snake first goes straight.
    /// </summary>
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
        /// The head turns toward where the stick points; the vector is normalized so only the
        /// direction counts.
        /// </summary>
        public void OnJoystickMoved()
        {
            wantedDirezione = joystick.MoveVector;
            wantedDirezione.Normalize();
        }

        /// <summary>
        /// While the round runs and the snake is alive: the CPU's snake picks its way every
        /// sogliaSecondiCambioDirezione seconds. The head never turns instantly: each physics step it
        /// rotates a fraction velocitaLerp * fixedDeltaTime toward wantedDirezione, keeping forward
        /// fixed so the turn stays in the 2D plane; then it goes on along its up at
        /// modificatoreVelocita. It lays a piece of its body at once when it has none (the first of a
        /// round, from which it fades in), then one every sogliaSecondiNuovoPezzo seconds; a piece's
        /// collider comes on at the step after it is laid, clear of the snake.
        /// </summary>
        void FixedUpdate() {
        if (colluso || !controllerLivello.canTap)
            return;
        if (controllerLivello.CPU && this == controllerLivello.serpenteBlu && (timerCambioDirezione += Time.fixedDeltaTime) >= sogliaSecondiCambioDirezione) {
            timerCambioDirezione = 0f;
            wantedDirezione = DirezioneCPU();
        }
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(myTransform.forward, wantedDirezione), velocitaLerp * Time.fixedDeltaTime);
        direzione = myTransform.up;
        myTransform.position += (Vector3)direzione * modificatoreVelocita * Time.fixedDeltaTime;

        if (listaPezziAggiunti.Count > 0)
            listaPezziAggiunti[listaPezziAggiunti.Count - 1].GetComponent<CircleCollider2D>().enabled = true;
        timerNuovoPezzo += Time.fixedDeltaTime;
        if (listaPezziAggiunti.Count == 0 || timerNuovoPezzo >= sogliaSecondiNuovoPezzo) {
            timerNuovoPezzo = 0f;
            AggiungiPezzo();
            if (listaPezziAggiunti.Count == 1)
                CompariPrimiPezzi();
        }
    }

    /// <summary>
    /// The CPU's way: of the headings up to 150 degrees either side of its own, the one with the
    /// most room ahead (up to a reach of 6) before a body piece, the other snake's first piece or
    /// the arena's walls (larghezzaTeletrasporto inside the controller's limits); among those with
    /// as much room, the one that heads most for a point just ahead of the red snake's head, to cut
    /// across its way.
    /// </summary>
    Vector2 DirezioneCPU() {
        const float portata = 6f;
        Vector2 posizione = myTransform.position;
        // The head's world radius: the collider radius times the x scale.
        float raggio = GetComponent<CircleCollider2D>().radius * myTransform.lossyScale.x;
        Snake avversario = controllerLivello.serpenteRosso;
        // Aim point: 3 units ahead of the red head along its heading.
        Vector2 versoBersaglio = ((Vector2)avversario.transform.position + avversario.direzione * 3f - posizione).normalized;

        List<CircleCollider2D> ostacoli = new List<CircleCollider2D>();
        // Every laid piece of both snakes counts, including this snake's own.
        foreach (Snake serpente in new[] { controllerLivello.serpenteRosso, controllerLivello.serpenteBlu })
            foreach (GameObject pezzo in serpente.listaPezziAggiunti)
                ostacoli.Add(pezzo.GetComponent<CircleCollider2D>());
        // The red snake's first piece is a separate renderer and counts only if it carries a
        // CircleCollider2D.
        if (avversario.primoPezzo.TryGetComponent(out CircleCollider2D collo))
            ostacoli.Add(collo);

        // Bounds shrink by larghezzaTeletrasporto plus the head radius on every side, so room is
        // measured for the head's centre.
        float margine = controllerLivello.larghezzaTeletrasporto + raggio;
        Vector2 minimo = new Vector2(controllerLivello.limiteSinistro.position.x, controllerLivello.limiteBasso.position.y) + Vector2.one * margine;
        Vector2 massimo = new Vector2(controllerLivello.limiteDestro.position.x, controllerLivello.limiteAlto.position.y) - Vector2.one * margine;

        Vector2 migliore = direzione;
        float punteggioMigliore = float.MinValue;
        // 21 headings, 15 degrees apart, turned about z from the current direzione.
        for (int angolo = -150; angolo <= 150; angolo += 15) {
            Vector2 verso = Quaternion.Euler(0f, 0f, angolo) * direzione;
            float spazio = portata;
            // Distance along verso to each bound it heads for: from x 2 toward massimo.x 5 with
            // verso (0.6, 0.8), 3 / 0.6 = 5. The smallest of these, capped at portata, is kept.
            if (verso.x > 0f) spazio = Mathf.Min(spazio, (massimo.x - posizione.x) / verso.x);
            if (verso.x < 0f) spazio = Mathf.Min(spazio, (minimo.x - posizione.x) / verso.x);
            if (verso.y > 0f) spazio = Mathf.Min(spazio, (massimo.y - posizione.y) / verso.y);
            if (verso.y < 0f) spazio = Mathf.Min(spazio, (minimo.y - posizione.y) / verso.y);
            foreach (CircleCollider2D ostacolo in ostacoli) {
                Vector2 centro = ostacolo.transform.position;
                float distanzaMinima = raggio + ostacolo.radius * ostacolo.transform.lossyScale.x;
                // lungo is how far along the ray the obstacle's centre lies, and traverso is its
                // squared offset from that ray. Within distanzaMinima the room ends at first
                // contact: distanzaMinima 1, lungo 4 and traverso 0.36 give 4 - 0.8 = 3.2.
                float lungo = Vector2.Dot(centro - posizione, verso);
                float traverso = (centro - posizione - verso * lungo).sqrMagnitude;
                if (lungo > 0f && traverso < distanzaMinima * distanzaMinima)
                    spazio = Mathf.Min(spazio, lungo - Mathf.Sqrt(distanzaMinima * distanzaMinima - traverso));
            }
            // Room counts 10 per unit while the aim dot adds at most ±1, so aim decides only when
            // rooms differ by under 0.2: 3.0 with dot -1 scores 29, and 2.9 with dot 1 scores 30.
            // Negative room counts as 0, and the strict > keeps the first of equal scores.
            float punteggio = Mathf.Max(spazio, 0f) * 10f + Vector2.Dot(verso, versoBersaglio);
            if (punteggio > punteggioMigliore) {
                punteggioMigliore = punteggio;
                migliore = verso;
            }
        }
        return migliore;
    }

    #region Fade
    /// <summary>
    /// Does nothing when testa is unset. The first piece takes the head's colour at alpha 0, not
    /// its own, and only pieces with a SpriteRenderer change.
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
        // Each piece gets its own copy of the head's material, so a change to one piece's material
        // leaves the others alone.
        Material materiale = new Material(testa.material);
        pezzo.GetComponent<SpriteRenderer>().material = materiale;
        // Dividing the unit up vector by .3 sets the piece about 3.33 units behind the head.
        pezzo.transform.position = myTransform.position-myTransform.up/ .3f;
        listaPezziAggiunti.Add(pezzo);
        AudioSource sorgente;
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 7) {
            sorgente = giocatore.audioManager.suoni[9];
        }
        else {
            sorgente = giocatore.audioManager.suoni[16];
        }
        sorgente.clip = suonoPuff;
        sorgente.pitch = 1f;
        sorgente.Play();
        sorgente.pitch = Random.Range(.9f, 1.1f);
        sorgente.Play();
    }
    #endregion

    /// <summary>
    /// Random.Range(0, 2) yields 0 or 1, picking suonoHiss or suonoHissLow at a random pitch;
    /// colluso is set before the controller hears of the loss.
    /// </summary>
    public void Fermo() {
        colluso = true;

        int rand = Random.Range(0, 2);
        AudioSource sorgente;
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 7) {
            sorgente = giocatore.audioManager.suoni[9];
        }
        else {
            sorgente = giocatore.audioManager.suoni[16];
        }
        sorgente.clip = rand == 0 ? suonoHiss : suonoHissLow;
        sorgente.pitch = Random.Range(.9f, 1.1f);
        sorgente.Play();

        controllerLivello.SconfittaSnake(this);
    }

    public void Avvia() {
        particellaFumo.Stop();
        particellaFumo.Clear();
        giocatore.canvasGiocatore.RiattivaCanvasGiocatore();
    }

    /// <summary>
    /// Tags decide: Corpo stops the snake, while LatoShort and LatoLong only change
    /// wantedDirezione, and the head then turns toward it over the next steps. Any other tag is
    /// ignored.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collider) {
        if (collider.CompareTag("Corpo")) {
            Fermo();
            return;
        }

        if (collider.CompareTag("LatoShort")) {
            Vector3 normale;
            if (transform.GetChild(0).localPosition.x > 0f)
                normale = Vector3.left;
            else
                normale = Vector3.right;

            // Reflecting across a normal along x flips the x part, so (0.6, 0.8) becomes (-0.6,
            // 0.8); the long sides flip y the same way.
            wantedDirezione = Vector2.Reflect(wantedDirezione, normale);

            return;
        }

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

    /// <summary>
    /// With the list empty, FixedUpdate lays a fresh first piece at its next running step.
    /// </summary>
    public void SvuotaCoda() {
        for (int i = 0; i < listaPezziAggiunti.Count; i++) {
            poolCorpo.SpegneUnaParticella(listaPezziAggiunti[i]);
        }
        listaPezziAggiunti.Clear();
    }

    /// <summary>
    /// Restores the starting state: an empty tail, zeroed timers, both headings set to the initial
    /// up, the pose from Start, head and first piece off, smoke on and transparent sprites. It then
    /// unlocks the joystick.
    /// </summary>
    public void Resetta() {
        SvuotaCoda();
        timerNuovoPezzo = 0f;
        timerCambioDirezione = 0f;
        direzione = rotazioneIniziale * Vector3.up;
        wantedDirezione = rotazioneIniziale * Vector3.up;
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
    /// FixedUpdate calls this once the first piece is laid, so the count is 1 and timerCompareOgni
    /// is 0.5; the first piece and the head go to _coroutine.Timer with one and two of those steps.
    /// </summary>
    public void CompariPrimiPezzi() {
        float durata = .5f;
        float timerCompareOgni = durata / listaPezziAggiunti.Count;
        for (int i = 0; i < listaPezziAggiunti.Count; i++) {
            SpriteRenderer sr = listaPezziAggiunti[i].GetComponent<SpriteRenderer>();
            // sr is declared inside the loop, so each lambda keeps its own renderer.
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
