using UnityEngine;

public class SoldatoMedievale : MonoBehaviour
{
	/// <summary>
	/// Sets the path from puntoSpawn to puntoArrivo and links the soldier to its bombard.
	/// </summary>
	public void Inizializza(Vector3 puntoSpawn, Vector3 puntoArrivo, Bombarda scriptBombarda)
	{
	}

	private void ArrivatoAlCastello()
	{
	}

	public void Attacca()
	{
	}

	public void CambiaStato(SoldatoMedievale.StatoSoldato stato)
	{
	}

	/// <summary>
	/// posizioneEsplosione is the impact point of the ball that hit this soldier.
	/// </summary>
	public void Esplodi(Vector3 posizioneEsplosione)
	{
	}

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
