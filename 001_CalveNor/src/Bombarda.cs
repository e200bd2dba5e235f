/*
 * Runs one cannon of a two-sided game, driven either by a human's press and release or by a CPU
 * that aims from a pendulum. A press fills riempimentoCannone each frame in Update, and a release
 * starts a coroutine. When the charge passes 0.99, that coroutine picks a landing point and
 * launches a pooled ball. The CPU path searches for an opposing soldier near the pendulum's points
 * and fires at it through the same charge and launch steps. Inizializza must run first, because it
 * reads the controller's starting life and stores the castle colour that PrendiDanno restores.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class Bombarda : MonoBehaviour {
    //--------------------------------------------------
    // VARIABILI
    //--------------------------------------------------

    [Header("Giocatore")]
    public GiocatoreBombarda giocatore;
    /// <summary>
    /// Charge added per second while the cannon is held. At 2, an empty cannon fills in 0.5 s.
    /// </summary>
    public float velocitaRiempimentoCannone;

    /// <summary>
    /// Number of equal steps along the 20-unit aim line in CalcolaPuntoDiArrivo. The loop takes
    /// this many steps plus one samples.
    /// </summary>
    public int risoluzioneRaycast;
    public float velocitaPalla;
    public float lunghezzaRaggio;
    /// <summary>
    /// Circle radius shared by the CPU's search and the player's sweep along the aim line.
    /// </summary>
    public float raggioCircleCast;

    public Color coloreBlu;
    public Color coloreRosso;

	public Vector2 intervalloShake;
	public Vector2 intervalloPitchCannone;

    /// <summary>
    /// Passed to Physics2D as a bitmask of layers, not as a single layer index.
    /// </summary>
    public int layerMaskSoldati;

    [Header("Cannone")]
    [ReadOnly] public bool premuto;
    /// <summary>
    /// Stays between 0 and 1 because MoveTowards stops at 1. A shot fires only once it passes 0.99.
    /// </summary>
    [Range(0.0f, 1.0f)] public float riempimentoCannone;
    [ReadOnly] public bool cpu;
    /// <summary>
    /// True from the CPU's choice of a target until its shot is spawned. It blocks a new choice and
    /// keeps the charge filling.
    /// </summary>
    [SerializeField, ReadOnly] bool isSparandoCPU = false;

    [Header("Skin")]
    public SpriteRenderer sfondoCastello;
    public Color coloreDannoCastello;
    public SpriteRenderer[] listaMerletti;
    public Sprite[] spriteMerlettiRotti;
    public AudioClip suonoCannone;
    public AudioClip[] suonoPuff;
    public SpriteRenderer pedana;
	public Shaker shakerCannone;
	public AudioClip[] suoniSpada;

    RandomizerNonRipete randomizerMerletti;
    int vitaIniziale;

    public ControllerBombarda controller;
    public Transform meshCannone;
    public PoolSystem poolPalle;
    public PoolSystem poolSoldati;
    public Transform boccaCannone;
    public PoolSystem poolPolverone;
    public ParticleSystem particellePolverone;
    public AudioSource suonoCaricamento;
    public Transform targetCPU;
    public Pendolo pendolo;
    public SquashStretch squash;

    #region POLVERINA_STANDARD
    public void Inizializza()
    {
        vitaIniziale = controller.vitaIniziale;
        giocatore.vita = vitaIniziale;

        coloreSfondoCastelloIniziale = sfondoCastello.color;

        pendolo.velocita = Random.Range(controller.intervalloVelocitaPendolo.x, controller.intervalloVelocitaPendolo.y);

        randomizerMerletti = new RandomizerNonRipete(listaMerletti.Length);
        randomizerMerletti.rispostaNormalizzata = ((vitaIniziale - giocatore.vita) * 100.0f) / vitaIniziale;
    }

    Tween tweenDanno;
    Color coloreSfondoCastelloIniziale;
    bool isSparando;
    float timerPremuto;
    [SerializeField, ButtonInspector] bool inspector_bottone_55;

    //--------------------------------------------------
    // FUNZIONI SPARO CPU
    //--------------------------------------------------
    bool IsSoldatoAvversario(GameObject gameObject)
    {
        // A soldier counts as an opponent when it has a Soldato component and its
        // bombardaGenitrice is a different cannon.
        Soldato soldato = gameObject.GetComponent<Soldato>();

        if (soldato == null || soldato.bombardaGenitrice == this)
            return false;

        return true;
    }

    public Transform SoldatoAvversarioTrovato(Vector3 posizione)
    {
        // Sweeps 10 units leftward from the point. That hit is kept only if it also lies inside
        // the zero-distance overlap list on the next line.
        RaycastHit2D hit = Physics2D.CircleCast(posizione, raggioCircleCast, Vector3.left, 10.0f, layerMaskSoldati);

        List<RaycastHit2D> hitsInsideCircle = new List<RaycastHit2D>(Physics2D.CircleCastAll(posizione, raggioCircleCast, Vector2.up, 0, layerMaskSoldati));

        // Prefers the sweep hit while it is still in the overlap list, and otherwise checks the
        // list front first. It drops the front entry each pass and returns null once the list is
        // empty.
        while (true)
        {
            if (hitsInsideCircle.Count == 0)
                break;

            if (!hitsInsideCircle.Contains(hit))
                hit = hitsInsideCircle[0];

            if (IsSoldatoAvversario(hit.transform.gameObject)) //Controllo che la gameobject rilevata sia effettivamente un soldato avversario
                return hit.transform;

            hitsInsideCircle.Remove(hitsInsideCircle[0]);
        }
        return null;
    }

    private void Update()
    {
        // PREMI AREA DEL TOUCH
        // FASE 0
		if (!cpu && Input.GetMouseButtonDown(0)
			&& (!giocatore.destra && Input.mousePosition.x < Screen.width / 2
			|| giocatore.destra && Input.mousePosition.x > Screen.width / 2))
		{
            OnPress();
		}
		// RILASCIA
		// FASE 1
		// PER IL SINGLE PLAYER
		if (!cpu && Input.GetMouseButtonUp(0))
		{
            OnRelease();
		}

        // The charge keeps filling after release while premuto stays true. An early release
        // therefore still fires, once the charge is full.
        if (premuto || isSparandoCPU)
            riempimentoCannone = Mathf.MoveTowards(riempimentoCannone, 1.0f, velocitaRiempimentoCannone * Time.deltaTime);

        // LOGICA DI PARO CPU
        if (cpu && !pendolo.fase && !isSparandoCPU)
        {
            Transform targetProva   = SoldatoAvversarioTrovato(pendolo.loopLFO.puntoMaggioreVelocita.position);

            if (targetProva == null)
            {
                // An extreme is tried only when it lies on the near side of targetCPU, within a
                // 1-unit margin.
                if (pendolo.loopLFO.puntoSindistra.position.x > targetCPU.position.x - 1.0f)
                    targetProva = SoldatoAvversarioTrovato(pendolo.loopLFO.puntoSindistra.position);

                // The right extreme is tried only when the left one found nobody.
                if (targetProva == null && pendolo.loopLFO.puntoDestra.position.x < targetCPU.position.x + 1.0f)
                    targetProva = SoldatoAvversarioTrovato(pendolo.loopLFO.puntoDestra.position);
            }

            if (targetProva != null)
            {
                LineDrawer.MyDrawLine(transform.position, targetProva.position, Color.red, 1.0f);

                // The target position is captured now. The shot lands there even if the soldier
                // moves during the charge.
                StartCoroutine(SparaCPU(targetProva.position, 0.99f));

                isSparandoCPU = true;
            }

            LineDrawer.MyDrawLine(transform.position, pendolo.loopLFO.puntoMaggioreVelocita.position, Color.green, 1.0f);
        }
    }

    IEnumerator SparaCPU(Vector3 posizione, float riempimentoNecessario)
    {
        // The value of caricato does not change the result, because both branches wait 0 seconds.
        bool caricato = riempimentoCannone >= riempimentoNecessario;

        yield return new WaitUntil(() => riempimentoCannone > riempimentoNecessario);

        yield return new WaitForSeconds(caricato ? 0.0f : 0.0f);

        Debug.Log("Riempimento Cannone = " + riempimentoCannone);
        Debug.Log("Riempimento Necessario " + riempimentoNecessario);

        SpawnaSoldato(posizione);

        // The charge starts again from zero, so each CPU shot charges as a player's does.
        riempimentoCannone = 0.0f;
        isSparandoCPU = false;
    }

    public void SpawnaSoldato(Vector3 posizioneSpawn)
    {
        //FASE 2
        PallaBombarda palla = (PallaBombarda)poolPalle.SpawnaObject(transform.position);

        // The ball starts 5 units from the cannon along the aim line rather than at its mouth.
        Vector3 vettoreDirezionePalla   = (posizioneSpawn - transform.position).normalized,
                posizioneTemp           = transform.position + Vector3.Scale(vettoreDirezionePalla, new Vector3(5.0f, 5.0f, 5.0f));

        AudioManager.SpawnSound(suonoCannone, transform.position, Random.Range(intervalloPitchCannone.x, intervalloPitchCannone.y));

        shakerCannone.Shake(Random.Range(intervalloShake.x, intervalloShake.y));

		AudioManager.SpawnSound(suoniSpada[Random.Range(0, suoniSpada.Length)], posizioneSpawn, Random.Range(0.9f, 1.1f));

		palla.Lancia(posizioneTemp, posizioneSpawn, velocitaPalla, this);
    }

    public void OnPress()
    {
        // The CPU's cannon is nobody's button, as on the mouse path above.
        if (cpu)
            return;

        premuto = true;
        giocatore.cannoneMoscio.enabled = false;
    }

    private void Premi()
    {
        // Runs after every human shot, clearing the pressed state and emptying the charge for the
        // next press.
        premuto = false;
        riempimentoCannone = 0.0f;
    }

    public void OnRelease()
    {
        if (cpu)
            return;

        // Any release on the screen reaches every cannon; only the one pressed fires.
        if (premuto)
            Spara();

        giocatore.cannoneMoscio.enabled = true;
    }

    private void Rilascia()
    {
        Spara(); //CHIAMATA A MANO PER SINGLEPLAYER
    }

    public void PrendiDanno()
    {
        controller.shaker.Shake(0.1f);

        if (controller.shaker.tween != null)
            controller.shaker.tween.timeScale = 1.0f / controller.velocitaSoldati;

        sfondoCastello.enabled = true;

        // Kills any running flash first, so that overlapping hits restart from the stored colour
        // instead of stacking.
        GodTween.killTween(tweenDanno);

        sfondoCastello.color = coloreSfondoCastelloIniziale;

        tweenDanno =
        GodTween.doColor(sfondoCastello.color, Color.Lerp(coloreSfondoCastelloIniziale, coloreDannoCastello, 0.25f), 0.1f).setOnUpdate
        (
            (Color value) =>
            {
                sfondoCastello.color = value;
            }
        );

        tweenDanno.setLoopPingPong(2);

        tweenDanno.setOnComplete
        (
            () =>
            {
                sfondoCastello.color = coloreSfondoCastelloIniziale;

                sfondoCastello.enabled = false;
            }
        );

        // Picks a battlement through the randomizer and swaps in a random broken sprite.
        int indiceMerletto = randomizerMerletti.RandomizeIntero();

        listaMerletti[indiceMerletto].sprite = spriteMerlettiRotti[Random.Range(0, spriteMerlettiRotti.Length)];
    }

    public void Polverone(Vector3 posizione)
    {
        Polverone polverone = (Polverone)poolPolverone.SpawnaObject(posizione, Quaternion.identity);

        polverone.finalScale = new Vector2(0.5f, 0.5f);

        polverone.timeToLive = 2.0f;
    }

    public void Spara()
    {
        StartCoroutine(SparaCoroutine());
    }

    IEnumerator SparaCoroutine()
    {
        // The landing point is computed only when the charge is full, so it uses the input
        // position at that moment, not at release.
        yield return new WaitUntil(() => riempimentoCannone > 0.99f);

        SpawnaSoldato(CalcolaPuntoDiArrivo());

        Premi();
    }

    Vector3 CalcolaPuntoDiArrivo(bool gizmos = false)
    {
        Vector3 v = Camera.main.ScreenToWorldPoint(GameUtility.GetInputPosition());
        v.z = 0.0f;

        Vector3 vettoreDirezionePalla = (v - transform.position).normalized;

        // Far end of the aim line, 20 units from the cannon toward the input point. This is
        // returned when no opponent is found.
        Vector3 posizioneTemp = transform.position + Vector3.Scale(vettoreDirezionePalla, new Vector3(20.0f, 20.0f, 20.0f));

        // Because i runs to max inclusive, risoluzioneRaycast 4 samples at 0, 5, 10, 15 and 20
        // units along the line.
        for (int i = 0, max = risoluzioneRaycast; i <= max; i++)
        {
            RaycastHit2D hit = default;

            if (gizmos)
                hit = Physics2D.Linecast(Vector2.Lerp(transform.position, posizioneTemp, (float)i / (float)max), posizioneTemp);
            else
                hit = Physics2D.CircleCast(Vector2.Lerp(transform.position, posizioneTemp, (float)i / (float)max), raggioCircleCast, vettoreDirezionePalla, lunghezzaRaggio, layerMaskSoldati);

			// A wider radius-2 overlap, offset by transform.up, collects the candidates checked at
			// this sample.
			List<RaycastHit2D> hitsInContsant = new List<RaycastHit2D>(Physics2D.CircleCastAll(Vector2.Lerp(transform.position + transform.up, posizioneTemp, (float)i / (float)max), 2.0f, vettoreDirezionePalla, 0.0f, layerMaskSoldati));

	        while (true) //Per tutti gli hit trovati :
	        {
                if (hitsInContsant.Count == 0)
                    break;

		        if (!hitsInContsant.Contains(hit))
				    hit = hitsInContsant[0];

		        if (hit || hitsInContsant.Count != 0)
		        {
                    if (gizmos)
			        {
				        Gizmos.DrawWireSphere(hit.point, raggioCircleCast);
				        Gizmos.DrawLine(hit.point, transform.position);
			        }

		            // Uses the hit's soldier, and if it has none, falls back to the front
		            // candidate. A candidate without Soldato is dropped and the loop goes on.
		            Soldato soldatoColpito = hit.collider.GetComponent<Soldato>();

                    if (soldatoColpito == null) //Controllo che la gameobject rilevata sia effettivamente un soldato
                    {
                        soldatoColpito = hitsInContsant[0].collider.GetComponent<Soldato>();

                        if (soldatoColpito == null)
                        {
                            hitsInContsant.Remove(hitsInContsant[0]);
                            continue;
                        }
                    }

		            // The first opponent found at the nearest sample wins, and the ball aims at
		            // that soldier's position.
		            if (IsSoldatoAvversario(soldatoColpito.gameObject))
			            return soldatoColpito.transform.position;
		        }

                hitsInContsant.Remove(hitsInContsant[0]);
	        }
        }

        if (gizmos)
        {
            Gizmos.color = Color.gray;

            Gizmos.DrawIcon(posizioneTemp, "Bussola.png", true, Color.yellow);
        }

        return posizioneTemp;
    }
    #endregion
}
