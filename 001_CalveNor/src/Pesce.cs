using UnityEngine;
 
public class Pesce : MonoBehaviour
{
    [Header("Velocità")]
    [ReadOnly] public float velocitaIdle;
    public float velocitaIdleMinima,velocitaIdleMassima,velocitaInseguimentoMassima;
    public float velocitaLerpRotazione;
    public float sogliaPresoDallaCanna;
    private Vector3 direzioneIniziale;
    
    [Header("Pendoli")]
    public Pendolo pendoloCorpo; 
    public Pendolo pendoloCoda; 
    public float velocitaMassimaAnimazionePendolo;
    public float velocitaPendoloCorpoMinima; 
    public float velocitaPendoloCodaMinima; 

    [Header("Suoni")]
    public AudioClip suonoPreso;

    public CannaDaPesca cannaDaPescaRossa,cannaDaPescaBlu;
    public CircleCollider2D collisore;

    /// <summary>
    /// The fish's kind and the wider kind it belongs to; either may be missing.
    /// </summary>
    [Header("Pesca")]
    public InfoObject tipoInformazione,SottoCategoriaInformazione;
    /// <summary>
    /// Where a hook takes the fish: the CPU's hook goes straight there.
    /// </summary>
    public Transform posizioneAmo;
    /// <summary>
    /// How many times a hook has taken the fish.
    /// </summary>
    [ReadOnly] public int pescatori;
    /// <summary>
    /// A hook has taken it: it can no longer get away, and reeled in to the rod it is caught.
    /// </summary>
    [ReadOnly] public bool alPuntoDiFuga;
    private float velocitaPendoloCorpoIniziale,velocitaPendoloCodaIniziale;
    private Vector3 coordinataDiMorte;
    private Vector3 posizioneLastFrame;
    private float velocita,velocitaInseguimento;
    private bool isAmmaliato,isPescato=false;
    
    private GiocatorePesca ammaliatore;
    private Direzione direzione;

    

    // Start is called before the first frame update
    private void Start()
    {
        direzioneIniziale=transform.right;
        // Each fish gets its own idle speed between the two bounds, rolled once.
        velocitaIdle=Random.Range(velocitaIdleMinima,velocitaIdleMassima);
        velocitaInseguimento=velocitaInseguimentoMassima;
        // Starting wobble speeds are kept as the upper end of the speed-driven range and as reset
        // values.
        velocitaPendoloCorpoIniziale=pendoloCorpo.GetVelocita();
        velocitaPendoloCodaIniziale=pendoloCoda.GetVelocita();
        posizioneLastFrame=transform.position;
    }

    /// <summary>
    /// Reuses the same fish: clears lure and catch state, re-enables the collider and restores
    /// starting wobble speeds before reactivating.
    /// </summary>
    public void Resetta(Vector3 direzione,Vector3 coordinataDiMorte)
    {
        transform.position=coordinataDiMorte;  
        transform.right=direzione;
        this.direzioneIniziale=direzione;
        
        this.isPescato=false;
        this.isAmmaliato=false;
        this.ammaliatore=null;
        this.alPuntoDiFuga=false;
        this.pescatori=0;
        this.collisore.enabled=true;
        this.velocitaInseguimento=velocitaInseguimentoMassima;
        this.pendoloCorpo.SetVelocita(velocitaPendoloCorpoIniziale);
        this.pendoloCoda.SetVelocita(velocitaPendoloCodaIniziale);
        this.gameObject.SetActive(true);
    }

