using UnityEngine;

public class ControllerFishing : ControllerLivello
{
    public CannaDaPesca cannaBlu; // Riferimento della canna del Giocatore 1
    public CannaDaPesca cannaRossa; // Riferimento della canna del Giocatore 2
    /// <summary>
    /// I pesci da pescare viaggiano a velocità randomica in intervallo di secondi stabilito
    /// </summary>
    public Vector2 sogliaTimerPesceLimiti = new Vector2(1f, 2f); // Lo spawn del pesce si gestisce in base a quanto bassa è la velocità della corrente dei pesci
    public Vector2 sogliaTimerMedusaLimiti = new Vector2(2f, 3f); // Lo spawn del pesce si gestisce in base a quanto bassa è la velocità della corrente della medusa
    [ReadOnly] public float sogliaTimerPesce = 0f; // Soglia Timer Pesce Effettiva
    [ReadOnly] public float sogliaTimerMedusa = 0f; // Soglia Timer Medusa Effettiva
    public Box limitiCampo; //Area dove viene lanciata la canna
    public Transform spawnPesciDestra; // Direzione del pesce
    public Transform spawnPesciSinistra; // Direzione del pesce
    public PoolSystem poolPesci;
    public Medusa medusa;
    /// <summary>
    /// The round in play, with the kind of fish it asks for; no fish come without one.
    /// </summary>
    public ScenaPesca scenaAttuale;
    public TimeMachine timeMachine = new TimeMachine();

    float timerSpawnPesce = 0f;
    float timerSpawnMedusa = 0f;

    [ButtonInspector] [SerializeField] bool inspector_bottone_15;
    [ButtonInspector] [SerializeField] bool inspector_bottone_18;

    public override void Start()
    {
        // The base start must run first, as it may set scenaAttuale, which Update needs before
        // spawning.
        base.Start(); // Chiama Precedente

        // Impostazione Timer
        sogliaTimerPesce = Random.Range(sogliaTimerPesceLimiti.x, sogliaTimerPesceLimiti.y);
        sogliaTimerMedusa = Random.Range(sogliaTimerMedusaLimiti.x, sogliaTimerMedusaLimiti.y);

        // Overrides the value drawn from sogliaTimerPesceLimiti, so the first fish appears after
        // 0.5 to 1 second; later ones use the limits.
        sogliaTimerPesce = Random.Range(0.5f,1f);
    }

    /// <summary>
    /// Against the CPU the blue rod casts and reels by itself, and takes no finger.
    /// </summary>
    public override void Inizializza()
    {
        cannaBlu.CPU = CPU;
        cannaBlu.GetComponent<Collider2D>().enabled = !CPU;
    }

    void Update()
    {
        // Se possibile gestisco la creazione dei pesci
        if (scenaAttuale != null)
        {
            // Controllo timer spawn del pesce in base alla variabile di velocità appositamente messa per controllarla, che cambia mentre cambia la velocità del campo scroll
            timerSpawnPesce = timerSpawnPesce + Time.deltaTime;
            // Each spawn restarts its timer from zero, so leftover time past the threshold is
            // dropped.
            if (sogliaTimerPesce <= timerSpawnPesce)
            {
                SpawnaPesce();
                // The next interval is drawn again each time, so fish arrive between 1 and 2
                // seconds apart with the default limits.
                sogliaTimerPesce = Random.Range(sogliaTimerPesceLimiti.x, sogliaTimerPesceLimiti.y);
                timerSpawnPesce = 0f;
            }
            // Controllo timer spawn della medusa in base alla variabile di velocità appositamente messa per controllarla, che cambia mentre cambia la velocità del campo scroll
            timerSpawnMedusa = timerSpawnMedusa + Time.deltaTime;
            if (sogliaTimerMedusa <= timerSpawnMedusa)
            {
                SpawnaMedusa();
                sogliaTimerMedusa = Random.Range(sogliaTimerMedusaLimiti.x, sogliaTimerMedusaLimiti.y);
                timerSpawnMedusa = 0f;
            }
        }
    }

    /// <summary>
    /// SCARTATO: Il pescare è un effetto di scorciatoia usato dalla modalità storia in pendant
    /// </summary>
    /// <param name="giocatore"></param>
    public void Punto(Giocatore giocatore)
    {
        if(giocatore == Giocatore.Giocatore1)
        {
            cannaBlu.Punto();
        }
        else if(giocatore == Giocatore.Giocatore2)
        {
            cannaRossa.Punto();
        }
    }

    /// <summary>
    /// Gestisce direzione e spawn del pesce prendendo dalla pool 
    /// </summary>
    public void SpawnaPesce()
    {
        // Spawno il pesce
        PreparaPesce(poolPesci.spawn(spawnPesciSinistra.position, spawnPesciDestra));
    }

    /// <summary>
    /// A fish the pool gives again after a catch still has that catch on it (its collider off, lured
    /// by the old hook): it starts over, free, the way the pool turned it. A fish never taken out
    /// before is left to its own Start.
    /// </summary>
    public void PreparaPesce(GameObject oggettoPesce)
    {
        Pesce pesce = oggettoPesce.GetComponent<Pesce>();
        if (!pesce.collisore.enabled)
        {
            pesce.Resetta(oggettoPesce.transform.right, oggettoPesce.transform.position);
        }
    }

    /// <summary>
    /// Gestisce Bolle, direzione e spawn della medusa
    /// </summary>
    public void SpawnaMedusa()
    {
        // Spawno la medusa
        float direzione = Random.Range(0f, 1f) > 0.5f ? -1f : 1f;
        // A jellyfish going left starts on the right and one going right starts on the left.
        Vector3 posizione = direzione < 0 ? spawnPesciDestra.position : spawnPesciSinistra.position;
        // The start position is also passed as the death coordinate, so Medusa measures its
        // distance from where it appeared.
        medusa.Spawna(posizione, new Vector3(direzione, 0, 0), posizione);
    }

    void OnDrawGizmos()
    {
        if(limitiCampo == null)
        {
            return;
        }
        limitiCampo.DrawGizmos();
    }
}
