/*
 * Drives one penguin, player or CPU, on a 2D physics body that switches between walking and
 * sliding. Input arrives through a JoystickMobile: Start subscribes to its press, keep and release
 * events, and the CPU steers by calling joystick.Tira toward a target that FixedUpdate fetches
 * from ControllerPinguini. Inizializza must run after the penguin is placed, because it records
 * the CPU flag, colour, stopped flag and the start position that Blocca respawns to. Triggers pick
 * up fish or send the penguin into Blocca, and collisions push loose objects or start falls. The
 * wall-hit path checks isCadendo and isRinascendo before it starts a fall.
 */
using UnityEngine;
using System.Collections;

public class Pinguino : MonoBehaviour
{
	// Variabili da inserire in inspector
	[Header("Cose che cambi tu")]
	[OnValueChanged( "Colora" )]
	public Giocatore giocatore;
	/// <summary>
	/// Colora paints every part in partiDaColorare with coloreRosso when giocatore is Player, and
	/// with coloreBlu for any other value.
	/// </summary>
	public Color coloreRosso;
	public Color coloreBlu;
	public float velocitaCamminata = 5f;
	public float velocitaCamminataCPU = 25f;
	public float velocitaScivolata = 5f;
	public float sogliaFermo = 0.1f;
	public float velocitaLerpRotazione = 3f;
	public float velocitaMassimaCamminata = 15f;
	public float velocitaMassimaScivolata = 20f;
	/// <summary>
	/// OnTriggerEnter2D sends the penguin into Blocca when the trigger's layer bit is set in this
	/// mask.
	/// </summary>
	public LayerMask layerBuco;
	
	[Header("Cagate C#")]
	[ReadOnly] public PescePinguni bersaglioCPU;
	/// <summary>
	/// IsModalitaCamminata and IsModalitaScivolata read this field, and most input and collision
	/// handling is gated on them.
	/// </summary>
	[ReadOnly] public Stato stato;
	/// <summary>
	/// Inizializza sets this true for the player and false for the CPU. The CPU's FixedUpdate sets
	/// it true whenever the CPU has no target or its collider is off.
	/// </summary>
	[ReadOnly] public bool isFermo;
	[ReadOnly] public bool canTap;
	[ReadOnly] public bool CPU;
	[ReadOnly] public float velocitaIstantanea;
	bool wasFermo;
	
	[Header("Riferimenti")]
	public Transform ombra;
	/// <summary>
	/// Supplies the CPU target through GetPesceSpeciale and receives catches through PescePreso.
	/// </summary>
	public ControllerPinguini controller;
	public SpriteRenderer[] partiDaColorare;
	public Animator animator;
	public Transform pernoRotazione;
	public Rigidbody2D myRigid;
	public CircleCollider2D collisore;
	public PhysicsMaterial2D materialeScivolata;
	public PhysicsMaterial2D materialeCamminata;
	public TrailRenderer scia;
	public AudioSource audioCamminata;
	public AudioSource audioScivolata;
	public Transform corpo;
	public Transform pernoScia;
	/// <summary>
	/// Blocca turns this collider off and TornaCoroutine turns it back on. Blocca returns early and
	/// the CPU's FixedUpdate keeps the penguin stopped while it is disabled.
	/// </summary>
	public CircleCollider2D myCollider;
	
	
	
	
	public AudioClip[] suoniZampe;
	public AudioClip[] suoniRimbalzo;
	public AudioClip[] suoniPescePreso;
	public AudioClip[] suoniSplash;
	public AudioClip[] suoniCaduta;
	public AudioClip[] suoniMangia;
	
	/// <summary>
	/// Set at the end of Inizializza. TornaCoroutine moves the penguin back here after it sinks.
	/// </summary>
	Vector3 posizionePartenza;
	
