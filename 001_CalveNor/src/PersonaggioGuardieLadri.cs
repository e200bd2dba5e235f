using UnityEngine;

public class PersonaggioGuardieLadri : MonoBehaviour
{
	private bool IsLadro()
	{
		return ruolo == PersonaggioGuardieLadri.TipoGuardieLadri.Ladro;
	}

	private bool IsGuardia()
	{
		return ruolo == PersonaggioGuardieLadri.TipoGuardieLadri.Guardia;
	}

	public PersonaggioGuardieLadri.TipoGuardieLadri RuoloInverso()
	{
		return IsGuardia() ? PersonaggioGuardieLadri.TipoGuardieLadri.Ladro : PersonaggioGuardieLadri.TipoGuardieLadri.Guardia;
	}

	/// <summary>
	/// Whether the character runs, by its player's finger or as the CPU; stopped, it stands still.
	/// </summary>
	public void SetCanTap(bool valore)
	{
		canTap = valore;
		if (!valore)
		{
			direzioneVoluta = Vector2.zero;
			GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		}
	}

	private void Start()
	{
		posizioneIniziale = transform.position;
		rotazioneIniziale = transform.rotation;
		tempoMassimoPerRaccogliereMoneta = 4f;
		ImpostaPersonaggio(ruolo);
	}

	/// <summary>
	/// Readies the character for a match, behind the fader: the CPU plays blue when the game is
	/// against it; from the second match on the role is the other one; it waits, hidden, for the
	/// fade to clear.
	/// </summary>
	public void Inizializza()
	{
		CPU = controller.CPU && controller.personaggioBlu == this;
		ImpostaPersonaggio(ruoloGiocato ? RuoloInverso() : ruolo);
		ruoloGiocato = true;
		Blocca();
		isColpitoDalFascio = false;
		isInOmbra = false;
		Nascosto();
		monetaPiuVicina = null;
		timerDecisione = 0f;
		timerPosizioneRandom = 0f;
	}

	public void Blocca()
	{
		SetCanTap(false);
	}

	/// <summary>
	/// The guard carries the torch and its beam, which the obstacles turn to; the thief the bag.
	/// </summary>
	private void ImpostaPersonaggioGuardia()
	{
		rendererCappello.sprite = cappelloGuardia;
		Colora(coloreGuardia);
		torcia.SetActive(true);
		fascioLuce.SetActive(true);
		saccoSoldi.SetActive(false);
		scriptCopiaAttributi.target = attaccoBraccioGuardia;
		controller.ImpostaOstacoli(transform);
	}

	private void ImpostaPersonaggioLadro()
	{
		rendererCappello.sprite = cappelloLadro;
		Colora(coloreLadro);
		torcia.SetActive(false);
		fascioLuce.SetActive(false);
		saccoSoldi.SetActive(true);
		scriptCopiaAttributi.target = attaccoBraccioLadro;
		stato = PersonaggioGuardieLadri.Stato.RaccoltaMonete;
	}

	public void ImpostaPersonaggio(PersonaggioGuardieLadri.TipoGuardieLadri ruolo)
	{
		this.ruolo = ruolo;
		if (IsGuardia())
		{
			ImpostaPersonaggioGuardia();
		}
		else
		{
			ImpostaPersonaggioLadro();
		}
		MettiManiche();
	}

	private void MettiManiche()
	{
		foreach (SpriteRenderer manica in rendererManiche)
		{
			manica.sprite = IsGuardia() ? manicaGuardia : manicaLadro;
		}
	}

