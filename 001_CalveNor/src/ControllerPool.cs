using System;
using UnityEngine;
using Random = UnityEngine.Random;
using UnityEngine.UI;
using SKUnityToolkit;
using DG.Tweening;
using SKPlayerPrefs = UnityEngine.PlayerPrefs;

/// <summary>
/// Pool level controller: tracks whose turn it is, balls potted per turn, fouls and the shot count,
/// and drives both human aiming and the CPU shot.
/// </summary>
public class ControllerPool : ControllerLivello
{

    public Giocatore turno;

    public Transform pallaBianca;
    public Rigidbody2D[] listaPalle;
    public Rigidbody2D[] listaPalleBlu;
    public Rigidbody2D pallaBiancaRigidbody;
    public Camera telecamera;
    public AudioClip suonoPallaInBuca;
	public float sogliaFermo;

    public Transform indicatorePallaFerma;
    public Transform posizioneBiancaIniziale;
    public Transform triggerPallaBianca;
    public int numeroTiri;
    public PallaBiliardoBianca pallaBiancaScript;
    public AudioSource fischio;
    public LayerMask layerMaskTraiettoria;
    public Transform pallaNera;
    /// <summary>The pocket that the CPU plays for and that the aim's power is weighed against.</summary>
    public Transform sceltaBuca;
    public Transform containerPalline;
    public GameObject pallaDavanti;
    public SpriteRenderer spritePallaDavanti;

    public GameObject pallaDaCambiareDietro;
    public SpriteRenderer spritePallaDaCambiareDietro;

    /// <summary>
    /// Per-turn pot counters; AzioneFinita, CambiaTurno and Fallo reset them to zero when they
    /// decide the turn.
    /// </summary>
    public int palleInBucaROSSEnelTurno;
    public int palleInBucaBLUnelTurno;

	public bool isFallo;
	public bool isAzioneFinita;

    public float potenzaLancio;
    public float potenzaMassima;
    public float velocitaMassimaPerEntrareInBuca;

    /// <summary>Seconds the CPU waits before its shot.</summary>
    public float delay;

    public LineRenderer freccia;
    public LineRenderer traiettoria;

    public bool isCaricando;
    public bool isFermo;
    bool wasFermo;
    public bool biancaHaColpito;

    [ButtonInspector(nameof(OnRelease), nameof(Color.cyan))]
    [SerializeField] bool inspector_bottone_10;

    private float timerFermo;

	public override void Start()
	{
        base.Start();
    }

    public override void Inizializza()
	{
        base.Inizializza();
		// Starts as finished so the first touch is accepted and FixedUpdate skips the stillness
		// check until a shot is taken.
		isAzioneFinita=true;
		turno=Giocatore.Arancia;
        // Starting as still means no AzioneFinita fires before the first shot.
        wasFermo = true;
        palleInBucaROSSEnelTurno=0;
        palleInBucaBLUnelTurno=0;
		biancaHaColpito=false;
		numeroTiri=0;
	}

    /// <summary>
    /// Called when a ball drops. A null buca hides the ball at once; otherwise it is reparented to
    /// the pocket, slides in over 0.25 s, then is hidden. A red or blue ball down is a point of
    /// its colour's player; the game is ended by the black, not by the points.
    /// </summary>
    public void PallaInBuca(TipoPallaBiliardo tipoPalla,GameObject pallaInBuca, Transform buca) 
    {
        SKAudio.Play(suonoPallaInBuca);

        switch (tipoPalla)
        {
            case TipoPallaBiliardo.Rossa:
                palleInBucaROSSEnelTurno += 1;
                AumentaPunteggioGiocatore(Giocatore.Rosso, 1, false);

                if (buca != null)
				{
	                pallaInBuca.transform.parent = buca;
	                pallaInBuca.transform.DOMove(buca.position, 0.25f).OnComplete(delegate { pallaInBuca.SetActive(false); });
				}
				else
					pallaInBuca.SetActive(false);
                break;

            case TipoPallaBiliardo.Blu:
                palleInBucaBLUnelTurno += 1;
                AumentaPunteggioGiocatore(Giocatore.Blu, 1, false);

                if (buca != null)
                {
	                pallaInBuca.transform.parent = buca;
	                pallaInBuca.transform.DOMove(buca.position, 0.25f).OnComplete(delegate { pallaInBuca.SetActive(false); });
				}
				else
					pallaInBuca.SetActive(false);
                break;

            case TipoPallaBiliardo.Bianca:
				if (buca != null)
                {
	                pallaInBuca.transform.parent = buca;
	                pallaInBuca.transform.DOMove(buca.position, 0.25f).OnComplete(delegate { pallaInBuca.SetActive(false); });
				}
				else
					pallaInBuca.SetActive(false);
                // The cue ball is put back after the pocket animation; see BiancaInBuca.
                BiancaInBuca();
                break;

            case TipoPallaBiliardo.Nera:
                // The black ends the level whoever pots it; no counter is touched.
                NeraInBuca();
                break;

			default:
			Debug.LogError("TIPO PALLA NON GESTITO: " + tipoPalla.ToString());
			break;
        }

    }