	// Tweener
	Tween tweenFadeInAudioScivolata;
	/// <summary>
	/// Each fade kills both tweens of its audio source before starting its own, so a fade-in and a
	/// fade-out never drive the same volume at once.
	/// </summary>
	Tween tweenFadeOutAudioScivolata;
	Tween tweenFadeInAudioCamminata;
	Tween tweenFadeOutAudioCamminata;
	/// <summary>
	/// Blocca assigns this. TornaCoroutine waits on its completato flag, and CadiCoroutine waits
	/// for its EaseValue to reach 1.
	/// </summary>
	Tween tweenCaduta;
	
	// Enum
	public enum Stato
	{
		Camminata,
		Scivolata
	}
	
	bool isAggiustandoPosizione;
	/// <summary>
	/// CalcolaSogliaAzioneCPU rerolls this threshold and restarts timerAzioneCPU from it. Update
	/// counts the timer down while the CPU walks.
	/// </summary>
	[SerializeField] private float sogliaAzioneCPU = 0.2f;
	[SerializeField] private float timerAzioneCPU;
	
	public JoystickMobile joystick;
	
	[SerializeField] [ButtonInspector] private bool inspector_bottone_68;
	[SerializeField] [ButtonInspector] private bool inspector_bottone_61;
	
	/// <summary>
	/// For the player, this is true from the start of CadiCoroutine to its end.
	/// </summary>
	bool isCadendo;
	bool isRinascendo;
	
	bool IsModalitaScivolata()
	{
		return stato == Stato.Scivolata;
	}
	bool IsModalitaCamminata()
	{
		return stato == Stato.Camminata;
	}
	
	// Start is called before the first frame update
	void Start()
    {
		// Lo stick manda qui i suoi eventi
		joystick.eventoOnPress.AddListener( OnJoystickPress );
		joystick.eventoOnKeep.AddListener( OnJoystickKeep );
		joystick.eventoOnRelease.AddListener( OnJoystickRelease );
		
		// Parte in piedi, senza scia
		SetStato( Stato.Camminata );
		myCollider.sharedMaterial = materialeCamminata;
		scia.emitting = false;
	}
	
	#region FUNZIONI CHIAMATE DA ESTERNO
	/// <summary>
	/// CalcolaSogliaAzioneCPU reads joystick.sensibilita, and the start position is taken from
	/// wherever the transform is at this call. The CPU starts not stopped so FixedUpdate can take
	/// over.
	/// </summary>
	public void Inizializza( bool CPU = false )
	{
		this.CPU = CPU;
		
		Colora();
		if ( CPU == true )
		{
			SetFermo( false );
		}
		else
		{
			SetFermo( true );
		}
		
		CalcolaSogliaAzioneCPU();
		ombra.localPosition = Vector3.zero;
		posizionePartenza = transform.position;
	}
	
	void Colora()
	{
		foreach( var parte in partiDaColorare )
		{
			if ( giocatore == Giocatore.Player )
			{
				parte.color = coloreRosso;
			}
			else
			{
				parte.color = coloreBlu;
			}
		}
	}
	
	/// <summary>
	/// Clearing the target makes the next CPU FixedUpdate ask the controller for a new one.
	/// </summary>
	public void TogliBersaglio()
	{
		bersaglioCPU = null;
		SetFermo( false );
	}
	#endregion
	
	
	#region IA
	/// <summary>
	/// Points the penguin at the target and feeds the joystick a direction capped at length 1. A
	/// target offset of (3,4) becomes (0.6,0.8), while (0.3,0.4) passes unchanged.
	/// </summary>
	void InseguiBersaglio()
	{
		if ( bersaglioCPU == null )
		{
			Debug.LogError( "ERRORE: bersaglio è null" );
			return;
		}
		if ( bersaglioCPU == joystick.pesceRaccolto )
		{
			Debug.Log( "ERRORE CHIEDE " + bersaglioCPU.Nome() + " IL DETENUTO CAZZO" );
			return;
		}
		
		Vector3 direzione = ( bersaglioCPU.transform.position - transform.position );
		
		transform.right = new Vector3( direzione.x, direzione.y, 0f );
		Vector3 limite = Vector3.ClampMagnitude( direzione, 1f );
		joystick.Tira( limite );
		
	}
	#endregion
	
