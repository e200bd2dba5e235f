using UnityEngine;

public class CPU_Basket : MonoBehaviour
{
	private void Start()
	{
		myTrans = transform;
		posizioneIniziale = myTrans.position;
		tocco = GetComponent<Tocco>();
		tocco.giocatore = Giocatore.BLU;
		((ToccoVirtuale)tocco).listaTouchable.lista = new[] { touchablePalla };
		Inizializza();
	}

	/// <summary>
	/// Empty hands for a new ball, and the pace the difficulty reached gives its hand.
	/// </summary>
	public void Inizializza()
	{
		pallaPresa = false;
		timerCanPrenderePalla = 0;
		velocitaConCuiPrendePalla = controller.PrendiVelocitaConCuiPrendeLaPallaCPU();
	}

	/// <summary>
	/// A ball that is its to take (not red's, loose, not on red's half) it looks at for a moment,
	/// shorter the harder it plays, then goes for it; a ball in hand it carries back to its place
	/// and throws from there, or at once when behind. Otherwise its hand goes back to its place.
	/// </summary>
	private void Update()
	{
		if (!controller.CPU || !controller.inizializzato || controller.vinto)
			return;
		if (pallaPresa)
		{
			MuoviVerso(posizioneIniziale);
			if (IsInSvantaggio() || myTrans.position == posizioneIniziale)
				Lancia();
			return;
		}
		bool pallaDaPrendere = controller.possessoPalla != ControllerBasket.PossessoPalla.Rosso && controller.aChiDevoDareLaPalla == ControllerBasket.PossessoPalla.Nessuno
			&& !controller.pallaInMano && controller.lancioPalla == ControllerBasket.LancioPalla.NonLanciata && !controller.PallaInCampoSud();
		if (!pallaDaPrendere)
		{
			timerCanPrenderePalla = 0;
			MuoviVerso(posizioneIniziale);
			return;
		}
		timerCanPrenderePalla += Time.deltaTime;
		if (timerCanPrenderePalla >= controller.difficoltaCalcolataInversa)
			PrendiPalla();
	}

	/// <summary>
	/// Its hand goes to the ball and presses it there.
	/// </summary>
	private void PrendiPalla()
	{
		Vector3 palla = controller.pallaTrans.position;
		MuoviVerso(new Vector3(palla.x, palla.y, myTrans.position.z));
		if (Vector2.Distance(myTrans.position, palla) > 0.01f)
			return;
		ToccoVirtuale toccoVirtuale = (ToccoVirtuale)tocco;
		toccoVirtuale.Press();
		pallaPresa = controller.pallaInMano;
		if (!pallaPresa)
			toccoVirtuale.Release();
	}

	/// <summary>
	/// Lets the ball go with the run that brings it down through red's hoop, going up at the
	/// controller's potenzaLancioAlto under scriptGravitaDoppia. Its aim strays less the harder it
	/// plays; it strays half as far when ahead, and half as far again when behind.
	/// </summary>
	private void Lancia()
	{
		((ToccoVirtuale)tocco).Release();
		pallaPresa = false;
		float errore = (1 - controller.difficoltaCalcolata) * (IsInVantaggio() ? 0.5f : IsInPareggio() ? 1f : 1.5f);
		Vector3 bersaglio = canestroRosso.position + new Vector3(Random.Range(-errore, errore), Random.Range(-errore, errore));
		Vector3 partenza = controller.pallaTrans.position;
		float gravita = controller.scriptGravitaDoppia.forzaDaAggiungere.z, salita = controller.potenzaLancioAlto;
		// Up is -z: the time to come down to the hoop's height.
		float tempo = (salita + Mathf.Sqrt(Mathf.Max(0, salita * salita - 2 * gravita * (partenza.z - bersaglio.z)))) / gravita;
		controller.pallaRigid.velocity = new Vector3(bersaglio.x - partenza.x, bersaglio.y - partenza.y) / tempo;
		controller.LanciaPalla();
	}

	private void MuoviVerso(Vector3 posizione)
	{
		((ToccoVirtuale)tocco).SetPosizione(Vector3.MoveTowards(myTrans.position, posizione, velocitaConCuiPrendePalla * Time.deltaTime));
	}

	private bool IsInVantaggio()
	{
		return controller.punteggioBlu > controller.punteggioRosso;
	}

	private bool IsInSvantaggio()
	{
		return controller.punteggioBlu < controller.punteggioRosso;
	}

	private bool IsInPareggio()
	{
		return controller.punteggioBlu == controller.punteggioRosso;
	}

	/// <summary>
	/// Match controller that the score checks below compare against.
	/// </summary>
	[Header("Controllo sulle dinamiche del torneo sul minicampo")]
	public ControllerBasket controller;

	public Camera telecamera;

	public Touchable touchablePalla;

	public Transform canestroRosso;

	private Transform myTrans;

	private Tocco tocco;

	private float timerCanPrenderePalla;

	private Vector3 posizioneIniziale;

	/// <summary>
	/// Serialized but read-only, so whether the ball is held can be watched in the Inspector.
	/// </summary>
	[ReadOnly]
	[SerializeField]
	private bool pallaPresa;

	private float velocitaConCuiPrendePalla;
}