	/// <summary>
	/// The thief is seen while the guard's beam is on it and no obstacle stands between it and the
	/// torch. The character runs toward where its player's finger, or the CPU, wants it, speeding up
	/// to its role's top speed (the CPU's scaled by its difficulty), its arm and torch turned that way.
	/// </summary>
	private void Update()
	{
		PersonaggioGuardieLadri avversario = Avversario();
		if (IsLadro())
		{
			isInOmbra = Physics2D.Linecast(avversario.torcia.transform.position, transform.position, raycastLayerMask);
			bool visto = isColpitoDalFascio && !isInOmbra;
			if (visto != scoperto)
			{
				if (visto)
				{
					Scoperto();
				}
				else
				{
					Nascosto();
				}
			}
		}
		if (CPU)
		{
			DecidiCPU(avversario);
		}
		else
		{
			SeguiDito();
		}
		if (!canTap || controller.vinto)
		{
			direzioneVoluta = Vector2.zero;
		}
		float velocitaMassima = IsGuardia() ? velocitaMassimaGuardia : velocitaMassimaLadro;
		float accelerazione = IsGuardia() ? velocitaGuardia : velocitaLadro;
		if (CPU)
		{
			velocitaMassima *= controller.difficoltaCalcolata;
		}
		Rigidbody2D corpo = GetComponent<Rigidbody2D>();
		corpo.velocity = Vector2.MoveTowards(corpo.velocity, direzioneVoluta * velocitaMassima, accelerazione * Time.deltaTime);
		if (direzioneVoluta != Vector2.zero)
		{
			braccio.up = direzioneVoluta;
		}
	}

	/// <summary>
	/// The player's finger is the first that goes down on their half of the screen (red's the lower);
	/// dragged more than 20 pixels from where it went down, it points where the character runs.
	/// </summary>
	private void SeguiDito()
	{
		foreach (Touch tocco in Input.touches)
		{
			bool metaRossa = tocco.position.y < Screen.height / 2f;
			if (tocco.phase == TouchPhase.Began && (ditoAttivo < 0 || ditoAttivo == tocco.fingerId) && metaRossa == (MioGiocatore() == Giocatore.ROSSO))
			{
				ditoAttivo = tocco.fingerId;
				inizioDito = tocco.position;
			}
			if (tocco.fingerId != ditoAttivo)
			{
				continue;
			}
			Vector2 spostamento = tocco.position - inizioDito;
			direzioneVoluta = spostamento.magnitude > 20f ? spostamento.normalized : Vector2.zero;
			if (tocco.phase == TouchPhase.Ended || tocco.phase == TouchPhase.Canceled)
			{
				ditoAttivo = -1;
				direzioneVoluta = Vector2.zero;
			}
		}
	}

	/// <summary>
	/// The CPU decides where to go more often the harder it is. As the guard it chases the thief
	/// while the thief is seen or near, else walks from one coin spot to another at random. As the
	/// thief it flees the guard when near, steps sideways out of the beam, else goes for the nearest
	/// coin, giving up on one it could not reach in time for a random spot. An obstacle ahead sends
	/// it sideways.
	/// </summary>
	private void DecidiCPU(PersonaggioGuardieLadri avversario)
	{
		timerDecisione -= Time.deltaTime;
		if (timerDecisione > 0f)
		{
			return;
		}
		float intervallo = Mathf.Lerp(0.5f, 0.1f, controller.difficoltaCalcolata);
		timerDecisione = intervallo;
		Vector2 posizione = transform.position;
		Vector2 posizioneAvversario = avversario.transform.position;
		float distanzaAvversario = Vector2.Distance(posizione, posizioneAvversario);
		if (Time.time > timerPosizioneRandom || Vector2.Distance(posizione, posizioneRandom) < 0.3f)
		{
			posizioneRandom = controller.postiSpawnMoneta[Random.Range(0, controller.postiSpawnMoneta.Length)].position;
			sogliaTimerRandom = Random.Range(2f, 4f);
			timerPosizioneRandom = Time.time + sogliaTimerRandom;
		}
		Vector2 meta = posizioneRandom;
		if (IsGuardia())
		{
			insegui = avversario.scoperto || distanzaAvversario < sogliaFugaDallaGuardia;
			if (insegui)
			{
				meta = posizioneAvversario;
			}
		}
		else if (distanzaAvversario < sogliaFugaDallaGuardia)
		{
			stato = PersonaggioGuardieLadri.Stato.FugaDallaGuardia;
			direzioneFuga = (posizione - posizioneAvversario).normalized;
			meta = posizione + direzioneFuga;
		}
		else if (isColpitoDalFascio)
		{
			stato = PersonaggioGuardieLadri.Stato.FugaDalFascio;
			Vector2 asseFascio = avversario.braccio.up;
			direzioneFuga = new Vector2(-asseFascio.y, asseFascio.x);
			if (Vector2.Dot(direzioneFuga, posizione - posizioneAvversario) < 0f)
			{
				direzioneFuga = -direzioneFuga;
			}
			meta = posizione + direzioneFuga;
		}
		else
		{
			stato = PersonaggioGuardieLadri.Stato.RaccoltaMonete;
			Transform moneta = controller.PrendiMonetaPiuVicina(posizione);
			if (moneta != monetaPiuVicina)
			{
				monetaPiuVicina = moneta;
				timerTentaDiPrendereMoneta = 0f;
			}
			timerTentaDiPrendereMoneta += intervallo;
			if (monetaPiuVicina != null && timerTentaDiPrendereMoneta < tempoMassimoPerRaccogliereMoneta)
			{
				meta = monetaPiuVicina.position;
			}
		}
		Vector2 direzione = meta - posizione;
		if (direzione.magnitude < 0.1f)
		{
			direzioneVoluta = Vector2.zero;
			return;
		}
		direzione.Normalize();
		if (Physics2D.Raycast(posizione, direzione, 0.8f, raycastLayerMask))
		{
			direzione = new Vector2(-direzione.y, direzione.x);
		}
		direzioneVoluta = direzione;
	}

