/*
 * Drives one frog that either a player or a CPU timer makes jump. Each accepted jump request picks
 * one of three outcomes with equal chance: bite the nearest insect in mouth range, leap onto a
 * dead insect (or hop in place if none), or jump to a random nearby lily pad (or leap straight up,
 * loosening nearby pads, if none is within 6 units). After any outcome it reports the points to
 * GameManager unless entrocca is set, plays a splash sound and accepts new jumps again. Touching a
 * trigger tagged "Acqua" runs Subisci, SubisciCoroutine, Muori and Rinasci in that order, which
 * hides the frog and then respawns it on its pad. Start colours the frog and also runs Rinasci, so
 * the frog first appears at the spawn pad after 0.6 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Rana : MonoBehaviour {

    [Header("Globali")]
    public bool cpu;
    public GiocatoreRana giocatore;
    public Color coloreRosso, coloreBlu;
    /// <summary>
    /// layerMaskNinfee filters the pad search for random jumps; layerMaskInsetti filters the insect
    /// search around the mouth.
    /// </summary>
    public LayerMask layerMaskNinfee, layerMaskInsetti;
    /// <summary>
    /// distanzaMassimaSalto is passed as the DOJump height (halved for pad jumps) and is drawn as a
    /// gizmo radius; velocitaSalto is the tween duration in seconds.
    /// </summary>
    public float distanzaMassimaSalto, velocitaSalto;
    public float raggioRana;
    public AnimationCurve curvaSalto;


    [Header("Riferimenti")]
    public ControllerRane controller;
    public Collider2D myCollider;
    public Transform posizioneBocca, ninfeaSopra;
    public Rotazione scriptRotazione;
    
    public Transform posizioneNinfeaSpawn, posizioneNascostaSpawn;
    public Animator animator;
    public ParticleSystem splashAcqua;
    public AudioClip[] suoni, suonoSplash, suoniSlurp;
    public AudioClip suonoCapocciata;
    [Header("Ref materiali e oggetti")]
    public SpriteRenderer[] partiDaColorare;

    /// <summary>
    /// Kept so Muori can kill a jump that is still running.
    /// </summary>
    private DG.Tweening.Tween tweenSalto;
    /// <summary>
    /// The CPU adds frame time to timerAzioneCPU until it reaches sogliaAzioneCPU, then tries a
    /// jump and draws a new threshold.
    /// </summary>
    private float timerAzioneCPU, sogliaAzioneCPU;
    /// <summary>
    /// isJumping is true only while a jump tween runs, while saltoInCorso spans the whole
    /// coroutine, including waits; Salta rejects requests if either is set.
    /// </summary>
    [ReadOnly]public bool isJumping;
    private bool isMorto;
    /// <summary>
    /// Stays true while the sinking sequence runs, so repeated water contacts don't start it twice.
    /// </summary>
    [ReadOnly]public bool subisciCollisione;
    /// <summary>
    /// The current waiting window for the insect-biting outcome.
    /// </summary>
    private float timerAttesa, sogliaAttesa;
    private bool saltoInCorso;
    
    // Start is called before the first frame update
    void Start(){
        isJumping=false;
        isMorto=false;
        
        if(cpu){
            ImpostaSogliaCPU();
        }

        ColoraRana();

        StartCoroutine(Rinasci());
    }

    void ImpostaSogliaCPU(){
        // The float overload includes both ends, so the CPU tries to jump every 0.1 to 0.95
        // seconds.
        sogliaAzioneCPU= Random.Range(0.1f,0.95f); 
    }

    // Update is called once per frame
    void Update(){
        if(isMorto){
            return;
        }

        // The CPU skips the turn check in Salta. The timer resets even when Salta rejects the call
        // because a jump is still running, so that attempt is dropped.
        if (cpu){
            timerAzioneCPU+= Time.deltaTime;
            if(timerAzioneCPU>=sogliaAzioneCPU){
                Salta();
                timerAzioneCPU=0;
                ImpostaSogliaCPU();
            }
            return;
        }
    }
        
    public void Salta(){
        if(GameManager.gameOver || isJumping || saltoInCorso || (!cpu&&GameManager.turno!=giocatore.ordinalIngioco)){
            return;
        }
        // Set before the coroutine starts, so a second call in the same frame is rejected.
        saltoInCorso=true;
        StartCoroutine(SaltaCoroutine());
    }

    IEnumerator SaltaCoroutine(){
            yield return new WaitForSeconds(Random.Range(0.01f,0.15f));
            // The int overload excludes the max, giving 0, 1 or 2.
            int scelta = Random.Range(0,3);
            //0-> salto e prendo un insetto
            //1-> salto su un insetto morto
            //2-> salto e basta.
            // ho una pari probabilità per i tre avvenimenti
            int punteggio=0;
            if(scelta==0){
                //prendi insetto
                //scegli preda
                timerAttesa=0;
                // The first window lasts 0.5 to 4 seconds. Time only advances in the inner wait
                // loop, and setting entrocca ends both loops at once.
                sogliaAttesa=Random.Range(0.5f,4.0f);
                while( !GameManager.entrocca && timerAttesa<sogliaAttesa){
                    // Picks the collider nearest the mouth; min stays -1 when nothing overlaps.
                    Collider2D[] co= Physics2D.OverlapCircleAll(posizioneBocca.position,GameManager.raggioBocca,layerMaskInsetti);
                    int min=-1;
                    float distanzaMin=0;
                    for(int i=0;i<co.Length;i++){
                        float val=Vector2.Distance(co[i].transform.position, posizioneBocca.position);
                        if (min==-1 || val<distanzaMin){
                            min=i;
                            distanzaMin=val;
                        }
                    }
                    
                    // The result is null when there is no overlap or the nearest collider has no
                    // Insetto, and then no jump happens.
                    Insetto insetto = min>=0 ? co[min].GetComponent<Insetto>() : null;
                    if(insetto!=null){
                        Vector2 pos = new Vector2(insetto.transform.position.x, insetto.transform.position.y);
                        tweenSalto = transform.DOJump(pos,distanzaMassimaSalto,1,velocitaSalto).SetEase(curvaSalto);
                        isJumping=true;
                        //attendo che salto finisca
                        yield return tweenSalto.WaitForCompletion();
                        // Aliveness is checked before GetMorso, so only an insect still alive at
                        // landing scores a point.
                        if(insetto.inVita) punteggio++;
                        insetto.GetMorso();
                        isJumping=false;
                        timerAttesa=0;
                        // After a bite the wait shrinks to 0.2 to 0.7 seconds.
                        sogliaAttesa=Random.Range(0.2f,0.7f);
                    }
                    while( !GameManager.entrocca && timerAttesa<sogliaAttesa){
                        timerAttesa+=Time.deltaTime;
                        yield return null;                        
                    }
                }
            } else if (scelta==1){
                // One bound is a float, so the float overload gives a delay of 0.01 to 1 second.
                yield return new WaitForSeconds(Random.Range(0.01f,1));
                //scegli preda morta
                List<Insetto> insetti = new List<Insetto>();
                foreach (Insetto insetto in GameManager.Instance.Insetti) {
                    if(!insetto.inVita){
                        insetti.Add(insetto);
                    }
                }
                if(insetti.Count>0){
                    //vai su un morto
                    int ranInsetto = Random.Range(0,insetti.Count);
                    Vector2 pos= new Vector2(insetti[ranInsetto].transform.position.x, insetti[ranInsetto].transform.position.y);
                    tweenSalto = transform.DOJump(pos,distanzaMassimaSalto,1,velocitaSalto).SetEase(curvaSalto);
                    isJumping=true;
                    //attendo che salto finisca
                    yield return tweenSalto.WaitForCompletion();
                    isJumping=false;
                    GetComponent<AudioSource>().PlayOneShot(suonoCapocciata,7f);
                    punteggio=0;
                } else {
                    // With no dead insect the frog hops in place with a fixed height of 2.
                    tweenSalto = transform.DOJump(transform.position,2,1,velocitaSalto).SetEase(curvaSalto);
                    isJumping=true;
                    //attendo che salto finisca
                    yield return tweenSalto.WaitForCompletion();
                    isJumping=false;
                    GetComponent<AudioSource>().PlayOneShot(suonoCapocciata,7f);
                    punteggio=0;
                }
            }else {
                //spara un salto a caso
                System.Guid id=System.Guid.NewGuid();
                
                // Looks for pads within 6 units of the mouth, a wider radius than raggioBocca.
                Collider2D[] co=Physics2D.OverlapCircleAll(posizioneBocca.position,6f,layerMaskNinfee);
                if(co.Length==0){
                    // No pad in range: every nearby pad body other than the frog's own is made Dynamic
                    // before the vertical leap, so the water can push the pads.
                    Collider2D[] c=Physics2D.OverlapCircleAll(posizioneBocca.position,GameManager.raggioBocca);
                    
                    foreach(Collider2D cc in c){
                        if(cc.attachedRigidbody != null && cc.attachedRigidbody != myCollider.attachedRigidbody && cc.attachedRigidbody.GetComponent<Ninfea>() != null){
                            cc.attachedRigidbody.bodyType= RigidbodyType2D.Dynamic;
                        }
                    }

                    // Rises 4 units above the mouth over 2 seconds. The pad search in OnComplete
                    // uses the mouth position at landing.
                    tweenSalto = transform.DOMoveY(posizioneBocca.position.y+4,2).SetEase(GameManager.Instance.curvaSaltoNoNinfea).OnComplete(()=>{
                        Collider2D[] c=Physics2D.OverlapCircleAll(posizioneBocca.position,GameManager.raggioBocca);
                        //togli forze dall'acqua 
                        //ogni volta che una ninfea si sposta toglie le forze riguardanti tale ninfea
                        foreach(Collider2D cc in c){
                            if(cc.attachedRigidbody != null && cc.attachedRigidbody != myCollider.attachedRigidbody){
                                // Only rigidbodies carrying a Ninfea are handled;
                                // the Guid created above lets each pad clear the forces tied to
                                // this one leap.
                                Ninfea ninfea = cc.attachedRigidbody.GetComponent<Ninfea>();
                                if(ninfea != null){
                                    ninfea.ControllaForzeAzzerabili(id);
                                }
                            }
                        }
                        GetComponent<AudioSource>().PlayOneShot(suonoCapocciata,7f);
                    });
                } else {
                    // The int overload excludes the max, so any found pad can be chosen.
                    int ran = UnityEngine.Random.Range(0,co.Length);
                    Transform tr= co[ran].attachedRigidbody.transform;
                    // Targets the pad's rigidbody transform, with half the usual jump height.
                    tweenSalto = transform.DOJump(tr.position,distanzaMassimaSalto/2,1,velocitaSalto).SetEase(curvaSalto);
                }
                // Covers both the vertical leap and the pad jump.
                isJumping=true;
                //attendo che salto finisca
                yield return tweenSalto.WaitForCompletion();
                isJumping=false;

                punteggio=0;
            }
            // Points are only awarded while entrocca is false: one for each live insect bitten,
            // none on the other paths, where the call only passes the turn.
            if(!GameManager.entrocca){
                GameManager.Instance.AssegnaPuntiDaSalto(giocatore.ordinalIngioco, punteggio);
            }            
            // Plays after every outcome, including turns that score no points.
            GetComponent<AudioSource>().PlayOneShot(suonoSplash[UnityEngine.Random.Range(0, suonoSplash.Length)],1.5f);
            // Cleared last, so a new jump can't start before scoring and sound are done.
            saltoInCorso=false;
    }
    /// <summary>
    /// Stops the frog: it disables the controller and collider and kills its tweens, then slides to
    /// the hidden spawn over 0.6 seconds before Rinasci runs.
    /// </summary>
    void Muori(){
        isMorto=true;
        animator.SetBool("Muore",true);
        GetComponent<AudioSource>().PlayOneShot(suoni[UnityEngine.Random.Range(0, suoni.Length)],7f);
        controller.enabled=false;

        transform.DOKill();
        tweenSalto.Kill();
        myCollider.enabled=false;
        
        transform.DOMove(posizioneNascostaSpawn.position,0.6f).OnComplete(()=>{
            StartCoroutine(Rinasci());
        });
    }

    IEnumerator Rinasci(){
        // Once the game is over the frog stays hidden.
        if(GameManager.gameOver){
            yield break;
        }
        yield return new WaitForSeconds(0.6f);
        //il personaggio rinasce se il gioco non è finito.
        if(!GameManager.gameOver){
            // The GameObject is reactivated because SubisciCoroutine deactivates it for a frog
            // whose turn it isn't.
            controller.gameObject.SetActive(true);
            controller.enabled=true;
            transform.position= posizioneNinfeaSpawn.position;
            scriptRotazione.enabled=true;
            animator.SetBool("Muore",false);
            // For 0.3 seconds after reappearing the frog stays inert, with isMorto set and its
            // collider off, so it can neither act nor be hit.
            yield return new WaitForSeconds(0.3f);
            isMorto=false;
            myCollider.enabled=true;
            
        }
        
    }

    void Subisci(){
        subisciCollisione = true;
        StartCoroutine(SubisciCoroutine());
    }

    IEnumerator SubisciCoroutine(){   
        splashAcqua.gameObject.SetActive(true);
        splashAcqua.Play();
        // An off-turn frog loses its controller object right away. Rinasci turns it back on.
        if(GameManager.turno!=giocatore.ordinalIngioco){
            controller.gameObject.SetActive(false);
        }

        // If the game is already over, only the splash plays and subisciCollisione stays true, so
        // later water contacts are ignored.
        if(GameManager.gameOver){
            yield break;
        }

        // Stops the CPU Update from starting jumps while the frog sinks.
        isMorto=true;
        
        // The splash shows for 0.8 seconds before the frog is removed.
        yield return new WaitForSeconds(0.8f);
        //togli controllo
        
        if(!GameManager.gameOver){
            splashAcqua.gameObject.SetActive(false);
            Muori();
        }       
        subisciCollisione=false;
        
       
    }

    void OnTriggerEnter2D(Collider2D collider){
        // The subisciCollisione guard drops repeated water contacts during the same sinking.
        if(collider.transform.CompareTag("Acqua") && !subisciCollisione ){
            Debug.Log("Muore il giocatore " + giocatore.ordinalIngioco + " e" + "rinasce ");
            Subisci();
        }
    }

    /// <summary>
    /// Draws the mouth reach and jump height in black and the pad point in blue, only when the frog
    /// is selected in the editor.
    /// </summary>
    void OnDrawGizmosSelected(){
        
        Gizmos.color=Color.black;   

        if(posizioneBocca!=null){
            Gizmos.DrawWireSphere(posizioneBocca.position,GameManager.raggioBocca);
            Gizmos.DrawWireSphere(transform.position,distanzaMassimaSalto);
        }
        
        Gizmos.color=Color.blue;
        if(ninfeaSopra!=null){
            Gizmos.DrawWireSphere(ninfeaSopra.position,0.5f);
        }
        
    }

    /// <summary>
    /// Ordinal 0 gets coloreRosso, any other ordinal gets coloreBlu. Each also has a fixed second
    /// colour, which tints the water splash.
    /// </summary>
    private void ColoraRana(){
        Color scelto;
        Color scelto2;
        if(giocatore.ordinalIngioco==0){
            scelto=coloreRosso;
            scelto2=new Color(0.44f,0.77f,0.2f);
        }else{
            scelto=coloreBlu;
            scelto2=new Color(0.067f,0.76f,0.78f);
        }

        foreach(SpriteRenderer p in partiDaColorare){
            p.color=scelto;
        }

        // Sets startColor, the older ParticleSystem colour property.
        splashAcqua.GetComponent<ParticleSystem>().startColor=scelto2;
    }

    private void OnValidate(){
        // Calling it here recolours the frog in the editor whenever an inspector value changes.
        ColoraRana();
    }
    
}