	/// <summary>
	/// Ends a turn: the front marker is shown again, animated from the back marker when one is
	/// active. AzioneFinita has decided the turn and zeroed the counters before this, so the
	/// branches for an opponent's pot pass nothing.
	/// </summary>
	private void CambiaTurno()
    {
        if (turno == Giocatore.Arancia)
        {
            if (palleInBucaBLUnelTurno>0)
            {
                turno=Giocatore.Blu;
                palleInBucaBLUnelTurno=0;
                pallaDavanti.SetActive(false);
            }
            else
            {
                pallaDavanti.SetActive(false);
                if (pallaDaCambiareDietro.activeInHierarchy)
                {
                    // The marker left behind by a foul slides to the front over 0.4 s before the
                    // turn banner plays.
                    pallaDaCambiareDietro.transform.DOMove(pallaDavanti.transform.position, 0.4f).OnComplete(delegate
                    {
                        pallaDaCambiareDietro.SetActive(false);
                        pallaDavanti.SetActive(true);
                        pallaDavanti.transform.position = pallaDavanti.transform.position;
                        ScriptUI.instance.cambioTurno.PlayTimeline(0,ScriptUI.instance.aggiornaSchermoBiliardo);	
                    });
                }
                else
                {
                    pallaDavanti.SetActive(true);
                }
            }
        }
        else
        {
            if (palleInBucaROSSEnelTurno>0)
            {
                turno=Giocatore.Arancia;
                palleInBucaROSSEnelTurno=0;
                pallaDavanti.SetActive(false);
            }
            else
            {
                pallaDavanti.SetActive(false);
                if (pallaDaCambiareDietro.activeInHierarchy)
                {
                    pallaDaCambiareDietro.transform.DOMove(pallaDavanti.transform.position, 0.4f).OnComplete(delegate
                    {
                        pallaDaCambiareDietro.SetActive(false);
                        pallaDavanti.SetActive(true);
                        pallaDavanti.transform.position=pallaDavanti.transform.position;
                        ScriptUI.instance.cambioTurno.PlayTimeline(0, null);	
                    });
                }
                else
                {
                    pallaDavanti.SetActive(true);
                }
            }
        }

        // Runs immediately, before any marker tween above finishes.
        ScriptUI.instance.aggiornaSchermoBiliardo();
    }

    private void BiancaInBuca ()
    {
        // The white down is the shooter's foul, given to the other player.
        Fallo(turno == Giocatore.Arancia ? Giocatore.Blu : Giocatore.Arancia);

        // Waits the same 0.25 s as the pocket slide, then ends that slide, whose last step or
        // completion would otherwise move the ball back into the pocket or hide it after this.
        LeanTween.delayedCall(0.25f, delegate ()
        {
             pallaBiancaRigidbody.transform.DOKill();
             pallaBiancaRigidbody.transform.position = posizioneBiancaIniziale.position;
             // Restores the scale, which the pocket animation may have changed.
             pallaBiancaRigidbody.transform.DOScale(new Vector3(1.13f,1.13f,1.13f), 0.25f);
             pallaBiancaRigidbody.gameObject.SetActive(true);
        });
    }

    private void BloccaPalle ()
    {
        for (int i = 0; i < listaPalle.Length; i++)
        {
            listaPalle[i].velocity = Vector2.zero;
            listaPalle[i].angularVelocity = 0;
        }

        pallaBiancaRigidbody.velocity = Vector2.zero;
        pallaBiancaRigidbody.angularVelocity = 0;
    }