	/// <summary>
	/// The guard who runs into the thief during the match scores and ends it.
	/// </summary>
	private void OnCollisionEnter2D(Collision2D collision)
	{
		if (!IsGuardia() || !controller.matchInCorso || controller.vinto)
		{
			return;
		}
		PersonaggioGuardieLadri ladro = collision.collider.GetComponentInParent<PersonaggioGuardieLadri>();
		if (ladro == null || !ladro.IsLadro())
		{
			return;
		}
		controller.AumentaPunteggioGiocatore(MioGiocatore());
		controller.GiocatoreCatturato(ladro.MioGiocatore());
	}

	/// <summary>
	/// The thief feels the guard's beam, and takes the coins (one point) and banknotes (two) it
	/// runs over during the match.
	/// </summary>
	public void OnTriggerEnter2D(Collider2D collider)
	{
		if (!IsLadro())
		{
			return;
		}
		if (collider.gameObject == Avversario().fascioLuce)
		{
			isColpitoDalFascio = true;
			return;
		}
		bool banconota = System.Array.IndexOf(controller.poolBanconote.oggettiPool, collider.gameObject) >= 0;
		if (!controller.matchInCorso || controller.vinto || (!banconota && System.Array.IndexOf(controller.poolMonete.oggettiPool, collider.gameObject) < 0))
		{
			return;
		}
		collider.gameObject.SetActive(false);
		AudioManager.PlaySfx(suonoMonetaPresa);
		controller.AumentaPunteggioGiocatore(MioGiocatore(), banconota ? 2 : 1);
	}

	public void OnTriggerExit2D(Collider2D collider)
	{
		if (IsLadro() && collider.gameObject == Avversario().fascioLuce)
		{
			isColpitoDalFascio = false;
		}
	}

	/// <summary>
	/// Seen, the thief shows in full, sweats and trembles.
	/// </summary>
	private void Scoperto()
	{
		scoperto = true;
		Trasparenza(1f);
		gocceSudore.Play();
		tremolio.Play();
	}

	/// <summary>
	/// Hidden, the thief fades into the dark (the guard always shows in full).
	/// </summary>
	private void Nascosto()
	{
		scoperto = false;
		Trasparenza(IsLadro() ? 0.25f : 1f);
		gocceSudore.Stop();
		tremolio.Stop();
	}

	private Giocatore MioGiocatore()
	{
		return controller.personaggioRosso == this ? Giocatore.ROSSO : Giocatore.BLU;
	}

	private PersonaggioGuardieLadri Avversario()
	{
		return controller.personaggioRosso == this ? controller.personaggioBlu : controller.personaggioRosso;
	}

	/// <summary>
	/// The body, arms and legs take the role's colour, at the alpha they have.
	/// </summary>
	private void Colora(Color colore)
	{
		foreach (SpriteRenderer parte in new SpriteRenderer[] { rendererBusto, rendererBraccioDestro, rendererBraccioSinistro, rendererGambaDestra, rendererGambaSinistra })
		{
			parte.color = new Color(colore.r, colore.g, colore.b, parte.color.a);
		}
	}

