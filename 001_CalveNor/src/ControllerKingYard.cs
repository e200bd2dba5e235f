using UnityEngine;

public class ControllerKingYard : ControllerLivello
{
    [Header("Velocità erba tagliata")]
    public float velocitaMovimentoTagliaerba;

    [Header("Altra roba")]
    public float tempoEnergyDrink;
    public float tempoInvincibilita;

    [Header("Riferimenti")]
    public Transizione corona;
    public Transform audioListener;
    public GiocatoreKingYard giocatoreRosso;
    public GiocatoreKingYard giocatoreBlu;
    public Box areaClampGiardino;
    public Box areaTagliaerba;
    public bool areaRicalcolata;
    public Camera telecamera;
    public Transform tagliaErba;
    public Transizione energyDrink;
    public Transform divisore;
    public Transform[] posizioniEnergyDrink;
    RandomizerNonRipete randomizerPosizioniEnergyDrink;
    public bool isEnergyDrinkAttivo;
    float timerEnergyDrink;
    float timerInvincibilita;
    /// <summary>Set when the players touch, which ends the match.</summary>
    [ReadOnly] public bool partitaFinita;
    /// <summary>The level's mission, completed by red's win or a draw.</summary>
    public int l;
    public PerformanceLivello performanceLivello = new PerformanceLivello(nameof(ControllerKingYard));
    [EnableInPlayMode, ButtonInspector]
    [SerializeField] bool inspector_bottone_17;

    /// <summary>
    /// Start runs the level's start (mode, difficulty, then Inizializza) before anything else so
    /// every GiocatoreKingYard holds this controller before its own callbacks reach for it.
    /// </summary>
    public override void Start()
    {
        // inizializza
        base.Start();

        // posiziona la corona sul divisore e mostrala
        corona.PosizionaGameObjectTransform(divisore, true);
        corona.nascondi = false;

        // posizioni casuali energy drink
        randomizerPosizioniEnergyDrink = new RandomizerNonRipete(posizioniEnergyDrink);
    }

    /// <summary>
    /// Gives the controller reference to every GiocatoreKingYard in the scene, including any not
    /// assigned to giocatoreRosso or giocatoreBlu.
    /// </summary>
    public override void Inizializza()
    {
        // invia riferimento controller
        foreach(var item in FindObjectsOfType<GiocatoreKingYard>())
        {
            item.controller = this;
        }
    }

    // torna il giocatore inverso
    public GiocatoreKingYard PrendiGiocatoreInverso(Giocatore giocatore)
    {
        // trova qualcuno
        foreach(var item in new GiocatoreKingYard[] { giocatoreRosso, giocatoreBlu })
        {
            // trovato
            if(item.giocatore != giocatore)
            {
                return item;
            }
        }

        // nessuno trovato
        return null;
    }

    // torna la distanza dei due giocatori
    public float PrendiDistanzaGiocatori()
    {
        return Vector2.Distance(giocatoreRosso.transform.localPosition, giocatoreBlu.transform.localPosition);
    }

    /// <summary>
    /// The round ends at the first physics step where the two players' centres come closer than the
    /// sum of their radii; partitaFinita keeps the end logic from running twice.
    /// </summary>
    private void FixedUpdate()
    {
        // controlla fine partita
        if(PrendiDistanzaGiocatori() < giocatoreRosso.raggioGiocatore + giocatoreBlu.raggioGiocatore && !partitaFinita)
        {
            // partita finita
            partitaFinita = true;

            // When both or neither hold the crown it counts as a draw, yet the mission is still
            // marked completed and the level recorded as a win.
            if(giocatoreRosso.hasCorona == giocatoreBlu.hasCorona)
            {
                GestioneProgressi.istanza.MissioneCompletata(l);
                performanceLivello.Win();

                // partita patta
                Partita.istanza.TornaAlMenu(null, null, null, "", "", true, null);
                BloccaTutto();
            }
            else if (giocatoreRosso.hasCorona)
            {
                GestioneProgressi.istanza.MissioneCompletata(l);
                performanceLivello.Win();

                // vince il rosso
                Partita.istanza.TornaAlMenu(
                    SingolaMappa.Opzioni.Instance.giocatoreBlu, 
                    SingolaMappa.Opzioni.Instance.giocatoreRosso, 
                    null, 
                    "VITTORIA", 
                    "Complimenti! sei finito su milioni di giornali perché hai superato un bambino al tagliaerba. Hai vinto la corona di King Yard!");
                BloccaTutto();
            }
            else if (giocatoreBlu.hasCorona)
            {
                // vince il blu
                Partita.istanza.TornaAlMenu(
                    SingolaMappa.Opzioni.Instance.giocatoreRosso,
                    SingolaMappa.Opzioni.Instance.giocatoreBlu,
                    null,
                    "VITTORIA",
                    "Complimenti! sei finito su milioni di giornali perché hai superato un bambino al tagliaerba. Hai vinto la corona di King Yard!");
                BloccaTutto();
            }                
        }
    }

