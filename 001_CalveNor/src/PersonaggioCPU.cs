using UnityEngine;
using Firebase.RemoteConfig;
using Firebase;

/// <summary>
/// Steers the CPU player: picks a chase or flee target, sidesteps wet grass and stops when
/// something other than a BoxCollider2D lies ahead.
/// </summary>
public class PersonaggioCPU : MonoBehaviour
{
    public enum Stato { Chase, Runaway, Wander }
    public Stato stato;

    [Header("Raycasting")]
    [Tooltip("Lunghezza raycast utilizzato per scansionare i possibili percorsi")]
    public float lunghezzaRaycastPrevisione = 3.0f;
    [Tooltip("Ogni quanti secondi il PNG cambia idea sul percorso")]
    public float frequenzaAggiornamento = 0.2f;
    [Tooltip("Quante direzioni proverà a trovare il raycast di possibili percorsi")]
    public int risoluzioneDirezioniRaycast = 16;
    [Tooltip("Se la differenza tra due direzioni (direzione, direzioneMigliore) è minore di questa soglia, le direzioni vengono considerate parallele e la direzione migliore non viene cambiata")]
    public float sogliaDirezioneParallela = 0.1f;
    [Tooltip("Raggio utilizzato per il CircleCast")]
    public float raggioCircleCast = 0.5f;
    [Tooltip("Accuratezza delle decisioni prese dal PNG")]
    [Range(0, 1)]
    public float percentualeAccuratezza = 0.75f;
    [Tooltip("Angolo")]
    public float angoloErroreMassimo;
    [Tooltip("Layer chiamati dai raycast")]
    public LayerMask layerMask;

    
    [Header("Variabili di stato aggiornate dall'IA")]
    [ReadOnly]
    public Vector2 direzioneAttuale;

    [Header("Obiettivi")]
    public Transform targetChase;
    public Transform targetRunaway;

    Vector2 posizioneChase;
    Vector2 posizioneRunaway;

    // timer per gestire la frequenze di aggiornamento
    float timerFrequenzaAggiornamento = 0;

    /// <summary>
    /// Effettua i raycast e aggiorna la direzione migliore
    /// </summary>
    public Vector2 Aggiorna()
    {
        // impostiamo la posizione dei target in modo che siano assoluti e siano indipendenti dal parent
        // del target
        // soltanto se è presente il target
        if (targetChase != null)
            posizioneChase = targetChase.position;

        if (targetRunaway != null)
            posizioneRunaway = targetRunaway.position;

        // a ogni aggiornamento ricalcola la direzione migliore
        timerFrequenzaAggiornamento -= Time.deltaTime;
        if (timerFrequenzaAggiornamento <= 0)
        {
            timerFrequenzaAggiornamento = frequenzaAggiornamento;
            TrovaPercorso(risoluzioneDirezioniRaycast);
        }

        return direzioneAttuale;
    }

