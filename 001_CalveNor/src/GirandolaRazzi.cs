using System.Collections;
using UnityEngine;

public class GirandolaRazzi : MonoBehaviour
{
	/// <summary>
	/// The CPU plays this pinwheel: its touch area goes and it launches by itself.
	/// </summary>
	public void InizializzaCPU()
	{
		cpu = true;
		touchable.SetActive(false);
		InterrompiCoroutine();
		coroutineCPU = StartCoroutine(CPUPremiCoroutine());
	}

	/// <summary>
	/// The dragon waits out of the field; the first rocket comes to the slot.
	/// </summary>
	private void Start()
	{
		drago.transform.position = posizioneDragoDisattivato.position;
		drago.gameObject.SetActive(false);
		CreaRazzo();
	}

	/// <summary>
	/// The pinwheel turns while the game is on.
	/// </summary>
	private void Update()
	{
		if (controllerFireworks.vinto)
		{
			return;
		}
		girandola.Rotate(0f, 0f, velocitaGirandola * Time.deltaTime);
	}

	/// <summary>
	/// With a rocket in the slot the CPU waits a moment, then for the slot to face the other side's
	/// wall but for an error it draws, and launches: the higher its difficulty, the shorter the wait
	/// and the smaller the error, and the likelier it waits for the other side's dragon to be off its
	/// line.
	/// </summary>
	private IEnumerator CPUPremiCoroutine()
	{
		isSparando = true;
		while (!controllerFireworks.vinto)
		{
			yield return new WaitUntil(() => isRazzoDisponibile || controllerFireworks.vinto);
			if (controllerFireworks.vinto)
			{
				break;
			}
			float difficolta = Mathf.Clamp01(controllerFireworks.difficoltaCalcolata);
			yield return new WaitForSeconds(Mathf.Lerp(1.5f, 0.2f, difficolta));
			float errore = Random.Range(-1f, 1f) * Mathf.Lerp(60f, 3f, difficolta);
			bool evitaDrago = Random.value < difficolta;
			GirandolaRazzi avversario = Avversario();
			yield return new WaitUntil(() => controllerFireworks.vinto
				|| (Mathf.Abs(Vector2.SignedAngle(avversario.muro.transform.position - incavo.position, incavo.up) - errore) <= 3f
					&& !(evitaDrago && avversario.isDragoAttivo && System.Array.Exists(Physics2D.RaycastAll(incavo.position, incavo.up), colpo => colpo.collider.gameObject == avversario.drago.gameObject))));
			Premi();
		}
		isSparando = false;
	}

	public void InterrompiCoroutine()
	{
		if (coroutineCPU != null)
		{
			StopCoroutine(coroutineCPU);
			coroutineCPU = null;
		}
		isSparando = false;
	}

	/// <summary>
	/// A tap launches the rocket in the slot the way it points; the next comes after the reload.
	/// </summary>
	public void Premi()
	{
		if (!controllerFireworks.canTap || !isRazzoDisponibile)
		{
			return;
		}
		Razzo razzoPronto = incavo.GetComponentInChildren<Razzo>();
		if (razzoPronto == null)
		{
			return;
		}
		isRazzoDisponibile = false;
		razzoPronto.Parti();
		CreaRazzo(controllerFireworks.tempoRicaricaRazzo);
	}

	/// <summary>
	/// A delay of zero is the default.
	/// </summary>
	public void CreaRazzo(float delay = 0f)
	{
		if (isCreandoRazzo)
		{
			return;
		}
		isCreandoRazzo = true;
		StartCoroutine(CreaRazzoCoroutine(delay));
	}

	/// <summary>
	/// After the delay a copy of the rocket comes into the slot, ready to leave.
	/// </summary>
	private IEnumerator CreaRazzoCoroutine(float delay = 0f)
	{
		yield return new WaitForSeconds(delay);
		Razzo nuovoRazzo = Instantiate(razzo, incavo);
		nuovoRazzo.girandola = this;
		nuovoRazzo.Inizializza(giocatore);
		nuovoRazzo.Spawna();
		nuovoRazzo.Pronto();
		isCreandoRazzo = false;
		isRazzoDisponibile = true;
	}

	/// <summary>
	/// The dragon comes out in front of this side's wall, unless it is already out.
	/// </summary>
	public void SpawnaDrago()
	{
		if (isDragoAttivo)
		{
			return;
		}
		isDragoAttivo = true;
		drago.Spawna(this, posizioneDragoSpawn);
	}

	public void DragoScomparso()
	{
		isDragoAttivo = false;
		drago.transform.position = posizioneDragoDisattivato.position;
	}

	/// <summary>
	/// A rocket of the other side reached this side's wall: the other player scores, the wall shows
	/// the damage and this side's dragon comes out to guard it.
	/// </summary>
	public void MuroColpito()
	{
		if (controllerFireworks.vinto)
		{
			return;
		}
		AudioManager.Instance.Play(suonoColpito);
		spriteDanno.gameObject.SetActive(true);
		spriteDanno.Appari(() => spriteDanno.Scompari());
		if (!controllerFireworks.AumentaPunteggioGiocatore(Avversario().giocatore))
		{
			SpawnaDrago();
		}
	}

	public GirandolaRazzi Avversario()
	{
		return controllerFireworks.girandolaRossa == this ? controllerFireworks.girandolaBlu : controllerFireworks.girandolaRossa;
	}

	public Giocatore giocatore;

	public float velocitaGirandola;

	/// <summary>
	/// The header text shows in the inspector above this field.
	/// </summary>
	[Header("PUOI METTERE IN VISTA E DA FERMO UN RAZZO (CON BLOCCATO ON), POI LO SPOSTI DOPO")]
	public GameObject touchable;

	public DragoCinese drago;

	public ControllerFireworks controllerFireworks;

	public GameObject muro;

	public Transform girandola;

	public Transform container;

	public Transform incavo;

	public Transizione spriteDanno;

	public Razzo razzo;

	public AudioClip suonoColpito;

	[Header("Posizioni")]
	public Transform posizioneDragoSpawn;

	public Transform posizioneDragoDisattivato;

	private bool isRazzoDisponibile;

	private bool isCreandoRazzo;

	private bool isDragoAttivo;

	private bool cpu;

	private bool isSparando;

	/// <summary>
	/// Kept public but hidden from the inspector so other components can read or stop the running
	/// coroutine.
	/// </summary>
	[HideInInspector]
	public Coroutine coroutineCPU;

	/// <summary>
	/// The ButtonInspector attribute draws this bool as an inspector button; EnableInPlayMode
	/// restricts that button to Play mode.
	/// </summary>
	[ButtonInspector]
	[EnableInPlayMode]
	[SerializeField]
	private bool inspector_bottone_18;
}