    /// <summary>
    /// Freezes play by disabling both player scripts and their Personaggio components, then stops
    /// all map music through the first MusicaMappa found.
    /// </summary>
    public void BloccaTutto()
    {
        giocatoreBlu.enabled = false;
        giocatoreRosso.enabled = false;
        giocatoreBlu.personaggio.enabled = false;
        giocatoreRosso.personaggio.enabled = false;
        FindObjectOfType<MusicaMappa>().StopAll();
    }

    /// <summary>
    /// The garden box is built on the first Update rather than in Start, and areaRicalcolata keeps
    /// that from happening again.
    /// </summary>
    void Update()
    {
        // ridimensiona area giardino
        if(!areaRicalcolata)
        {
            // il transform prende il transform del raggio del giocatore
            Transform raggioTransform = giocatoreRosso.transform.Find("RaggioGiocatore");
            CalcolaAreaGiardinoClampata(raggioTransform);

            // trova box collider areatagliaerba
            areaTagliaerba = tagliaErba.transform.Find("AreaTagliaerba").gameObject.GetComponent<Box>();

            // ricalcolata!
            areaRicalcolata = true;
        }

        // controllo isenergydrinkattivo
        if(isEnergyDrinkAttivo)
        {
            // riduco timer
            timerEnergyDrink -= Time.deltaTime;

            // ricalcolo posizione?
            if(timerEnergyDrink <= 0)
            {
                // posiziona energy drink
                energyDrink.PosizionaGameObject(randomizerPosizioniEnergyDrink.Prossimo().position);

                // resto attivo
                isEnergyDrinkAttivo = true;

                // resetto timer
                timerEnergyDrink = tempoEnergyDrink;
            }
        }

        // controllo timer invincibilità
        if(timerInvincibilita > 0)
        {
            // riduco
            timerInvincibilita -= Time.deltaTime;

            // resetto
            if(timerInvincibilita <= 0)
            {
                // resetto la corona
                corona.StopAllCoroutines();
                corona.nascondi = false;
            }
        }
    }

    /// <summary>
    /// Builds a box from red's bottom-left corner to blue's top-right corner, each padded by half
    /// the radius scale. With red at (-4,-2), blue at (4,2) and a scale of (1,1), the size is (9,5)
    /// and the centre is (0,0).
    /// </summary>
    public void CalcolaAreaGiardinoClampata(Transform raggioTransform)
    {
        // cerca punto sinistra sotto
        float xSinistraSotto = giocatoreRosso.transform.localPosition.x - raggioTransform.localScale.x / 2;
        float ySinistraSotto = giocatoreRosso.transform.localPosition.y - raggioTransform.localScale.y / 2;

        // cerca punto destra sopra
        float xDestraSopra = giocatoreBlu.transform.localPosition.x + raggioTransform.localScale.x / 2;
        float yDestraSopra = giocatoreBlu.transform.localPosition.y + raggioTransform.localScale.y / 2;

        // trova area
        Vector2 sizeArea = new Vector2(Mathf.Abs(xDestraSopra - xSinistraSotto), Mathf.Abs(yDestraSopra - ySinistraSotto));

        // calcola punto centrale
        Vector2 puntoCentrale = Vector2.Lerp(new Vector2(xSinistraSotto, ySinistraSotto), new Vector2(xDestraSopra, yDestraSopra), 0.5f);

        // calcola grandezza box
        areaClampGiardino.size = sizeArea;
        areaClampGiardino.offset = puntoCentrale;
    }

    /// <summary>
    /// Casts a ray 47 units from the divisore along its right direction; each hit tagged Erba adds
    /// 5 seconds of match time and is destroyed, so grass that is already cut cannot pay out again.
    /// </summary>
    public void Tagliaerba()
    {
        // ottieni colpiti
        Ray ray = new Ray(divisore.localPosition, divisore.right);
        RaycastHit2D[] hits = Physics2D.RaycastAll(ray.origin, ray.direction, 47);

        // ottiene lunghezza 
        if (hits.Length >= 1)
        {
            // controlla ogni colpito
            foreach(var hit in hits)
            {
                // prendi erba
                if(hit.collider.gameObject.CompareTag("Erba"))
                {
                    // richiendi posizione tagliaerba
                    tagliaErba = hit.collider.transform.parent.FindTagRecursive("TagliaErba");

                    // aggiungi tempo
                    Partita.istanza.tempoPartita += 5;

                    // distruggi questo erba
                    Destroy(hit.collider.gameObject);
                }                
            }
        }
    }

    /// <summary>
    /// Taking the drink stops it from moving, hides it and starts the invincibility timer that
    /// Update runs down.
    /// </summary>
    public void PrendiEnergyDrink()
    {
        // disattivoEnergyDrink
        isEnergyDrinkAttivo = false;

        // nascondo
        energyDrink.nascondi = true;

        // attivo
        timerInvincibilita = tempoInvincibilita;
    }

    void OnDrawGizmos()
    {
    }
}