	/// <summary>
	/// Only the CPU acts here. It keeps or requests a target and drops a target equal to the
	/// joystick's carried fish. After a drop it stands still for that step and asks again on the
	/// next one.
	/// </summary>
	void FixedUpdate()
	{
		if ( CPU == true )
		{
			// Lo fermo se non ha la collida attiva
			if ( myCollider.enabled == false )
			{
				SetFermo( true );
			}
			else
			{
				// Se non ha il bersaglio provo a farmelo assegnare dal ControllerPinguini
				if ( bersaglioCPU == null )
				{
					bersaglioCPU = controller.GetPesceSpeciale();
				}
				
				// Se il bersaglio è preso gliene cerco un altro
				if ( bersaglioCPU != null && bersaglioCPU == joystick.pesceRaccolto )
				{
					bersaglioCPU = null;
				}
				
				// Se ha un bersaglio lo insegso
				if ( bersaglioCPU != null )
				{
					SetFermo( false );
					InseguiBersaglio();
				// Altrimenti si ferma
				}
				else
				{
					SetFermo( true );
				}
			}
			
		}
	}
	
	/// <summary>
	/// While the CPU walks and its timer has run out, a held joystick gets its start point moved to
	/// (10000,10000), and a released one has its knob put back at its rest position.
	/// </summary>
	void Update()
	{
		if ( IsModalitaCamminata() )
		{
			if ( CPU == true )
			{
				timerAzioneCPU -= Time.deltaTime;
				if ( timerAzioneCPU <= 0.0f )
				{
					if ( joystick.joystickPressed )
					{
						joystick.posizioneInizialeMouse = new Vector2( 10000f, 10000f );
					}
					else
					{
						joystick.rigidJoystick.anchoredPosition = joystick.posizioneInizialeJoystick;
					}
				}
			}
			else
			{
				// Space simulates a touch on the stick, so keyboard play goes through the same
				// OnPointerDown path. The pressed check stops it from firing again while the stick
				// is held.
				if ( Input.GetKeyDown( KeyCode.Space ) && joystick.joystickPressed == false )
				{
					joystick.OnPointerDown( new UnityEngine.EventSystems.PointerEventData( UnityEngine.EventSystems.EventSystem.current ) );
				}
			}
		}
	}
	
	/// <summary>
	/// sensibilita is read as a percentage. At 0 the threshold is drawn from 0.3125–1.25 s. At 60
	/// the upper bound is 1.25 − 0.75 = 0.5, so the range is 0.125–0.5 s. At 100 both bounds are 0.
	/// </summary>
	void CalcolaSogliaAzioneCPU()
	{
		float minimo = 1.25f - ( 1.25f * ( joystick.sensibilita / 100f ) );
		sogliaAzioneCPU = Random.Range( minimo * 0.25f, minimo );
		timerAzioneCPU = sogliaAzioneCPU;
	}
	
