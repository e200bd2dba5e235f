global using Soldato = SoldatoMedievale;
using UnityEngine;

public class SoldatoMedievale : MonoBehaviour
{
	/// <summary>
	/// Sets the path from puntoSpawn to puntoArrivo and links the soldier to its bombard: it takes
	/// its player's colours and a helmet, and marches there at the speed Spawna gave.
	/// </summary>
	public void Inizializza(Vector3 puntoSpawn, Vector3 puntoArrivo, Bombarda scriptBombarda)
	{
		bombarda = scriptBombarda;
		giocatore = bombarda.giocatore.giocatore;
		this.puntoArrivo = puntoArrivo;
		transform.position = puntoSpawn;
		if (!colorato)
		{
			foreach (SpriteRenderer sprite in spriteDaColorare)
				sprite.color = giocatore == Giocatore.ROSSO ? bombarda.coloreRosso : bombarda.coloreBlu;
			colorato = true;
		}
		if (spriteElmi.Length > 0)
			elmo.sprite = spriteElmi[Random.Range(0, spriteElmi.Length)];
		ombra.localPosition = offsetOmbra;
		GetComponent<Collider2D>().enabled = true;
		CambiaStato(SoldatoMedievale.StatoSoldato.isCamminando);

		tweenCamminata?.Kill();
		tweenCamminata = LorrariaTween.Muovi(gameObject, puntoArrivo, velocitaCamminata > 0f ? Vector3.Distance(puntoSpawn, puntoArrivo) / velocitaCamminata : 0f);
		tweenCamminata.ImpostaAnimazione(LorrariaTween.Istanza.curvaAnimazioneLineare);
		tweenCamminata.InvocaAlCompletamento(ArrivatoAlCastello);
	}

	private void ArrivatoAlCastello()
	{
		if (stato != SoldatoMedievale.StatoSoldato.isCamminando)
			return;
		CambiaStato(SoldatoMedievale.StatoSoldato.isAttaccando);
		Attacca();
	}

	/// <summary>
	/// The soldier strikes the castle it reached, the other bombard's, and is spent: the castle
	/// loses a life and breaks, the hit is the soldier's player's point, and a castle with no life
	/// left is that player's win.
	/// </summary>
	public void Attacca()
	{
		ControllerBombarda controller = bombarda.controller;
		if (stato != SoldatoMedievale.StatoSoldato.isAttaccando || controller.vinto)
			return;
		Bombarda castello = controller.PrendiGiocatoreInverso(bombarda);
		AudioManager.SpawnSound(castello.suoniSpada[Random.Range(0, castello.suoniSpada.Length)], transform.position, Random.Range(0.9f, 1.1f));
		castello.giocatore.vita--;
		castello.PrendiDanno();
		controller.AumentaPunteggioGiocatore(giocatore, 1, false);
		if (castello.giocatore.vita <= 0)
			controller.Vittoria(giocatore);
		gameObject.SetActive(false);
	}

	/// <summary>
	/// The animator's parameter named after each state is true for this one only.
	/// </summary>
	public void CambiaStato(SoldatoMedievale.StatoSoldato stato)
	{
		this.stato = stato;
		foreach (SoldatoMedievale.StatoSoldato statoAnimazione in System.Enum.GetValues(typeof(SoldatoMedievale.StatoSoldato)))
			animatore.SetBool(statoAnimazione.ToString(), statoAnimazione == stato);
	}

	/// <summary>
	/// posizioneEsplosione is the impact point of the ball that hit this soldier: it stops, can no
	/// longer be hit or aimed at, is thrown a unit away from there with a puff and goes back to its
	/// pool.
	/// </summary>
	public void Esplodi(Vector3 posizioneEsplosione)
	{
		if (stato == SoldatoMedievale.StatoSoldato.isEsplodendo)
			return;
		tweenCamminata?.Kill();
		CambiaStato(SoldatoMedievale.StatoSoldato.isEsplodendo);
		GetComponent<Collider2D>().enabled = false;
		AudioManager.SpawnSound(bombarda.suonoPuff[Random.Range(0, bombarda.suonoPuff.Length)], transform.position, Random.Range(0.9f, 1.1f));
		Vector3 direzione = transform.position - posizioneEsplosione;
		direzione.z = 0f;
		tweenCamminata = LorrariaTween.Muovi(gameObject, transform.position + (direzione == Vector3.zero ? Vector3.up : direzione.normalized), 0.3f);
		tweenCamminata.InvocaAlCompletamento(() => gameObject.SetActive(false));
	}

	/// <summary>
	/// Puts the soldier at posizione, turned towards direzione unless it is zero, to march at
	/// velocita once it is given its destination.
	/// </summary>
	public void Spawna(Vector3 posizione, Vector3 direzione, float velocita)
	{
		transform.position = posizione;
		if (direzione != Vector3.zero)
			transform.up = direzione;
		velocitaCamminata = velocita;
	}

	/// <summary>
	/// Where the soldier marches: setting it starts the march there from where the soldier stands.
	/// </summary>
	public Vector3 destination
	{
		get => puntoArrivo;
		set => Inizializza(transform.position, value, bombarda);
	}

	public Bombarda bombardaGenitrice
	{
		get => bombarda;
		set => bombarda = value;
	}

	private Vector3 puntoArrivo;

	private float velocitaCamminata;

	[ReadOnly]
	public Giocatore giocatore;

	public Animator animatore;

	public Transform ombra;

	public Vector2 offsetOmbra;

	public SpriteRenderer[] spriteDaColorare;

	public SpriteRenderer elmo;

	public Sprite[] spriteElmi;

	[ReadOnly]
	public Bombarda bombarda;

	[ReadOnly]
	public SoldatoMedievale.StatoSoldato stato;

	private Tween tweenCamminata;

	private bool colorato;

	/// <summary>
	/// Walking, then attacking at the castle, then exploding when hit.
	/// </summary>
	public enum StatoSoldato
	{
		isCamminando,
		isAttaccando,
		isEsplodendo
	}
}
