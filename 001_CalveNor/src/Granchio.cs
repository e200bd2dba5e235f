/*
 * Moves a crab towards a target point, posizioneVoluta, which a finger's drag or the controller's
 * CPU steers, and turns its claws with the motion. OnKeep and Muovi only store a drag vector and
 * Ferma clears it. Update reads that vector every frame: it advances the target, runs it through
 * boxMovimento, and then carries the crab towards it. Resetta sends the target back to the
 * position recorded in Start. The controller rewrites giocatore every frame, and OnKeep uses it to
 * pick which touches count.
 */
using UnityEngine;

public partial class Granchio : MonoBehaviour
{
	public Giocatore giocatore;

	public ControllerCrabbyVolley controller;
	public Animation animazione;
	public AnimationClip animazioneCorsa;
	public AnimationClip animazioneIdle;

	[Header("Parametri fisici")]
	public float velocita;
	public float velocitaLerp;
	public float sogliaMovimento;
	public float velocitaRotazioneChele;

	[Header("Parametri grafici")]
	public SpriteRenderer corpo;
	public SpriteRenderer chelaDx;
	public SpriteRenderer chelaSx;

	public Transform braccioSx;
	public Transform braccioDx;

	public Transform rotazioneCheleDestra;
	public Transform rotazioneCheleSinistra;

	[Header("Area di Movimento")]
	public Box boxMovimento;

	[Header("Colori")]
	public Color coloreRosso;
	public Color coloreBlu;

	private Vector3 posizioneVoluta;
	private string nomeAnimazione;
	private string nomeAnimazioneIdle;
	private string nomeAnimazioneCorsa;
	[ReadOnly] public Stato stato;
	private Stato oldStato;
	private Vector2 direzioneJoystick;

	private Vector3 posizioneIniziale;

	// Start is called before the first frame update
	void Start()
	{
		Colora();
		posizioneIniziale = transform.position;
		Resetta();
	}

	public void OnKeep(Tocco tocco)
	{
		// A finger on the other player's half, or on the half of a crab the CPU plays, moves nothing.
		if(tocco.giocatore != giocatore)
			return;

		// With no drag active, the target is re-anchored where the crab stands, so a new drag
		// starts from its current spot and not from an old target.
		if(direzioneJoystick == Vector2.zero)
		{
			posizioneVoluta = transform.position;
		}

		Muovi(tocco.movimentoTotaleDaInizioTocco);
	}

	public void OnRelease(Tocco tocco)
	{
		Ferma();
	}

	public void Muovi(Vector2 direzione)
	{
		direzioneJoystick = direzione;
	}

	public void Ferma()
	{
		CambiaStato(Stato.Idle);

		direzioneJoystick = Vector2.zero;
	}

	public void Resetta()
	{	
		CambiaStato(Stato.Idle);
		posizioneVoluta = posizioneIniziale;
	}


	// Update is called once per frame
	void Update()
	{	
		float distanza = Vector2.Distance(posizioneVoluta, transform.position);

		if(direzioneJoystick != Vector2.zero)
		{	
			CambiaStato(Stato.Corri);

			if(distanza < sogliaMovimento)
			{
				// The target moves only while the crab is within sogliaMovimento of it, so it
				// cannot run far ahead. For example, a drag of (10,0) with velocita 0.5 and a
				// fixed step of 0.02 moves it 0.1 units right.
				posizioneVoluta = boxMovimento.VerificaDentroArea(posizioneVoluta + (Vector3)direzioneJoystick * velocita * Time.fixedDeltaTime);
			}
			else
			{
				posizioneVoluta = boxMovimento.VerificaDentroArea(posizioneVoluta);
			}

		}
		else
		{
			CambiaStato(Stato.Idle);

			// When idle, the target takes the crab's own x and z, so only the height gap is eased
			// out.
			posizioneVoluta = new Vector3(transform.position.x, posizioneVoluta.y, transform.position.z);

			float velocitaLerpConDelta = velocitaLerp * Time.fixedDeltaTime; 
			if(distanza > 0.079f)
			{
				posizioneVoluta = Vector3.Lerp(transform.position, posizioneVoluta, velocitaLerpConDelta);
			}
			else
			{
				posizioneVoluta = Vector3.Lerp(transform.position, posizioneVoluta, velocitaLerpConDelta);
			}
		}

		Vector3 scostanento = posizioneVoluta - transform.position;
		// A gap over 5 units is covered 15% per frame; a smaller one is closed at once.
		bool controlloScostamento = scostanento.magnitude > 5f;

		if(controlloScostamento)
		{
			transform.position = Vector3.Lerp(transform.position, posizioneVoluta, 0.15f);
		}
		else
		{
			transform.position += scostanento;
		}

		float zDx = 45 - Vector2.Angle(Vector3.right, ((Vector2)(transform.position - posizioneVoluta) + (Vector2.down * (posizioneVoluta.x <= 0 ? -Vector2.right : Vector2.right)))) ;
		// Each claw eases 25% per frame towards an angle taken from the crab-minus-target vector:
		// 45 minus that angle for the right claw, the angle itself for the left.
		rotazioneCheleDestra.localRotation = Quaternion.Slerp(rotazioneCheleDestra.localRotation, Quaternion.Euler(0, 0, zDx), 0.25f);

		float zSx = Vector2.Angle(Vector3.right, (Vector2)(transform.position - posizioneVoluta) + (Vector2.down * (posizioneVoluta.x <= 0 ? -Vector2.right : Vector2.right)));
		rotazioneCheleSinistra.localRotation = Quaternion.Slerp(rotazioneCheleSinistra.localRotation, Quaternion.Euler(0, 0, zSx), 0.25f);

		if(controller != null)
			giocatore = controller.GiocatoreInGioco(this);
	}

	public void CambiaStato(Stato statoNuovo)
	{
		// Update calls this every frame, so the animation coroutine starts only on a real change
		// of state.
		if(stato != statoNuovo)
		{
			oldStato = stato;
			stato = statoNuovo;

			switch(stato)
			{
				case Stato.Idle: 
					nomeAnimazione = nomeAnimazioneIdle;
					break;
					
				case Stato.Corri: 
					nomeAnimazione = nomeAnimazioneCorsa;
					break;
			}

			StartCoroutine(CambioAnimazioneAlMomentoGiusto(true, 1));
		}
	}

	public enum Stato
	{
		Idle,
		Corri,
	}
}