	/// <summary>
	/// While walking, the body, shadow and trail pivot are mirrored whenever the facing scale and
	/// the sign of transform.up.x disagree. The test uses exactly ±1, so the flip only happens at
	/// those scales. The walking-audio source then slides between the two offsets over 0.25, one
	/// direction for each facing.
	/// </summary>
	void LateUpdate()
	{
		// Flippo in base alla direzione
		if ( ( IsModalitaCamminata() && corpo.localScale.x == 1f && transform.up.x < 0f ) || ( IsModalitaCamminata() && corpo.localScale.x == -1f && transform.up.x > 0f ) )
		{
			corpo.localScale = new Vector3 ( -corpo.localScale.x, corpo.localScale.y, corpo.localScale.z );
			ombra.localScale = new Vector3 ( -ombra.localScale.x, ombra.localScale.y, ombra.localScale.z );
			pernoScia.localScale = new Vector3 ( -pernoScia.localScale.x, pernoScia.localScale.y, pernoScia.localScale.z );
			var posizioneFin = new Vector3 ( -0.06f, 0.04f, 0f );
			var posizioneIni = new Vector3 ( 0.06f, 0.04f, 0f );
			
			if ( corpo.localScale.x == 1f )
			{
				UtilityPeldaria.LerpPosizione( audioCamminata.transform, posizioneIni, posizioneFin, 0.25f );
			}
			else
			{
				UtilityPeldaria.LerpPosizione( audioCamminata.transform, posizioneFin, posizioneIni, 0.25f );
			}
		}
				
		// Blocco in base a quanto forte lo spingo in base alla sua traiettoria se è verso il muro
		if ( IsModalitaCamminata() && myRigid.velocity.magnitude >= 0.5f )
		{
			// Upward case: straight up gives a dot of 1 and anchorY = 125 − 255 = −130. At the 0.5
			// limit it gives −2.5. The knob's x is set to 0.
			if ( Vector2.Dot( myRigid.velocity.normalized, Vector2.up ) >= 0.5f && joystick.rigidJoystick.anchoredPosition.y == 125f )
			{
				float anchorY = 125 - 255f * Vector2.Dot( myRigid.velocity.normalized, Vector2.up );
				joystick.rigidJoystick.anchoredPosition = new Vector2( 0f, anchorY > 125 ? 125 : anchorY );
			}
			else if ( Vector2.Dot( myRigid.velocity.normalized, Vector2.up ) <= -0.5f && joystick.rigidJoystick.anchoredPosition.y == -125f )
			{
				// Mirror of the upward case: the stick is pinned at y = -125 and the motion points
				// down; fully downward gives -125 + 255 = 130, and the clamp only stops values
				// below -125.
				float anchorY = -125 + 255f * Vector2.Dot( myRigid.velocity.normalized, Vector2.down );
				joystick.rigidJoystick.anchoredPosition = new Vector2( 0f, anchorY < -125 ? -125 : anchorY );
			}
			else if ( Vector2.Dot( myRigid.velocity.normalized, Vector2.right ) >= 0.5f && joystick.rigidJoystick.anchoredPosition.x == 125f )
			{
				float anchorX = 125 - 255f * Vector2.Dot( myRigid.velocity.normalized, Vector2.right );
				joystick.rigidJoystick.anchoredPosition = new Vector2( anchorX > 125 ? 125 : anchorX, 0f );
			}
			else if ( Vector2.Dot( myRigid.velocity.normalized, Vector2.right ) <= -0.5f && joystick.rigidJoystick.anchoredPosition.x == -125f )
			{
				float anchorX = -125 + 255f * Vector2.Dot( myRigid.velocity.normalized, Vector2.left );
				joystick.rigidJoystick.anchoredPosition = new Vector2( anchorX < -125 ? -125 : anchorX, 0f );
			}
		}
	}
	
	/// <summary>
	/// The volume is set to 0.18 first, so a slide fade-in always climbs from 0.18 to 0.65 over
	/// durata seconds.
	/// </summary>
	void FadeInScivolata( float durata = 0.4f )
	{
		if ( tweenFadeInAudioScivolata != null )
		{
			tweenFadeInAudioScivolata.Kill();
		}
		if ( tweenFadeOutAudioScivolata != null )
		{
			tweenFadeOutAudioScivolata.Kill();
		}
		audioScivolata.volume = 0.18f;
		tweenFadeInAudioScivolata = new TweenLerpVolumeScivolata( audioScivolata, audioScivolata.volume, 0.65f, durata ).Run();
	}
	
	/// <summary>
	/// Fades from the current volume, so an interrupted fade-in continues down from the level it
	/// reached. It ends at 0.001.
	/// </summary>
	void FadeOutScivolata( float durata = 0.4f )
	{
		if ( tweenFadeInAudioScivolata != null )
		{
			tweenFadeInAudioScivolata.Kill();
		}
		if ( tweenFadeOutAudioScivolata != null )
		{
			tweenFadeOutAudioScivolata.Kill();
		}
		tweenFadeOutAudioScivolata = new TweenLerpVolumeScivolata( audioScivolata, audioScivolata.volume, 0.001f, durata ).Run();
	}
	
