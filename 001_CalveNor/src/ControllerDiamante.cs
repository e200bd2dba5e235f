using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Random=UnityEngine.Random;

public class ControllerDiamante : ControllerLivello
{   [Header("Velocità")]
    public float velocitaTogliTeca=1f;
    public float velocitaMassimaCPU;
    public AnimationCurve curvaAnimazioneTogliTeca;
    public float velocitaMettiTeca;
    public AnimationCurve curvaAnimazioneMettiTeca;
    public Color coloreTecaMessa;
    public Color coloreTecaTolta;
    [SerializeField] private float sogliaMinimaAlzaTeca;
    [SerializeField] private float sogliaMassimaAlzaTeca;
    
    [Header("Oggetti")]
    public ManoDiamante manoRossa,manoBlu;
    public GameObject teca;
    public Transform posizioneTecaAlzata;
    public Camera telecamera;
    public Transform diamante;
    public Transform[] raggi;
    
    public AudioClip suonoDiamantePreso;
    

    public bool isTecaAlzata,diamantePreso;
    private bool isTogliendoTeca,isMettendoTeca;
    
    private float timerAlzaTeca,sogliaAlzaTeca;
    [SerializeField][ButtonInspector] private bool inspector_bottone_13,inspector_bottone_14;
    private Vector3 posizioneTecaIniziale,posizioneDiamanteIniziale;
    private float scalaDiamanteIniziale,scalaRaggiIniziale;

    public override void Start()
    {
        base.Start();
        this.scalaDiamanteIniziale=diamante.localScale.x;
        this.scalaRaggiIniziale=raggi[0].localScale.x;
        this.posizioneTecaIniziale=teca.transform.position;
        this.posizioneDiamanteIniziale=diamante.position;
    }

    // Update is called once per frame
    private void Update()
    {
        // A new threshold is rolled every frame, so the lift test compares the timer against a
        // fresh random value each time.
        this.sogliaAlzaTeca=Random.Range(this.sogliaMinimaAlzaTeca,this.sogliaMassimaAlzaTeca);

        if(!this.isTecaAlzata){
            // The timer only advances while the case is down; it resets when a lower finishes.
            this.timerAlzaTeca+=Time.deltaTime;
        }

        if(this.diamantePreso==false){
            // Spin per frame scales with the first ray's width, so larger rays turn faster; all
            // rays share the angle.
            float rotazione = raggi[0].localScale.x * 0.05f;
            foreach(var raggio in raggi){
                raggio.eulerAngles += Vector3.forward*rotazione;
            }    
        }
        this.TogliTeca();
        this.AggiornaTecaAlzata();
    }

    public void TogliTeca(){
        // The case lifts only when both hands are still, no animation runs, the diamond is
        // unclaimed and the closed-case timer has passed the threshold.
        if(!(this.manoBlu.isFerma && this.manoRossa.isFerma && this.isTecaAlzata==false && this.isTogliendoTeca==false && this.isMettendoTeca==false && this.timerAlzaTeca>this.sogliaAlzaTeca && this.diamantePreso==false))
            return;
        this.isTogliendoTeca=true;
        this.StartCoroutine(CoroutineTogliTeca());
        this.gp.tecaSvegliata.Play();
    }
    private void SetColoreTelecamera(Color colore){
        this.StartCoroutine(CoroutineColoreTelecamera());
        IEnumerator CoroutineColoreTelecamera(){
            Color colorePartenza = this.telecamera.backgroundColor;
            // Twenty-one steps of 0.05 per frame, so the fade length depends on frame rate, not
            // time.
            for (float i = 0;i<=1;i+=0.05f)
            {   
                this.telecamera.backgroundColor=Color.Lerp(colorePartenza,colore,i);
                yield return new WaitForEndOfFrame();
            }
        }
    }
    IEnumerator CoroutineTogliTeca(){
        this.SetColoreTelecamera(this.coloreTecaTolta);
        // Progress rises by delta time times speed, so at speed 1 the lift takes about a second;
        // the curve shapes the easing.
        for (float i = 0;i<=1;i+=Time.deltaTime*this.velocitaTogliTeca)
        {   
            Vector3 posizione = Vector3.Lerp(posizioneTecaIniziale,this.posizioneTecaAlzata.transform.position,curvaAnimazioneTogliTeca.Evaluate(i));
            
            teca.transform.position=posizione;
            yield return new WaitForEndOfFrame();
        }
        this.isTecaAlzata=true;
        this.isTogliendoTeca=false;
    }
    public void MettiTeca(){
        // Marked down immediately, before the animation, so grabs checking this flag stop counting
        // as exposed at once.
        this.isTecaAlzata=false;
        this.isMettendoTeca=true;
        this.StartCoroutine(CoroutineMettiTeca());
        this.gp.tecaRinchiusa.Play();
    }
    