    private void NeraInBuca()
    {
        // Turns this controller off at once: FixedUpdate stops, so the shot that potted the black
        // never ends, its turn stays for Fine and the touches stay refused for the rest of the
        // level. Its object stays on for the win's coroutine.
        enabled = false;

        // After the black shrinks to zero in 0.25 s, the best shot count is stored and the win
        // panel follows.
        pallaNera.DOScale(new Vector3(0, 0, 0), 0.25f).OnComplete(delegate
        {

            // LEVELE CLEARED
            int levelComplete=PlayerPrefs.GetInt("LevelPuntiCompletati"+GlobalVariables.tappa.livello);
            // A stored 0 means no record yet, so the first clear always saves; after that only a
            // lower shot count replaces it.
            if (levelComplete == 0 || numeroTiri < levelComplete)
            {
				SKPlayerPrefs.SetInt("LevelPuntiCompletati"+GlobalVariables.tappa.livello,numeroTiri);
            }

			if(isAzioneFinita)
	            pallaNera.gameObject.SetActive(false);
			
			LeanTween.delayedCall(ScriptUI.instance.pannelloVinto, 0.5f, delegate (){ScriptUI.instance.pannelloVinto.SetActive(true);});

            LeanTween.delayedCall(1.1f, delegate ()
            {
                ScriptUI.instance.programmaChiamataSuPunto = false;
                ScriptUI.instance.controllerLivelloUI.LVLC();
                ScriptUI.instance.controllerLivelloUI.impostazioneTetto = false;

				ScriptUI.instance.controllerLivello.Fine();
            });
        });
    }

    /// <summary>
    /// The level's end, once the black is down: the player whose shot potted it wins if none of
    /// their balls is left on the table, else the other player wins.
    /// </summary>
    public void Fine()
    {
        Giocatore giocatore = turno == Giocatore.Arancia ? Giocatore.Rosso : Giocatore.Blu;
        TipoPallaBiliardo tipoMio = giocatore == Giocatore.Rosso ? TipoPallaBiliardo.Rossa : TipoPallaBiliardo.Blu;
        bool tutteInBuca = Array.TrueForAll(listaPalle, palla => !palla.gameObject.activeSelf || palla.GetComponent<PallaBilliardo>().tipo != tipoMio);
        Vittoria(tutteInBuca ? giocatore : giocatore == Giocatore.Rosso ? Giocatore.Blu : Giocatore.Rosso);
    }

    /// <summary>
    /// Gives a foul to the given player, once per shot; isFallo is cleared only in LanciaPalla, so
    /// repeat calls within one shot are ignored. The other side pays: a ball of theirs comes back
    /// from the pockets and their pots of this shot stop counting.
    /// </summary>
    public void Fallo(Giocatore giocatore)
    {
		if (isFallo)
			return;
		isFallo=true;
        if (giocatore == Giocatore.Arancia)
        {
            // Brings back the first potted ball of the opposing colour in list order and moves it
            // to the container.
            foreach (var palla in listaPalle)
            {
                if (TipoPallaBiliardo.Blu == palla.GetComponent<PallaBilliardo>().tipo && !palla.gameObject.activeSelf)
                {
                    palla.transform.DOMove(containerPalline.transform.position, 0.4f);
                    palla.gameObject.SetActive(true);
                    DiminuisciPunteggioGiocatore(Giocatore.Blu);
                    break;
                }
            }

            // The current front marker becomes the back marker so CambiaTurno can animate it
            // forward.
            pallaDaCambiareDietro = pallaDavanti;
            spritePallaDaCambiareDietro = spritePallaDavanti;
            pallaDaCambiareDietro.SetActive(false);
            pallaDavanti.transform.position = new Vector3(containerPalline.transform.position.x, pallaDavanti.transform.position.y, pallaDavanti.transform.position.z);
            palleInBucaBLUnelTurno=0;

        }
        else
        {
            foreach (var palla in listaPalle)
            {
                if (TipoPallaBiliardo.Rossa == palla.GetComponent<PallaBilliardo>().tipo && !palla.gameObject.activeSelf)
                {
                    palla.transform.DOMove(containerPalline.transform.position, 0.4f);
                    palla.gameObject.SetActive(true);
                    DiminuisciPunteggioGiocatore(Giocatore.Rosso);
                    break;
                }
            }

            pallaDaCambiareDietro = pallaDavanti;
            spritePallaDaCambiareDietro = spritePallaDavanti;
            pallaDaCambiareDietro.SetActive(false);
            pallaDavanti.transform.position = new Vector3(containerPalline.transform.position.x, pallaDavanti.transform.position.y, pallaDavanti.transform.position.z);
            palleInBucaROSSEnelTurno=0;
        }

        ScriptUI.instance.aggiornaSchermoBiliardo();
		
    }