	void FadeInCamminata( float durata = 0.4f )
	{
		if ( tweenFadeInAudioCamminata != null )
		{
			tweenFadeInAudioCamminata.Kill();
		}
		if ( tweenFadeOutAudioCamminata != null )
		{
			tweenFadeOutAudioCamminata.Kill();
		}
		// Walking fade-ins start at 0.0025 instead of the slide's 0.18.
		audioCamminata.volume = 0.0025f;
		tweenFadeInAudioCamminata = new TweenLerpVolumeScivolata( audioCamminata, audioCamminata.volume, 0.65f, durata ).Run();
	}
	
	void FadeOutCamminata( float durata = 0.2f )
	{
		if ( tweenFadeInAudioCamminata != null )
		{
			tweenFadeInAudioCamminata.Kill();
		}
		if ( tweenFadeOutAudioCamminata != null )
		{
			tweenFadeOutAudioCamminata.Kill();
		}
		tweenFadeOutAudioCamminata = new TweenLerpVolumeScivolata( audioCamminata, audioCamminata.volume, 0.001f, durata ).Run();
	}
	
	/// <summary>
	/// The penguin fallen into the water stops there, out of play, and sinks; then it comes back
	/// standing at its starting point.
	/// </summary>
	public void Blocca( )
	{
		// A disabled collider means the penguin is already sinking, so a second water trigger
		// during the tween does nothing.
		if ( myCollider.enabled == false )
		{
			return;
		}
		
		// La caduta aspetta che sia affondato
		Vector3 scalaIniziale = transform.localScale;
		// The scale is saved so TornaCoroutine can undo the tween. tweenCaduta is assigned before
		// Cadi because CadiCoroutine checks it before its first yield.
		tweenCaduta = LorrariaTween.Scala( gameObject, 0f, 0.5f );
		Cadi();
		
		SetFermo( true );
		// Both colliders go off so the sinking penguin neither collides nor triggers, and its
		// motion is zeroed.
		myCollider.enabled = false;
		collisore.enabled = false;
		myRigid.velocity = Vector2.zero;
		myRigid.angularVelocity = 0f;
		scia.emitting = false;
		StartCoroutine( TornaCoroutine() );
		
		// Waits for the tween's completato flag, then restores position, scale, state and
		// material, and only then re-enables the colliders.
		IEnumerator TornaCoroutine()
		{
			yield return new WaitWhile( () => tweenCaduta.completato == false );
			transform.position = posizionePartenza;
			transform.localScale = scalaIniziale;
			SetStato( Stato.Camminata );
			myCollider.sharedMaterial = materialeCamminata;
			myCollider.enabled = true;
			collisore.enabled = true;
			Rinasci();
		}
	}
	
	/// <summary>
	/// Writes the state only. Callers set the matching material and trail themselves, as Start and
	/// TornaCoroutine do.
	/// </summary>
	public void SetStato( Stato stato )
	{
		this.stato = stato;
	}
	
	public void SetFermo( bool valore )
	{
		this.isFermo = valore;
	}
	
	#region JOYSTICK E INPUT
	/// <summary>
	/// When walking with nothing carried, the shadow is eased back to the origin over 0.25 with
	/// OutQuad.
	/// </summary>
	public void OnJoystickPress()
	{
		if ( IsModalitaCamminata() )
		{
			if ( joystick.pesceRaccolto == null )
			{
				isAggiustandoPosizione = true;
				new TweenLerpPosizione( ombra, Vector3.zero, 0.25f ).SetEase( TweenEase.OutQuad ).Run();
			}
		}
	}
	
	public void OnJoystickKeep( Vector2 direzione )
	{
		if ( CPU ) CalcolaSogliaAzioneCPU(); // Quando arriva il CPU ha calcolato già la nuova soglia al rilascio del joystick ma non resetta il timer perché è ancora premuto
	}

	public void OnJoystickRelease()
	{
		if ( CPU ) CalcolaSogliaAzioneCPU(); // Appena rilasciato calcolo già la nuova soglia
	}
	#endregion
	
