using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Per-player state for King Yard: slow, speed and crown timers, damage knockback and audio pitch.
/// </summary>
public class GiocatoreKingYard : MonoBehaviour
{
    [Header("Riferimenti")]
    public Giocatore giocatore;
    public float raggioGiocatore;
    public float modificatoreRallentamento;
    public float tempoRallentamento;
    public float modificatoreVelocita;
    public float tempoVelocita;
    public float distanzaMassimaPerPrendereEnergyDrinkCPU;
    public float potenzaDannoGiocatore;
    public float potenzaDannoTagliaErba;

    [Header("CPU da assegnare su ogni giocatore")]
    public PersonaggioCPU scriptCPU;

    public ParticleSystem particelleStelline;
    public ParticleSystem particelleSudore;
    public ControllerKingYard controller;
    public Personaggio personaggio;

    public ParticleSystem ormeDx;
    public ParticleSystem ormeSx;
    public Transizione coronaInTesta;
    public AudioClip suonoColpito;
    public AudioClip suonoCoronaPresa;
    public AudioClip suonoVelocita;
    public AudioClip suonoTic;
    public AudioClip[] suoniFango;

    [ReadOnly]
    public bool isRallentato;
    float timerRallentato;
    [ReadOnly]
    public bool isVelocizzato;
    float timerVelocizzato;
    [ReadOnly]
    public bool hasCorona;
    float timerCorona;
    [ReadOnly]
    public bool isPrendendoDanno;

    /// <summary>
    /// Mud slows the character and the energy drink speeds it up, by their modifiers. The CPU's
    /// character runs by itself: after the other player when it has the crown, away from them when
    /// they have it, else to the crown, or to the energy drink when that is near. Nobody leaves the
    /// garden.
    /// </summary>
    private void FixedUpdate()
    {
        // partita finita
        if (controller == null || controller.partitaFinita)
            return;

        // rallentato o velocizzato
        personaggio.modificatoreVelocita = isRallentato ? modificatoreRallentamento : (isVelocizzato ? modificatoreVelocita : 1);

        // la CPU insegue o scappa
        if (personaggio.isCPU)
        {
            GiocatoreKingYard altro = controller.PrendiGiocatoreInverso(giocatore);
            Transform obiettivo = hasCorona || altro.hasCorona ? altro.transform : controller.corona.transform;
            if (!hasCorona && !altro.hasCorona && controller.isEnergyDrinkAttivo && Vector2.Distance(transform.position, controller.energyDrink.transform.position) < distanzaMassimaPerPrendereEnergyDrinkCPU)
                obiettivo = controller.energyDrink.transform;
            scriptCPU.targetChase = scriptCPU.targetRunaway = obiettivo;
            scriptCPU.CambiaStato(altro.hasCorona ? PersonaggioCPU.Stato.Runaway : PersonaggioCPU.Stato.Chase);
            Vector2 direzione = scriptCPU.Aggiorna();
            personaggio.Corri(scriptCPU.IsFuggendo() ? -direzione : direzione);
        }

        // resta nel giardino
        if (controller.areaRicalcolata)
            transform.localPosition = controller.areaClampGiardino.Clampa(transform.localPosition);
    }
    /// <summary>
    /// Each of the three timers counts down only while its flag is set, and the flag is cleared
    /// when the timer reaches zero.
    /// </summary>
    void Update()
    {
        // controllo israllentato
        if(isRallentato)
        {
            // riduco timer
            timerRallentato -= Time.deltaTime;

            // check off
            if (timerRallentato <= 0)
            {
                // non sei piu rallentato
                isRallentato = false;

                // niente particelle
                personaggio.SetParticelleSudore(false);
            }
        }

        // controllo isVelocizzato
        if (isVelocizzato)
        {
            // riduco timer
            if(Object.Equals(null, this) == false)
                timerVelocizzato -= Time.deltaTime;


            // check off
            if (timerVelocizzato <= 0)
            {
                // non sei più velocizzato
                VelocizzatiFinito();

                // stai zitto nel frattempo
                suonoTic.Fermati(tag);
            }
        }

        // controllo hasCorona
        if(hasCorona)
        {
            // riduco timer
            timerCorona -= Time.deltaTime;

            // fine timer
            if(timerCorona <= 0)
            {
                // lascia corona
                LasciaCorona();
            }
        }

        // aggiorna pitch dei suoni
        foreach(var audio in GetComponentsInChildren<AudioSource>())
        {
            // gestore audio animale?
            if(audio.gameObject.GetComponent<GestoreAudioAnimali>() != null)
            {
                continue;
            }

            // rallenta o velocizza
            audio.SetPitch(isRallentato ? 0.7f : (isVelocizzato ? 1.7f : 1));
        }
        
    }

    /// <summary>
    /// The tic sound loop starts for every trigger entered, whatever its tag.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D collider)
    {
        // rallentamento
        if(collider.gameObject.CompareTag("venom"))
        {
            // diventi rallentato
            isRallentato = true;

            // attivo timer
            timerRallentato = tempoRallentamento * modificatoreRallentamento;

            // inserisci e attiva particelle
            personaggio.SetParticelleSudore(true);
        }

        // corona
        else if(collider.gameObject.CompareTag("Corona") && isPrendendoDanno == false && hasCorona == false)
        {
            // prendi la corona
            PrendiCorona();
        }

        // suonino
        suonoTic.Loop(tag, 0);
    }