	/// <summary>
	/// Ignored while no shot is running. Takes the first ball of the scorer's colour off the table.
	/// </summary>
	public void Punto(Giocatore giocatore)
    {
		if (isAzioneFinita)
			return;
		
        if (giocatore == Giocatore.Arancia)
        {
            foreach (var palla in listaPalle)
            {
                if (TipoPallaBiliardo.Rossa == palla.GetComponent<PallaBilliardo>().tipo && palla.gameObject.activeSelf)
                {
                    palla.transform.DOMove(containerPalline.transform.position, 0.4f);
                    palla.gameObject.SetActive(false);
                    break;
                }
            }
        }
        else
        {
            foreach (var palla in listaPalle)
            {
                if (TipoPallaBiliardo.Blu == palla.GetComponent<PallaBilliardo>().tipo && palla.gameObject.activeSelf)
                {
                    palla.transform.DOMove(containerPalline.transform.position, 0.4f);
                    palla.gameObject.SetActive(false);
                    break;
                }
            }
        }

        ScriptUI.instance.aggiornaSchermoBiliardo();
		
    }

    /// <summary>
    /// Checks stillness each physics step while a shot is running.
    /// </summary>
    private void FixedUpdate()
	{
		if (isAzioneFinita)
			return;
		
		if (ControllaSeFermo())
			if (timerFermo > 0.10f)
			{
				if (!wasFermo)
					AzioneFinita();
				// Holding the timer at the limit stops it growing while the balls stay still.
				timerFermo = 0.10f;
			}
			else
			{
				timerFermo += Time.deltaTime;

				if (!biancaHaColpito)
					if (pallaBiancaRigidbody.velocity.magnitude > sogliaFermo)
										biancaHaColpito=true;
			}

		else
			timerFermo=0.0f;
		
	}

    private bool PalleInTween ()
    {
        foreach (var palla in listaPalle)
        {
            if (palla.GetComponent<PallaBilliardo>().tween.activeInHierarchy)
                return true;
        }

        return false;
    }

    /// <summary>
    /// CPU target choice: an active blue ball with a clear line from the cue ball and a clear line
    /// to sceltaBuca. A ball is taken only if its angle and its distance both beat the best so far.
    /// Returns null if no ball qualifies.
    /// </summary>
    private Transform TrovaPallaCPU ()
    {
        LayerMask myLayerMaskTMP = LayerMask.GetMask("IgnoraOstacoliLineCast");

        float angleTMP = 180.0f;
        float distMIN = 1000;
        Transform pallaCPU = null;

        foreach (var palla in listaPalleBlu)
        {
            if (palla.gameObject.activeInHierarchy)
            {
                Vector2 direzione = palla.transform.position - pallaBiancaRigidbody.transform.position;
                float distanzaTMP=direzione.magnitude;
                RaycastHit2D hitTMP = Physics2D.Raycast(new Vector2(pallaBiancaRigidbody.transform.position.x, pallaBiancaRigidbody.transform.position.y),direzione,distanzaTMP*2,myLayerMaskTMP);
                // The ray runs twice the distance, so a hit more than 0.6 units from the ball
                // means something stands in front of it.
                if ((hitTMP.point - new Vector2(palla.transform.position.x, palla.transform.position.y)).magnitude > 0.6f)       // Se pallaCPU sta dietro ostacolo NON vale
                    continue;

                Vector2 direzioneInBuca = (palla.transform.position - sceltaBuca.transform.position);
                float distanzaTMPinBuca=direzioneInBuca.magnitude;
                RaycastHit2D hitTMPinBuca = Physics2D.Raycast(new Vector2(sceltaBuca.transform.position.x, sceltaBuca.transform.position.y), direzioneInBuca, distanzaTMPinBuca*2, myLayerMaskTMP);
                if ((hitTMPinBuca.point - new Vector2(palla.transform.position.x, palla.transform.position.y)).magnitude > 0.6f)       // Se pallaCPU sta dietro ostacolo NON vale
                    continue;

                Vector3 vector1=new Vector3 (direzione.x,direzione.y,0);
                // From the ball to the pocket, so a straight shot gives 0 degrees.
                Vector3 vector2=new Vector3 (-direzioneInBuca.x,-direzioneInBuca.y,0);

                float angoloTMP= Vector3.Angle(vector1,vector2);

                if (angleTMP < angoloTMP)       // Se angolo sbagliato
                    continue;
                else
                    angleTMP=angoloTMP;

                if (distMIN < distanzaTMP)      // Se più lontano
                    continue;
                else
                    distMIN=distanzaTMP;

                pallaCPU=palla.gameObject.transform;
            }
        }

        return pallaCPU;
    }