    /// <summary>
    /// Trova il percorso migliore da intraprendere per inseguire o scappare dal target
    /// </summary>
    /// <param name="risoluzione">Numero di raggi usati per creare il percorso</param>
    /// <param name="sensoOrario">Se attivo, controlla tutte le direzioni in senso orario, altrimenti in senso anti-orario</param>
    public Vector2 TrovaPercorso(int risoluzione = 16, bool sensoOrario = true)
    {
        // calcolo della direzione migliore in base allo stato del personaggio
        Vector2 direzioneAgente = RotateBy(transform.right, 90).normalized;

        // direzione obiettivo
        Vector2 direzioneObiettivo = Vector2.zero;

        // lista percorsi
        Vector2[] direzioni = new Vector2[risoluzione];

        // il target migliore attuale
        Vector2 targetMigliore = Vector2.zero;

        // guardo se ci sono rocce fastidiose davanti
        Ray ray = new Ray(transform.position, transform.right.normalized);
        // The ray is cast before the target is chosen, and its length scales with screen size
        // through MoltiplicaGrandezzaSchermo.
        RaycastHit2D[] hits = Physics2D.RaycastAll(ray.origin, ray.direction, 37.34f.MoltiplicaGrandezzaSchermo());

        // trova quale target ha la distanza minore dall'agente
        switch (stato) {
            case Stato.Chase:
                if (Vector2.Distance(transform.position, posizioneChase) > Vector2.Distance(transform.position, posizioneRunaway))
                {
                    targetMigliore = posizioneRunaway;
                    stato = Stato.Runaway;
                }
                else
                    targetMigliore = posizioneChase;
                break;

            case Stato.Runaway:
                if (Vector2.Distance(transform.position, posizioneChase) < Vector2.Distance(transform.position, posizioneRunaway))
                {
                    targetMigliore = posizioneChase;
                    stato = Stato.Chase;
                }
                else
                    targetMigliore = posizioneRunaway;
                break;

            case Stato.Wander:
                targetMigliore = posizioneRunaway;
                break;
        }

        // verso il target, dalla posizione dell'agente
        direzioneObiettivo = (targetMigliore - (Vector2)transform.position).normalized;

        // direzione per evitare erba bagnata nei pressi
        Vector2 SfuggiErbaBagnata = Vector2.zero;

        // guardo se vede erba bagnata
        if(GetComponent<GiocatoreKingYard>().isRallentato && Physics2D.Raycast(transform.position, direzioneObiettivo, 2).collider != null && Physics2D.Raycast(transform.position, direzioneObiettivo, 2).collider.tag == "Erba")
        {
            // ruota di 90° col target più lontano
            SfuggiErbaBagnata = RotateBy(direzioneObiettivo.normalized, 90 * (posizioneChase.y > posizioneRunaway.y ? 1 : -1));
        }

        // vedi miriade di direzioni
        for (int i = 0; i < risoluzione; i++)
        {
            // angolo di gradazione della rotazione
            float angolo = 360f / risoluzione * (sensoOrario ? 1 : -1);

            // misuro RotateAngle delle direzioni
            // direzioni disponibili
            // 0 round = sinistra dell'agente
            // 0.25 round = davanti all'agente
            // 0.50 round = destra dell'agente
            // 0.75 round = dietro all'agente

            // Calcolo "pesatura" della direzione in base all'angolo e all'inclinazione del personaggio
            // dirigi le direzioni nella direzione del target
            direzioni[i] = RotateBy(direzioneAgente, angolo * (i + 2)) + SfuggiErbaBagnata;
        }

        //  per ogni direzione
        for (int i = 0; i < risoluzione; i++)
        {
            // delta x
            float deltaX = direzioni[i].x - direzioneAgente.x;

            // delta y
            float deltaY = direzioni[i].y - direzioneAgente.y;

            // angolo
            float angoloPiccolo = Mathf.Atan2(deltaY, deltaX);

            // gira in maniera migliore
            if (angoloPiccolo < 360 + angoloErroreMassimo && angoloPiccolo > angoloErroreMassimo)
            {
                // modifico la direzione attuale in quella migliore
                direzioneObiettivo = direzioni[i];
            }
        }

        // Any non-box collider ahead makes the agent stop entirely for this update.
        foreach(RaycastHit2D hit in hits)
        {
            // non muoverti più se stai sbattendo
            if(hit.collider.GetType() != typeof(BoxCollider2D))
            {
                direzioneObiettivo = Vector2.zero;
                break;
            }
        }

        // la imposto come direzione attuale dal provider
        direzioneAttuale = direzioneObiettivo;

        // torno
        return direzioneAttuale;
    }

    /// <summary>
    /// Imposta lo stato attuale dell'agente
    /// </summary>
    public void CambiaStato(Stato stato)
    {
        this.stato = stato;
    }

    /// <summary>
    /// Controlla se il PNG sta inseguendo
    /// </summary>
    public bool IsInseguendo()
    {
        return stato == Stato.Chase;
    }

    /// <summary>
    /// Controlla se il PNG sta fuggendo
    /// </summary>
    public bool IsFuggendo()
    {
        return stato == Stato.Runaway;
    }

    /// <summary>
    /// Controlla se il PNG sta vagando
    /// </summary>
    public bool IsVagando()
    {
        return stato == Stato.Wander;
    }

    /// <summary>
    /// Disegna i gizmo
    /// </summary>
    void OnDrawGizmos()
    {
        // This runs the full TrovaPercorso, so drawing gizmos in the editor also changes stato and
        // direzioneAttuale.
        if(targetChase != null)
        {
            Vector2 direzione = TrovaPercorso(risoluzioneDirezioniRaycast, true);
            Gizmos.color = Color.blue;
            Gizmos.DrawRay(transform.position, (transform.position - (Vector3)posizioneChase).normalized * -2.5f.MoltiplicaGrandezzaSchermo());
            Gizmos.color = Color.red;
            Gizmos.DrawRay(transform.position, (transform.position - (Vector3)posizioneRunaway).normalized * -2.5f.MoltiplicaGrandezzaSchermo());
            Gizmos.color = Color.white;
            Gizmos.DrawRay(transform.position, (stato != Stato.Runaway ? direzione : -direzione) * 3);
        }
    }

    /// <summary>
    /// Ruota un vettore 2D di un angolo a piacere
    /// </summary>
    /// <param name="bUseRadians">Se attivo, l'angolo passato verrà considerato come un angolo in Radianti</param>
    Vector2 RotateBy(Vector2 v, float a, bool bUseRadians = false)
    {
        float s;
        float c;

        if (bUseRadians)
        {
            s = Mathf.Sin(a);
            c = Mathf.Cos(a);
        }   
        else
        {
            s = Mathf.Sin(a / Mathf.Rad2Deg);
            c = Mathf.Cos(a / Mathf.Rad2Deg);
        }

        return new Vector2(c * v.x - s * v.y,
                           s * v.x + c * v.y);
    }
}