	public void OnCollisionEnter2D( Collision2D collisione )
	{
		if ( collisione.collider.gameObject.layer == LayerMask.NameToLayer( "Pinguino" ) )
		{
			// Hitting another penguin moves the walking-audio source to that penguin's x and y,
			// with z set to 0.
			audioCamminata.transform.position = new Vector3( collisione.collider.transform.position.x, collisione.collider.transform.position.y, 0f );
		}
		
		// Assegno lo splash se ha buttato via qualcosa
		if ( IsModalitaCamminata() && collisione.collider.gameObject.layer == LayerMask.NameToLayer( "Pesce Terra" ) )
		{
			// The impulse is the vector from this penguin to the fish, so it grows with the
			// distance between their centres. Only the player triggers the splash.
			collisione.collider.attachedRigidbody.AddForce( collisione.collider.transform.position - transform.position, ForceMode2D.Impulse );
			if ( CPU == false )
			{
				collisione.collider.GetComponent<PescePinguni>().SplashPRC( OneShotMobileControls.Vibre.Splash );
			}
		}

		// Sliding into a wall records a failure for the CPU and starts a fall for the player.
		if ( IsModalitaScivolata() && collisione.collider.gameObject.layer == LayerMask.NameToLayer( "Muri" ) )
		{
			if ( CPU == true )
			{
				if ( isCadendo == false && isRinascendo == false )
				{
					ControllerCPU.Istanza.SalvaUltimaFallita();
				}
			}
			else
			{
				if ( isCadendo == false && isRinascendo == false )
				{
					StartCoroutine( CadiCoroutine() );
				}
			}
		}

		if ( IsModalitaCamminata() && collisione.collider.gameObject.layer == LayerMask.NameToLayer( "Cassoscala" ) )
		{
			PescePinguni pesce = collisione.gameObject.GetComponent<PescePinguni>();
			if ( pesce.tipo == Pesci.Cassoscala )
			{
				return;
			}
		}

		if ( IsModalitaScivolata() && collisione.collider.gameObject.layer == LayerMask.NameToLayer( "Pesce Terra" ) )
		{
			PescePinguni pesce = collisione.gameObject.GetComponent<PescePinguni>();
			// The player falls on sliding into a Cassoscala fish that is not animating and whose
			// velocita is "Velocissimo".
			if ( pesce.tipo == Pesci.Cassoscala && pesce.AnimazioneActive() == false && pesce.velocita == "Velocissimo" )
			{

				if ( CPU == false )
				{
					Cadi();
				}

				
			}
		}

		//autocolpo bandierina
		if ( IsModalitaCamminata())
		{
			// Only the player's walking bumps push Gavetta objects, using the same distance-scaled
			// impulse as loose fish.
			if( CPU == false && collisione.collider.gameObject.layer == LayerMask.NameToLayer( "Gavetta" ) )
			{
				collisione.collider.attachedRigidbody.AddForce( collisione.collider.transform.position - transform.position, ForceMode2D.Impulse );
			}
		}
		
	}
	
	/// <summary>
	/// Runs on every physics step of the overlap, so while sliding it calls Cadi each step inside a
	/// trigger whose parent is named ularopeXD.
	/// </summary>
	public void OnTriggerStay2D( Collider2D oggetto )
	{
		if (  IsModalitaScivolata() && oggetto.transform.parent && oggetto.transform.parent.name == "ularopeXD" )
		{
			Cadi();
		}
		
	}
	
	/// <summary>
	/// The water check returns first, so touching water never also picks up a fish in the same
	/// call. The mask test shifts 1 by the layer index, so layer 4 checks the bit worth 16.
	/// </summary>
	public void OnTriggerEnter2D( Collider2D oggetto )
	{
		// Nell'acqua si blocca e torna alla partenza
		if ( ( layerBuco.value & ( 1 << oggetto.gameObject.layer ) ) != 0 )
		{
			Blocca();
			return;
		}
		
		// Un pesce raggiunto finisce nel becco, se è libero
		PescePinguni pesce = oggetto.GetComponent<PescePinguni>();
		// A catch needs a non-Cassoscala fish that reports itself free and an empty beak. A random
		// catch sound plays and the controller handles the catch.
		if ( pesce != null && pesce.tipo != Pesci.Cassoscala && pesce.IsLibero() && joystick.pesceRaccolto == null )
		{
			AudioManager.PlayOneShotAndDestroy( suoniPescePreso[ Random.Range( 0, suoniPescePreso.Length ) ], transform.position );
			controller.PescePreso( this, pesce );
		}
	}
	
