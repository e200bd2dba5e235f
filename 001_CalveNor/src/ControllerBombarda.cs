/*
 * Runs one two-cannon match: it prepares both cannons, raises soldier speed, spawn rate and
 * pendulum speed with elapsed time, and spawns paired soldiers that cross the field toward each
 * other. fase gates everything, going from 1 at Start to 2 once both soldier pools report ready,
 * and to 0 on victory. While fase is 0, Update does nothing.
 */
using System.Collections;
using UnityEngine;

public class ControllerBombarda : ControllerLivello {
    //--------------------------------------------------
    // VARIABILI
    //--------------------------------------------------

    [Header("Valori Easy")]
    public float velocitaSoldatiMinima;

    public float velocitaSoldatiMassima;
    [ReadOnly] public float velocitaSoldati;
    public float sogliaSpawn;
    public int vitaIniziale;

    public float tempoPerDifficoltaMassima;
    public AnimationCurve curvaAumentoDifficolta;
    public Vector2 intervalloTempoSpawn;
    public Vector2 intervalloVelocitaPendolo;

    [Header("Campo")]
    public Transform puntoCampoAltoSinistra;
    public Transform puntoCampoBassoDestra;

    public Bombarda giocatoreRosso;
    public Bombarda giocatoreBlu;

    public Shaker shaker;

    [Header("Partita")]
    public bool aumentoDifficolta;

    /// <summary>
    /// 0 before the start and once a castle has fallen: nothing goes on; 1 while the soldiers'
    /// pools fill: time runs but no soldier is sent; 2 while the soldiers are sent.
    /// </summary>
    [ReadOnly] public int fase;

    [Header("Debug")]
    [SerializeField, ReadOnly] float tempoGiocoNormalizzato;
    [SerializeField, ReadOnly] float difficoltaGiocoNormalizzato;
    [SerializeField, ButtonInspector, EnableInPlayMode] bool inspector_bottone_35;

    //--------------------------------------------------
    // VARIABILI PRIVATE
    //--------------------------------------------------

    float timerSpawn;
    float timer;
    
    //--------------------------------------------------
    // METODI
    //--------------------------------------------------

    public override void Start ()
    {
		base.Start();

        // Only the blue cannon can be given to the CPU, and this must be set before Inizializza.
        giocatoreBlu.cpu = CPU;
		giocatoreBlu.Inizializza();
        giocatoreRosso.Inizializza();

        // tempoGiocoNormalizzato is still 0 here unless serialized, so soldiers start at the
        // minimum speed.
        velocitaSoldati = Mathf.Lerp(velocitaSoldatiMinima, velocitaSoldatiMassima, tempoGiocoNormalizzato);

        fase = 1;
        StartCoroutine(AttendiPoolSoldati());
    }

    IEnumerator AttendiPoolSoldati()
    {
        yield return new WaitUntil(() => giocatoreRosso.poolSoldati.inizializzato && giocatoreBlu.poolSoldati.inizializzato);
        fase = 2;
    }

    /// <summary>
    /// A fallen castle stops the field.
    /// </summary>
    public override void Vittoria(Giocatore giocatore, float tempoAttesa = 0)
    {
        fase = 0;
        base.Vittoria(giocatore, tempoAttesa);
    }

    private void Update ()
    {
        if (fase == 0)
            return;

        if (aumentoDifficolta)
        {
            // Not clamped, but Mathf.Lerp clamps its t, so speeds and intervals stop changing once
            // timer passes tempoPerDifficoltaMassima.
            tempoGiocoNormalizzato          = timer / tempoPerDifficoltaMassima;

            difficoltaGiocoNormalizzato     = curvaAumentoDifficolta.Evaluate(tempoGiocoNormalizzato);

            velocitaSoldati = Mathf.Lerp(velocitaSoldatiMinima, velocitaSoldatiMassima, tempoGiocoNormalizzato);
            sogliaSpawn = Mathf.Lerp(.05f, .2f, tempoGiocoNormalizzato);

            timer += Time.deltaTime;
        }

        // With intervalloTempoSpawn (3, 1) and t 0.5, a wave spawns every 2 s. During fase 1 this
        // timer keeps growing, so the first wave comes on the first frame of fase 2.
        if (timerSpawn > Mathf.Lerp(intervalloTempoSpawn.x, intervalloTempoSpawn.y, tempoGiocoNormalizzato))
            SpawnaSoldati();

        timerSpawn += Time.deltaTime;

        // Each pendulum's speed is handed to Bounceful.BounceOutIn with the time-scaled target
        // from intervalloVelocitaPendolo and 0.1.
        giocatoreBlu.pendolo.velocita = Bounceful.BounceOutIn(giocatoreBlu.pendolo.velocita, Mathf.Lerp(intervalloVelocitaPendolo.x, intervalloVelocitaPendolo.y, tempoGiocoNormalizzato), 0.1f);
        giocatoreRosso.pendolo.velocita = Bounceful.BounceOutIn(giocatoreRosso.pendolo.velocita, Mathf.Lerp(intervalloVelocitaPendolo.x, intervalloVelocitaPendolo.y, tempoGiocoNormalizzato), 0.1f);
    }

    public void SpawnaSoldati()
    {
        // Returns before resetting timerSpawn, so the waiting time is kept for the first wave.
        if (fase == 1)
            return;

        timerSpawn = 0f;

        // Red's soldier starts 3 units below the top edge and blue's 3 units above the bottom
        // edge, each at a random x. Each soldier's destination is the other's starting point.
        Vector3     posizione1 = new Vector3(Random.Range(puntoCampoAltoSinistra.position.x, puntoCampoBassoDestra.position.x), puntoCampoAltoSinistra.position.y - 3f, 0f),
                    posizione2 = new Vector3(Random.Range(puntoCampoAltoSinistra.position.x, puntoCampoBassoDestra.position.x), puntoCampoBassoDestra.position.y + 3f, 0f);

        Soldato soldato1 = (Soldato)giocatoreRosso.poolSoldati.SpawnaObject(posizione1, Quaternion.identity);

        // Ownership is set here, and Bombarda checks it to tell opponents from its own soldiers.
        soldato1.bombardaGenitrice = giocatoreRosso;

        soldato1.Spawna(posizione1, Vector3.zero, velocitaSoldati);
        soldato1.destination = posizione2;


        Soldato soldato2 = (Soldato)giocatoreBlu.poolSoldati.SpawnaObject(posizione2, Quaternion.identity);

        soldato2.bombardaGenitrice = giocatoreBlu;

        soldato2.Spawna(posizione2, Vector3.zero, velocitaSoldati);
        soldato2.destination = posizione1;
    }

    public Bombarda PrendiGiocatoreInverso(Bombarda bombarda)
    {
        // Any argument other than the red cannon, null included, yields the red cannon.
        return bombarda == giocatoreRosso ? giocatoreBlu : giocatoreRosso;
    }
    //--------------------------------------------------
}