    /// <summary>
    /// CPU shot. With no target it hits the cue ball away from the world origin at factor 11;
    /// otherwise it aims at the ghost point behind the target on the line to the pocket.
    /// </summary>
    public void TiroCPU ()
    {
        Transform pallaCPU=TrovaPallaCPU();
        if (pallaCPU==null)
        {
            Vector3 posCPU = new Vector3(pallaBiancaRigidbody.transform.position.x,pallaBiancaRigidbody.transform.position.y,0);
            Vector3 puntoVerso = new Vector3(0, 0, 0);
            Vector3 direzione = puntoVerso - posCPU;
            float distanzaInverso=direzione.magnitude;
            // Point beyond the cue ball on the side away from the origin; only its direction is
            // used.
            Vector3 puntoLontano = posCPU - (direzione*(1+distanzaInverso));
            Vector2 versoLontano = (puntoLontano - new Vector3(pallaBiancaRigidbody.transform.position.x,pallaBiancaRigidbody.transform.position.y,0)).normalized;
            LanciaPalla(versoLontano*11);
            return;
        }

        // LanciaPalla multiplies the direction by potenzaLancio again, so this value counts twice.
        potenzaLancio=13;

        Vector3 posizioneMia = new Vector3(pallaBiancaRigidbody.transform.position.x,pallaBiancaRigidbody.transform.position.y,0);
        Vector3 posizionePallaDaColpire = new Vector3(pallaCPU.position.x,pallaCPU.position.y,0);
        Vector3 posizioneBuca = new Vector3(sceltaBuca.transform.position.x,sceltaBuca.transform.position.y,0);
        Vector3 direzioneFinoBuca = posizionePallaDaColpire - posizioneBuca;
        float distanzaBuca=direzioneFinoBuca.magnitude;

        direzioneFinoBuca=direzioneFinoBuca.normalized;

        Vector3 direzioneTiro = posizionePallaDaColpire-posizioneMia;
        float distanzaTiro=direzioneTiro.magnitude;

        direzioneTiro=direzioneTiro.normalized;

        // Beyond 1 unit the ghost point offset is fixed at 0.35; closer targets use their real
        // distance.
        if (distanzaTiro>1)
            distanzaTiro=0.35f;

        Vector3 puntoContrario = posizionePallaDaColpire + (direzioneFinoBuca*(pallaBiancaRigidbody.transform.localScale.x+distanzaTiro));
        Vector2 verso = (puntoContrario - posizioneMia).normalized;

        
        // Angles are folded into 0 to 90 degrees from the vertical. The straight line to the
        // target is used when it is nearer vertical than the ghost point direction.
        float angolo1=Vector3.Angle(new Vector3(0,0.2f,0),verso);
        if (angolo1 > 90)
            angolo1=180-angolo1;
        
        float angolo2=Vector3.Angle(new Vector3(0,0.2f,0),direzioneTiro);
        if (angolo2 > 90)
            angolo2=180-angolo2;

        // The force is divided by the target's distance to the pocket, so a target at half the
        // distance gets twice the speed. A distance of 0 divides by zero.
        if (angolo1 > angolo2 )
            LanciaPalla(direzioneTiro*(potenzaLancio/distanzaBuca));
        else
            LanciaPalla(verso * (potenzaLancio/distanzaBuca));

    }

    public void TiroCPUdelayed ()
    {
        // delay is set with the level.
        LeanTween.delayedCall(delay, delegate (){ TiroCPU();});
    }