    /// <summary>
    /// The crown is parented to the eyes so it follows the player's head.
    /// </summary>
    public void PrendiCorona()
    {
        // diventa metallizzato
        GestoreMateriali.inst.Prendi("Bordo fosforescente").Applica(controller.corona);
        GestoreMateriali.inst.Prendi("Corona gialla lucente").Applica(coronaInTesta);

        // attacca al giocatore
        controller.corona.transform.SetParent(personaggio.occhi);
        controller.corona.TempoScalataScala = 0.5f;
        controller.corona.TempoScalata = 0;

        // ottieni corona
        hasCorona = true;       

        // resetta timer
        timerCorona = tempoRallentamento;

        // suono
        if(personaggio.isCPU == false)
            Suono.GeneraSuonoGlobale(suonoCoronaPresa).SetGroup("Player");
    }

    /// <summary>
    /// Moves the divisore to red's head whichever player drops the crown.
    /// </summary>
    public void LasciaCorona()
    {
        // scioglie corona
        GestoreMateriali.inst.Prendi("Metallizzato turchese").Applica(controller.corona);
        GestoreMateriali.inst.Prendi("Metallizzato verde lucente").Applica(coronaInTesta);
        controller.divisore.position = controller.giocatoreRosso.personaggio.testa.position;

        // nascondi corona
        controller.corona.TempoScalataScala = 1f;
        controller.corona.TempoScalata = 0.5f;

        // rimuovi corona
        hasCorona = false;
    }

    /// <summary>
    /// Only a human player who is spinning and sped up gets a longer spin; CPU players and finished
    /// matches are skipped. After that, this player's speed boost always ends.
    /// </summary>
    public void Infangati()
    {
        // non siamo completamente immersi
        foreach (Personaggio bambino in FindObjectsOfType<Personaggio>())
        {
            // rallenta giravolta
            if (bambino.isCPU || bambino.controller.partitaFinita || bambino.isGiravolta == false || bambino.transform.parent.GetComponent<GiocatoreKingYard>().isVelocizzato == false)
            {
                continue;
            }

            // giravolta breve
            bambino.SetPropertyTempoGiravolta(bambino.propertytempoGiravolta * 5, 3);
        }

        // riduci velocità
        timerVelocizzato = 0;
        VelocizzatiFinito();

        // suono
        suoniFango[Random.Range(0, suoniFango.Length)].GeneraSuonoGlobale().SetGroup("Player");
    }

    /// <summary>
    /// The mud comes off: the slowing ends, and the sweat with it.
    /// </summary>
    public void Sfangati()
    {
        // non sei piu rallentato
        isRallentato = false;
        timerRallentato = 0;

        // niente particelle
        personaggio.SetParticelleSudore(false);
    }

    /// <summary>
    /// Makes every Personaggio in the scene agile, not only this player, and sets the keyboard
    /// timer to 0 for human players.
    /// </summary>
    public void Velocizzati()
    {
        isVelocizzato = true;

        // attivo timer
        timerVelocizzato = tempoVelocita * modificatoreVelocita;

        // velocizza personaggio
        foreach (Personaggio bambino in FindObjectsOfType<Personaggio>())
        {
            // disattiva tastiera
            if(bambino.isCPU == false)
                bambino.GetComponent<PersonaggioPlayer>().SetPropertyTimerTastiera(0);

            // velocizza
            bambino.SetPersonaggioAgile();

            // stai zitto nel frattempo
            suonoTic.Pausa(tag);
        }

        // suono
        Suono.GeneraSuonoGlobale(suonoVelocita).SetGroup("Player");
    }

    /// <summary>
    /// Sets the keyboard timer back to 3 for human players and returns this player's speed and
    /// agility to their starting values.
    /// </summary>
    public void VelocizzatiFinito()
    {
        // attiva tastiera
        foreach (Personaggio bambino in FindObjectsOfType<Personaggio>())
        {
            if(bambino.isCPU == false)
                bambino.GetComponent<PersonaggioPlayer>().SetPropertyTimerTastiera(3);
        }

        // rimetti in pari personaggio
        personaggio.velocita = personaggio.velocitaIniziale;

        // resetta l'agilità
        personaggio.TornaAgilitaIniziale();

        isVelocizzato = false;
    }

    /// <summary>
    /// The crown is dropped only on a fresh hit, and a second hit during the one-second knockback
    /// starts no new coroutine. Returns true if knockback is running afterwards.
    /// </summary>
    public bool PrendiDanno(Vector3 direzione)
    {
        // giusto
        if(hasCorona && isPrendendoDanno == false)
        {
            // lasciala subito
            LasciaCorona();
        }

        if(isPrendendoDanno == false)
            StartCoroutine(CoroutinePrendiDanno(direzione));

        // torna se sta prendendo danno
        return isPrendendoDanno;
    }

    // prende danno e spinge via il giocatore
    IEnumerator CoroutinePrendiDanno(Vector3 direzione)
    {
        // attivo...
        isPrendendoDanno = true;

        // suono
        suonoColpito.GeneraSuonoGlobale().SetGroup("Player");

        // spingilo
        GetComponent<Rigidbody2D>().AddForce(direzione * 10000);

        // rallenta
        Rigidbody2D rallentaggio = GetComponent<Rigidbody2D>();
        rallentaggio.velocity = new Vector2(rallentaggio.velocity.x / 10, rallentaggio.velocity.y / 10);

        // attendi
        yield return new WaitForSeconds(1f);

        // disattivo...
        isPrendendoDanno = false;
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;

        // disegna
        Gizmos.DrawRay(transform.localPosition, transform.right.normalized);
    }
}