	private void Trasparenza(float alpha)
	{
		foreach (SpriteRenderer parte in GetComponentsInChildren<SpriteRenderer>())
		{
			parte.color = new Color(parte.color.r, parte.color.g, parte.color.b, alpha);
		}
	}

	private void OnDrawGizmos()
	{
	}

	/// <summary>
	/// Serialized by integer value; inserting or reordering members of the enum changes saved role
	/// assignments.
	/// </summary>
	public PersonaggioGuardieLadri.TipoGuardieLadri ruolo;

	/// <summary>
	/// These bools back inspector buttons rather than game state; their names are matched by the
	/// inspector drawer, so keep them serialized.
	/// </summary>
	[ButtonInspector]
	[SerializeField]
	private bool inspector_bottone_31;

	[ButtonInspector]
	[SerializeField]
	private bool inspector_bottone_32;

	public Personaggio personaggio;

	/// <summary>
	/// Read-only in the inspector: the current behaviour state is meant to be observed while
	/// playing, not set by hand.
	/// </summary>
	[Header("Attributi")]
	[ReadOnly]
	public PersonaggioGuardieLadri.Stato stato;

	public bool CPU;

	public float velocitaMassimaLadro;

	public float velocitaLadro;

	public float velocitaMassimaGuardia;

	public float velocitaGuardia;

	/// <summary>
	/// Settings grouped under this header concern the computer-driven character.
	/// </summary>
	[Header("Comportamento robot")]
	public float sogliaFugaDallaGuardia;

	public LayerMask raycastLayerMask;

	[Header("Scripts")]
	public ControllerGuardieLadri controller;

	public Transform braccio;

	public SpriteRenderer rendererCappello;

	public SpriteRenderer rendererBraccioDestro;

	public SpriteRenderer rendererBraccioSinistro;

	public SpriteRenderer rendererBusto;

	public SpriteRenderer rendererGambaDestra;

	public SpriteRenderer rendererGambaSinistra;

	public SpriteRenderer[] rendererManiche;

	public Transform attaccoBraccioGuardia;

	public Transform attaccoBraccioLadro;

	public CopiaAttributi scriptCopiaAttributi;

	public GameObject fascioLuce;

	public GameObject torcia;

	public GameObject saccoSoldi;

	public ParticleSystem gocceSudore;

	public AudioSource tremolio;

	public AudioClip suonoMonetaPresa;

	[Header("Aspetto")]
	public Sprite cappelloLadro;

	public Sprite cappelloGuardia;

	public Sprite manicaLadro;

	public Sprite manicaGuardia;

	public Color coloreLadro;

	public Color coloreGuardia;

	private Vector3 scalaInizialeFascioLuce;

	private Vector3 posizioneInizialeFascioLuce;

	private Tween tweenTremolio;

	private Vector3 posizioneIniziale;

	private Quaternion rotazioneIniziale;

	private Transform monetaPiuVicina;

	private Vector3 posizioneRandom;

	private float timerPosizioneRandom;

	private float sogliaTimerRandom;

	private bool insegui;

	private Vector2 direzioneVoluta;

	private Vector2 direzioneFuga;

	private float timerDecisione;

	/// <summary>
	/// Exposed read-only so light-beam and shadow state can be checked in the inspector during
	/// play.
	/// </summary>
	[ReadOnly]
	public bool isColpitoDalFascio;

	[ReadOnly]
	public bool isInOmbra;

	private bool scoperto;

	private bool canTap;

	/// <summary>
	/// Whether a match has been played, so that the next one swaps the role.
	/// </summary>
	private bool ruoloGiocato;

	/// <summary>
	/// The player's finger, -1 while none, and where it went down on the screen.
	/// </summary>
	private int ditoAttivo = -1;

	private Vector2 inizioDito;

	private bool decisionePresa;

	private float timerTentaDiPrendereMoneta;

	private float tempoMassimoPerRaccogliereMoneta;

	/// <summary>
	/// Stored by integer value in scenes and prefabs; adding a member after Ladro keeps existing
	/// data intact, reordering does not.
	/// </summary>
	public enum TipoGuardieLadri
	{
		Guardia,
		Ladro
	}

	/// <summary>
	/// Also serialized as an integer, so member order matters for saved data.
	/// </summary>
	public enum Stato
	{
		FugaDallaGuardia,
		FugaDalFascio,
		RaccoltaMonete
	}
}