    IEnumerator CoroutineMettiTeca(){
        this.SetColoreTelecamera(this.coloreTecaMessa);

        for (float i = 0;i<=1;i+=Time.deltaTime*this.velocitaMettiTeca)
        {   
            Vector3 posizione = Vector3.Lerp(this.posizioneTecaAlzata.transform.position,posizioneTecaIniziale,curvaAnimazioneMettiTeca.Evaluate(i));
            
            teca.transform.position=posizione;
            yield return new WaitForEndOfFrame();
        }
        this.isTecaAlzata=false;
        this.isMettendoTeca=false;
        // Timer resets only after the case is fully down, so the next lift wait starts from
        // closure.
        this.timerAlzaTeca=0;
    }
    public void DiamantePreso(ManoDiamante mano){
        // A moving hand cannot claim the diamond, nor can a hand once it is claimed.
        if(mano.isFerma==false || this.diamantePreso)
            return;
        this.diamantePreso=true;
        // Any hand other than the red one is credited to blue.
        GiocatoreDiamante giocatore = this.manoRossa==mano ? this.giocatoreRosso as GiocatoreDiamante : this.giocatoreBlu as GiocatoreDiamante;
        this.Vittoria(giocatore);
        AudioSource.PlayClipAtPoint(this.suonoDiamantePreso,this.telecamera.transform.position);
    }
    public void DiamanteScompari(ManoDiamante mano){
        if(mano.isFerma==false)
            return;
        
        foreach(var raggio in raggi){
            raggio.gameObject.SetActive(false);
        }
        diamante.gameObject.SetActive(false);
    }
    private void Vittoria(GiocatoreDiamante giocatore){
        Debug.Log("Vinto!");
        this.GameManager.giocatoreVincente=giocatore;
        // Leaves a one-second pause before loading the win scene.
        this.StartCoroutine(CoroutineResetta());
    }
    IEnumerator CoroutineResetta(){
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene(indexSceneWin);
    }

    /// <summary>
    /// The build index of the scene a win goes to after its second (the scene file sets it).
    /// </summary>
    public int indexSceneWin;
    /// <summary>
    /// The case's sounds: as it wakes and lifts, and as it shuts the diamond in again.
    /// </summary>
    public AudioSource tecaSvegliata,tecaRinchiusa;
    private ControllerDiamante gp => this;
    private GameManager GameManager => GameManager.Instance;
    private GiocatoreDiamante giocatoreRosso => this.manoRossa.giocatore;
    private GiocatoreDiamante giocatoreBlu => this.manoBlu.giocatore;
    private float timerTecaAlzata;

    /// <summary>
    /// What a hand's reach sees: the diamond while the case counts as up, nothing while it is down
    /// (a tap then grabs at the air).
    /// </summary>
    public LayerMask layerMask => this.isTecaAlzata ? 1 << this.diamante.gameObject.layer : 0;

    /// <summary>
    /// Against the CPU, blue's hand goes for the diamond this long after the case is up: its top
    /// speed at full difficulty, slower as the difficulty drops.
    /// </summary>
    private float tempoReazioneCPU => 1f/(this.velocitaMassimaCPU*this.difficoltaCalcolata);

    /// <summary>
    /// While the case is up and the diamond unclaimed: the CPU's hand goes for it once its reaction
    /// time has passed, and the case shuts again once the threshold (drawn as for the lift) has.
    /// </summary>
    private void AggiornaTecaAlzata(){
        if(!this.isTecaAlzata || this.diamantePreso){
            this.timerTecaAlzata=0;
            return;
        }
        this.timerTecaAlzata+=Time.deltaTime;
        if(this.CPU && this.timerTecaAlzata>this.tempoReazioneCPU)
            this.manoBlu.Prendi();
        if(this.timerTecaAlzata>this.sogliaAlzaTeca)
            this.MettiTeca();
    }

    /// <summary>
    /// The diamond is back in its case as at the start: in its place, at its size, shown with its
    /// rays at theirs.
    /// </summary>
    public void Ricrea(){
        this.diamante.position=this.posizioneDiamanteIniziale;
        this.diamante.localScale=Vector3.one*this.scalaDiamanteIniziale;
        this.diamante.gameObject.SetActive(true);
        foreach(var raggio in raggi){
            raggio.localScale=Vector3.one*this.scalaRaggiIniziale;
            raggio.gameObject.SetActive(true);
        }
    }
}