    // Update is called once per frame
    private void Update()
    {   Vector3 direzioneMovimento;

        if(isAmmaliato==false){
            if(isPescato==false){
                //non ammlato e non pescato 
                direzioneMovimento = this.direzioneIniziale;
                this.velocitaInseguimento=this.velocitaInseguimentoMassima;
            }else{
                // Reeling pulls toward the red rod's tip even when the blue player caught the
                // fish; the offset is halved, which only shortens the vector the heading lerps
                // toward.
                direzioneMovimento=(this.cannaDaPescaRossa.punta.transform.position- (this.transform.position+transform.right))/2f;            
                this.velocitaInseguimento=this.velocitaInseguimentoMassima+this.cannaDaPescaRossa.velocita;
            }
        }else{
            //ammaliato 
            direzioneMovimento=(this.ammaliatore.posizione- (this.transform.position+transform.right));
        }

        // Chase speed applies whenever lured or hooked; only a free fish uses its random idle
        // speed.
        this.velocita = (this.isAmmaliato || this.isPescato) ? this.velocitaInseguimento : this.velocitaIdle;
        this.transform.position += transform.right * Time.deltaTime*this.velocita;
        // Turning is smoothed, so the fish moves along its current facing and curves toward the
        // target instead of snapping.
        this.transform.right=Vector3.Lerp(this.transform.right,direzioneMovimento,this.velocitaLerpRotazione*Time.deltaTime);

        //aggiorna animazione pendoli
        float velocitaAttuale = Time.deltaTime>0f ? Vector3.Distance(this.posizioneLastFrame,this.transform.position)/Time.deltaTime : 0f;
        // Actual speed over the animation ceiling, capped at 1: at half the ceiling the wobble
        // sits halfway between minimum and starting speed.
        float rapportoVelocita = Mathf.Clamp01(velocitaAttuale/velocitaMassimaAnimazionePendolo);
        pendoloCorpo.SetVelocita(Mathf.Lerp(velocitaPendoloCorpoMinima,velocitaPendoloCorpoIniziale,rapportoVelocita));
        pendoloCoda.SetVelocita(Mathf.Lerp(velocitaPendoloCodaMinima,velocitaPendoloCodaIniziale,rapportoVelocita));
        
        this.posizioneLastFrame=this.transform.position;
    }
    private void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(transform.position,sogliaPresoDallaCanna);
    }
    public void Pescato(GiocatorePesca giocatore){
        CannaDaPesca cannaCheHaPescato = (giocatore is GiocatoreRosso ? this.cannaDaPescaRossa:this.cannaDaPescaBlu);
        StartCoroutine(Corutina());
        System.Collections.IEnumerator Corutina(){
            // Waits roughly the time to cover the grab radius at chase plus rod speed, e.g. 1.5 /
            // (3 + 2) = 0.3 s; a zero total divides to infinity.
            yield return new WaitForSeconds(sogliaPresoDallaCanna / (velocitaInseguimento+cannaCheHaPescato.velocita));
            AudioSource.PlayClipAtPoint(this.suonoPreso,this.transform.position);
            this.gameObject.SetActive(false);
            Debug.Log("Pescato!");
            this.isPescato=true;
            this.collisore.enabled=false;
        }
    }
    /// <summary>
    /// Past its escape limit the fish has swum out of the field where the rods are cast: no hook
    /// takes it there, and the CPU leaves it.
    /// </summary>
    public bool SuperatoLimiteFuga(){
        return this.cannaDaPescaRossa.controller.limitiCampo.IsPositionOutside(this.transform.position);
    }
    /// <summary>
    /// A hook has taken the fish.
    /// </summary>
    public void Scossa(){
        this.pescatori++;
    }
    private void OnTriggerEnter2D(Collider2D collider){
        // Once lured, the fish keeps its first player and ignores later contacts.
        if(this.isAmmaliato)
            return;
        // Red is checked first; a collider with neither component leaves the fish unaffected.
        GiocatorePesca giocatore = (collider.TryGetComponent(out GiocatoreRosso giocatoreRosso) ? (GiocatorePesca)giocatoreRosso : collider.GetComponent<GiocatoreBlu>());
        if(giocatore!=null){
            this.isAmmaliato=true;
            this.ammaliatore=giocatore;
            giocatore.Ammaliato(this);
        }
    }
}