	public void Cadi()
	{
		StartCoroutine( CadiCoroutine() );
	}
	
	/// <summary>
	/// For the CPU, a fall is only recorded with ControllerCPU. For the player, a slide fall
	/// disables the collider and trail. A walking fall centres the knob, moves the stick's start
	/// point to (10000,10000) and stops all motion.
	/// </summary>
	private IEnumerator CadiCoroutine()
	{
		if ( CPU == true )
		{
			ControllerCPU.Istanza.SalvaUltimaFallita();
		}
		else
		{
			isCadendo = true;
			bool eraScivolata = IsModalitaScivolata();
			audioScivolata.Stop();
			
			// Animazione
			animator.SetBool( "IsFalling", true );
			animator.Rebind();
			animator.Update( 0f );
			
			// Audio
			if ( IsModalitaScivolata() && true == true )
			{
				AudioManager.PlayOneShotAndDestroy( suoniCaduta[ Random.Range( 0, suoniCaduta.Length ) ], transform.position );
			}
			
			// Handler cose
			if ( IsModalitaScivolata() )
			{
				// A slide fall switches the state to walking right away; the later checks in this
				// coroutine use the state saved at the start of the fall.
				SetStato( Stato.Camminata );
				myCollider.enabled = false;
				scia.emitting = false;
			}
			else
			{
				joystick.rigidJoystick.anchoredPosition = Vector2.zero;
				joystick.posizioneInizialeMouse = new Vector2( 10000, 10000 );
				myRigid.velocity = Vector2.zero;
				myRigid.angularVelocity = 0f;
			}
			
			// With no tween assigned, the fall continues at once. Otherwise it waits until
			// EaseValue is exactly 1.
			if ( tweenCaduta != null )
			{
				yield return new WaitWhile( () => tweenCaduta.EaseValue != 1f );
			}
			
			// Handler cose
			animator.SetBool( "IsFalling", false );
			// After a slide fall, the scene reloads when no ControllerCPU exists, and
			// ResettaDistruggiMappa is called otherwise. After a walking fall, a carried fish has
			// its raccontoBuco set to autoVita and restarted, and then Donami is called on it.
			if ( eraScivolata )
			{
				if ( ControllerCPU.Istanza == null )
				{
					LevelManager.Instance.ReloadCurrentScene();
				}
				else
				{
					ControllerCPU.Istanza.ResettaDistruggiMappa();
				}
			}
			else
			{
				SetFermo( true );
				if ( joystick.pesceRaccolto != null )
				{
					joystick.pesceRaccolto.sederi.raccontoBuco.autoVita = true;
					joystick.pesceRaccolto.sederi.raccontoBuco.Start();
					joystick.pesceRaccolto.Donami();
				}
				joystick.posizioneInizialeMouse = new Vector2( 10000, 10000 );
			}
			
			// Handler cose
			if ( eraScivolata )
			{
				scia.Clear();
				isCadendo = false;
			}
			else
			{
				isCadendo = false;
			}
		}
	}
	
	public void Rinasci()
	{
		StartCoroutine( RinasciCoroutine() );
	}
	
	/// <summary>
	/// Stops the slide sound and sets IsRespawn true and then false in the same frame. isRinascendo
	/// stays true only for that synchronous span.
	/// </summary>
	private IEnumerator RinasciCoroutine()
	{
		isRinascendo = true;
		audioScivolata.Stop();
		
		// Animazione
		animator.SetBool( "IsRespawn", true );
		
		animator.SetBool( "IsRespawn", false );
		
		isRinascendo = false;
		yield break;
	}
	
	/// <summary>
	/// Labels the penguin in the editor with its current state, 20 units along its up direction.
	/// </summary>
	private void OnDrawGizmos()
	{
		UtilityPeldaria.DrawText( transform.position + transform.up * 20f, stato.ToString() );
	}
}
