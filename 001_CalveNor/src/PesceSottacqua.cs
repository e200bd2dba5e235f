using System.Collections;
using System.Collections.Generic;
using TarodevController;
using UnityEngine;
using UnityEngine.UI;

public class PesceSottacqua : MonoBehaviour
{
	/// <summary>
	/// A new race: full life, the colour it blinks back to, still, and the CPU's pace of its
	/// difficulty, its first look taken at once.
	/// </summary>
	public void Inizializza()
	{
		vita = controller.vitaMassima;
		coloreOriginale = spriteCorpo.color;
		direzioneAttuale = Vector3.zero;
		isPrendendoDanno = false;
		frequenzaControlloCPU = PrendiFrequenzaControlloCPU();
		timerControlloCPU = frequenzaControlloCPU;
	}

	/// <summary>
	/// While the race is on, the CPU's fish heads for its checkpoint every frequenzaControlloCPU
	/// seconds; a player's fish swims toward that player's finger, one on their half of the screen
	/// (red's the lower one). The fish turns to where it swims, and its body and tail beat with its
	/// speed.
	/// </summary>
	public void Update()
	{
		if (!controller.inizializzato)
			return;
		if (!controller.canTap)
		{
			Muovi(Vector2.zero);
		}
		else if (controller.CPU && giocatore == Giocatore.BLU)
		{
			timerControlloCPU += Time.deltaTime;
			if (timerControlloCPU >= frequenzaControlloCPU)
			{
				timerControlloCPU = 0f;
				Muovi(PrendiCheckPoint(distanzaMassimaCheckpoint).position - transform.position);
			}
		}
		else
		{
			Vector2 direzione = Vector2.zero;
			foreach (Touch touch in Input.touches)
			{
				if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled && (touch.position.y < Screen.height / 2f) == (giocatore == Giocatore.ROSSO))
					direzione = Camera.main.ScreenToWorldPoint(touch.position) - transform.position;
			}
			Muovi(direzione);
		}
		if (direzioneAttuale != Vector3.zero)
			pesce.rotation = Quaternion.Lerp(pesce.rotation, Quaternion.Euler(0f, 0f, Mathf.Atan2(direzioneAttuale.y, direzioneAttuale.x) * Mathf.Rad2Deg), velocitaRotazione * Time.deltaTime);
		float velocitaPendolo = Mathf.Lerp(intervalloVelocitaPendolo.x, intervalloVelocitaPendolo.y, velocitaAttuale / velocitaMassima);
		pendoloCorpo.SetVelocita(velocitaPendolo);
		pendoloCoda.SetVelocita(velocitaPendolo);
	}

	/// <summary>
	/// The fish swims that way, at full thrust from a unit of distance on and less when nearer;
	/// zero stops its thrust. It lets out a bubble when it sets off.
	/// </summary>
	public void Muovi(Vector2 direzione)
	{
		if (direzioneAttuale == Vector3.zero && direzione != Vector2.zero && suonoBolla.Length > 0)
			AudioManager.main.Play(suonoBolla);
		direzioneAttuale = Vector2.ClampMagnitude(direzione, 1f);
	}

	/// <summary>
	/// FixedUpdate runs on the physics timestep, not once per rendered frame, so Rigidbody2D work
	/// here stays in step with the physics engine.
	/// </summary>
	private void FixedUpdate()
	{
		rigidbodyPesce.AddForce(direzioneAttuale * velocitaAccelerazione);
		LimitaVelocita();
		velocitaAttuale = rigidbodyPesce.velocity.magnitude;
	}

	private float PrendiFrequenzaControlloCPU()
	{
		switch (controller.impostazioneDifficolta)
		{
			case Difficolta.Easy:
				return controller.frequenzaControlloCPUEasy;
			case Difficolta.Hard:
				return controller.frequenzaControlloCPUHard;
			default:
				return controller.frequenzaControlloCPUMedium;
		}
	}

	/// <summary>
	/// Callers that omit the argument search within a distance of 2. The nearest checkpoint ahead
	/// of the fish on its own half of the water, no further ahead than that; else
	/// checkpointSenzaMeta.
	/// </summary>
	private Transform PrendiCheckPoint(float distanzaMassimaRicerca = 2f)
	{
		Transform checkpointScelto = checkpointSenzaMeta;
		float distanzaMinima = distanzaMassimaRicerca;
		float meta = controller.posizioneBordoSinistro.position.y;
		foreach (GameObject checkpoint in GameObject.FindGameObjectsWithTag("CheckPoint"))
		{
			Vector3 posizione = checkpoint.transform.position;
			float distanza = posizione.x - transform.position.x;
			if (distanza >= 0f && distanza <= distanzaMinima && (posizione.y > meta) == (transform.position.y > meta))
			{
				checkpointScelto = checkpoint.transform;
				distanzaMinima = distanza;
			}
		}
		return checkpointScelto;
	}

	/// <summary>
	/// No faster than velocitaMassima, save the knock of a hit while it lasts.
	/// </summary>
	private void LimitaVelocita()
	{
		float massima = isPrendendoDanno ? Mathf.Max(velocitaMassima, potenzaSbalzo) : velocitaMassima;
		rigidbodyPesce.velocity = Vector2.ClampMagnitude(rigidbodyPesce.velocity, massima);
	}

	/// <summary>
	/// Unity calls this on every physics step while the contact lasts, not just once when it
	/// begins, so damage handling here can run many times per collision.
	/// </summary>
	public void OnCollisionStay2D(Collision2D collisione)
	{
		Vector2 posizioneContatto = collisione.contacts.Length > 0 ? collisione.contacts[0].point : (Vector2)collisione.transform.position;
		if (collisione.gameObject.CompareTag("Pirana"))
			PrendiDanno(dannoPirana, collisione.transform.position, posizioneContatto, PesceSottacqua.TipoDanno.Pirana);
		else if (collisione.gameObject.CompareTag("Corallo"))
			PrendiDanno(dannoCorallo, collisione.transform.position, posizioneContatto, PesceSottacqua.TipoDanno.Corallo);
	}

	/// <summary>
	/// Nothing while the fish still blinks from the last hit, is out of life, or the race is over.
	/// </summary>
	public void PrendiDanno(int danno, Vector3 posizione, Vector2 posizioneContatto, PesceSottacqua.TipoDanno tipoDanno)
	{
		if (isPrendendoDanno || vita <= 0 || !controller.canTap)
			return;
		StartCoroutine(PrendiDannoCoroutine(danno, posizione, posizioneContatto, tipoDanno));
	}

	/// <summary>
	/// The fish loses the life, the bite or the coral sounds where it hit, the camera shakes and
	/// the fish is knocked away from the point of contact; then it blinks, unharmed, for
	/// durataInvicibilitaDanno seconds.
	/// </summary>
	private IEnumerator PrendiDannoCoroutine(int danno, Vector3 posizione, Vector2 posizioneContatto, PesceSottacqua.TipoDanno tipoDanno)
	{
		isPrendendoDanno = true;
		vita = Mathf.Max(0, vita - danno);
		AudioClip[] suoni = tipoDanno == PesceSottacqua.TipoDanno.Pirana ? suonoMorso : suonoDannoCorallo;
		if (suoni.Length > 0)
			AudioManager.SpawnSound(suoni[Random.Range(0, suoni.Length)], posizione);
		controller.shakerCamera.OneShot();
		rigidbodyPesce.velocity = (rigidbodyPesce.position - posizioneContatto).normalized * potenzaSbalzo;
		for (float tempo = 0f; tempo < durataInvicibilitaDanno; tempo += Time.deltaTime)
		{
			spriteCorpo.color = (int)(tempo * velocitaLampeggia) % 2 == 0 ? coloreLampeggia : coloreOriginale;
			yield return null;
		}
		spriteCorpo.color = coloreOriginale;
		isPrendendoDanno = false;
	}

	[Header("SETTAGGI")]
	public float velocitaRotazione;

	public Giocatore giocatore;

	[ReadOnly]
	public int vita;

	public float velocitaAccelerazione;

	public float velocitaMassima;

	public float durataInvicibilitaDanno;

	public float velocitaLampeggia;

	public Color coloreLampeggia;

	public int dannoPirana;

	public int dannoCorallo;

	public float potenzaSbalzo;

	public Vector2 intervalloVelocitaPendolo;

	public float frequenzaControlloCPU;

	private float timerControlloCPU;

	public float distanzaMassimaCheckpoint;

	public Transform checkpointSenzaMeta;

	[Header("RIFERIMENTI")]
	public AudioClip[] suonoBolla;

	public AudioClip[] suonoMorso;

	public AudioClip[] suonoDannoCorallo;

	public ControllerSottacqua controller;

	public Rigidbody2D rigidbodyPesce;

	public Transform pesce;

	public SpriteRenderer spriteCorpo;

	public Pendolo pendoloCoda;

	public Pendolo pendoloCorpo;

	[Header("VARIABILI INTERNE")]
	[ReadOnly]
	public float velocitaAttuale;

	private Vector3 direzioneAttuale;

	private bool isPrendendoDanno;

	/// <summary>
	/// Private and not serialized, so it holds no value until the fish's own code assigns it.
	/// </summary>
	private Color coloreOriginale;

	public enum TipoDanno
	{
		Corallo,
		Pirana
	}
}