    /// <summary>
    /// Ends the shot: counts it, keeps the turn with the shooter who potted a ball of their own
    /// without a foul and else hands it over (to the CPU, which then shoots, when it plays blue);
    /// the pot counters start again for the next shot.
    /// </summary>
    private void AzioneFinita()
	{

		isAzioneFinita=true;
		numeroTiri+=1;

		ScriptUI.instance.aggiornaSchermoBiliardo();

		if ((palleInBucaROSSEnelTurno==0 || isFallo) && (turno==Giocatore.Arancia))
			{
	            turno = CPU ? Giocatore.CPU : Giocatore.Blu;
				palleInBucaBLUnelTurno=0;
			}
		else
			if ((palleInBucaBLUnelTurno==0 || isFallo) && (turno!=Giocatore.Arancia))
				{
	                turno = Giocatore.Arancia;
					palleInBucaROSSEnelTurno=0;
				}
		palleInBucaROSSEnelTurno=palleInBucaBLUnelTurno=0;

        CambiaTurno();

        if (turno==Giocatore.CPU)
            TiroCPUdelayed();

	}

	private bool ControllaSeFermo()
	{
		for (int i = 0; i < listaPalle.Length; i++)
		{
			// The null check skips destroyed bodies; Abs is redundant because magnitude is never
			// negative.
			if ((listaPalle[i]) && Mathf.Abs(listaPalle[i].velocity.magnitude) > sogliaFermo) 
				return false;
		}

		if ((pallaBiancaRigidbody) && Mathf.Abs(pallaBiancaRigidbody.velocity.magnitude) > sogliaFermo) 
			return false;

        return true;
	}

    /// <summary>
    /// Clears all motion and the first-hit record, hides the aiming UI, then applies the impulse.
    /// The direction's length times potenzaLancio sets the strength. The shot runs from here until
    /// FixedUpdate finds the balls still again.
    /// </summary>
    public void LanciaPalla(Vector2 direzione)
    {
        foreach (Rigidbody2D palla in listaPalle)
        {
            palla.velocity = Vector2.zero;
            palla.angularVelocity = 0;
            palla.GetComponent<Collider2D>().enabled = true;
            palla.GetComponent<PallaBilliardo>().lastPosition = palla.transform.position;
        }

        pallaBiancaRigidbody.velocity = Vector2.zero;
        pallaBiancaRigidbody.angularVelocity = 0;

        pallaBiancaRigidbody.GetComponent<Collider2D>().enabled = true;

        pallaBiancaRigidbody.GetComponent<PallaBiliardoBianca>().primaPallaColpita = TipoPallaBiliardo.Bianca;

        biancaHaColpito=false;

        isFallo=false;
        isAzioneFinita=false;
        wasFermo=false;
        isCaricando = false;
        traiettoria.enabled = false;
        freccia.enabled = false;
        ScriptUI.instance.caricaSlider.gameObject.SetActive(false);
        ScriptUI.instance.cambioTurno.PlayTimeline(-1);
        ScriptUI.instance.caricaSlider.value = 0;

        if (GlobalVariables.instance.isSoundsActive)
            fischio.Play();

        pallaBiancaRigidbody.transform.GetComponent<PallaBiliardoBianca>().myRigidbody.AddForce(direzione*potenzaLancio, ForceMode2D.Impulse);
    }

    public void OnDrag(Tocco tocco)
    {
    	if (!GlobalVariables.instance.canPlay)
			return;
		
		if (GlobalVariables.instance.isDebugTouch)
            Debug.Log("Azione Target trascinata");

		// Input is accepted only when the balls are still and the previous shot is over, and never
		// on the CPU's turn.
		if (((!isAzioneFinita) || (!isFermo) || (!ControllaSeFermo())) || (turno==Giocatore.CPU))
			return;

           if (!isCaricando)
           {
               isCaricando = true;
               traiettoria.enabled = true;
           }
    }

    public void OnKeep(Tocco tocco)
    {
		if (!GlobalVariables.instance.canPlay)
			return;

        if (GlobalVariables.instance.isDebugTouch)
            Debug.Log("Azione Target trattenuta");

		if (((!isAzioneFinita) || (!isFermo) || (!ControllaSeFermo())) || (turno==Giocatore.CPU))
			return;
		

        if (isCaricando)
        {
            // A touch inside the cue ball radius (its scale) is ignored, so dragging back over the
            // ball does not rework the power.
            if ((((Vector2)tocco.posizioneInWorld - (Vector2)pallaBiancaRigidbody.transform.position).magnitude - pallaBiancaRigidbody.transform.localScale.x) <= 0)
            {
                // IL COLPO E' PARTITO MA IL DRAG CONTINUA --> EVITARE CALO VELOCITA' ADDITIVO
                return;
            }

            Vector2 posizionePallaBianca=new Vector2(pallaBiancaRigidbody.transform.position.x,pallaBiancaRigidbody.transform.position.y);

            Vector2 direzione =  posizionePallaBianca-(Vector2)tocco.posizioneInWorld;
            float distanza = direzione.magnitude;
            direzione=(direzione / distanza);

            int currentLayer=pallaBiancaRigidbody.gameObject.layer;
            // The cue ball is moved to another layer for the raycast, so the ray does not hit the
            // ball it starts from. Its layer is restored straight after.
            pallaBiancaRigidbody.gameObject.layer = LayerMask.NameToLayer("Bianca/IgnoraOstacoliLineCast");
            RaycastHit2D hit = Physics2D.Raycast(posizionePallaBianca, direzione, Mathf.Infinity, layerMaskTraiettoria);
            pallaBiancaRigidbody.gameObject.layer = currentLayer;
            
            //VISUALIZZAZIONE DELLA LINEA PER IL FEEDBACK SU-->GIU-->SINISTRA-->DESTRA
            freccia.SetPosition(0, posizionePallaBianca);
            freccia.SetPosition(1, tocco.posizioneInWorld);

            if (hit.collider)
            {
                Vector2 posizionePallaDaColpire = new Vector2(hit.transform.position.x,hit.transform.position.y);

                traiettoria.enabled = true;
                traiettoria.SetPosition(0, posizionePallaBianca);
                traiettoria.SetPosition(1, hit.point);

                Vector2 newPosizionePallina = posizionePallaDaColpire;
                Vector2 newPosizioneBuca = new Vector2(sceltaBuca.transform.position.x,sceltaBuca.transform.position.y);
                Vector2 newDirezioneFinoBuca = newPosizionePallina - newPosizioneBuca;
                float newDistanzaBuca=newDirezioneFinoBuca.magnitude;

                float mioAngolo=Vector2.Angle(posizionePallaDaColpire-posizionePallaBianca,posizionePallaBianca-(Vector2)tocco.posizioneInWorld);
                float bucaAngolo=Vector2.Angle(posizionePallaDaColpire-posizionePallaBianca,posizionePallaDaColpire-newPosizioneBuca);

                //bucaAngolo PIU PICCOLO è MEGLIO
                //bucaAngolo PIU GRANDE è PEGGIO

                potenzaLancio = Mathf.Clamp(  potenzaMassima/(  ((1+(((bucaAngolo*100)/newDistanzaBuca)*2))*mioAngolo)/200  ) , 0, potenzaMassima);

                // The slider shows pull distance plus power, with up to ±0.03 of random jitter.
                ScriptUI.instance.caricaSlider.value = (distanza/ 5) + (potenzaLancio/100) + UnityEngine.Random.Range(-0.03f,0.03f);
            }
            else
            {
                traiettoria.enabled = false;
                ScriptUI.instance.caricaSlider.value=1.0f;
            }

        }
    }

    public void OnRelease(Tocco tocco)
    {
    	if (!GlobalVariables.instance.canPlay)
			return;
		
        if (GlobalVariables.instance.isDebugTouch)
            Debug.Log("Azione Target rilasciata");

		if (((!isAzioneFinita) || (!isFermo) || (!ControllaSeFermo())) || (turno==Giocatore.CPU))
			return;
		

        if (isCaricando && pallaBiancaRigidbody)
        {
            if ((((Vector2)tocco.posizioneInWorld - (Vector2)pallaBiancaRigidbody.transform.position).magnitude - pallaBiancaRigidbody.transform.localScale.x) <= 0)
            {
                // IL COLPO E' PARTITO MA IL DRAG CONTINUA --> EVITARE CALO VELOCITA' ADDITIVO
                return;
            }

            Vector2 direzione = pallaBiancaRigidbody.transform.position - (Vector3)(Vector2)tocco.posizioneInWorld;
            float distanzaTMP = direzione.magnitude;
            direzione=(direzione / distanzaTMP);

            // Dividing by distance+1 means a longer pull gives a weaker shot. For example, a pull
            // of 1 halves the force.
            LanciaPalla(direzione * (potenzaLancio/(distanzaTMP+1)));
        }
    }


}
