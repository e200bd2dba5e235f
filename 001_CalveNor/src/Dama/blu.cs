using System;
using System.Collections.Generic;
using Il2CppDummyDll;
using UnityEngine;

/// <summary>
/// Claw hand drawn with a LineRenderer between paw and finger. It can be bound to a player touch
/// (toccoAssociato) or to a CPU touch (toccoCPUAssociato), which are two different types.
/// </summary>
[Token(Token = "0x200025E")]
public class RampinoRubasoldi : MonoBehaviour
{
	// Fields
	[Token(Token = "0x40012DD")]
[FieldOffset(Offset = "0xC")]
public LineRenderer linea;
	[Token(Token = "0x40012DE")]
[FieldOffset(Offset = "0x10")]
public Transform zampa;
	[Token(Token = "0x40012DF")]
[FieldOffset(Offset = "0x14")]
public Transform dito;
	[Token(Token = "0x40012E0")]
[FieldOffset(Offset = "0x18")]
public SpriteRenderer zampaSpriteRenderer;
	[Token(Token = "0x40012E1")]
[FieldOffset(Offset = "0x1C")]
public SpriteRenderer ditoSpriteRenderer;
	[Token(Token = "0x40012E2")]
[FieldOffset(Offset = "0x20")]
public Tocco toccoAssociato;
	[Token(Token = "0x40012E3")]
[FieldOffset(Offset = "0x24")]
public Trascinabile.ToccoCPU toccoCPUAssociato;
	/// <summary>What the claw holds.</summary>
	public Trascinabile trasc;
	/// <summary>
	/// The red and blue tints are private, so only this class's own methods can change them.
	/// </summary>
	[Token(Token = "0x40012E4")]
[FieldOffset(Offset = "0x28")]
private Color coloreRosso;
	[Token(Token = "0x40012E5")]
[FieldOffset(Offset = "0x38")]
private Color coloreBlu;
	// Methods
	[Token(Token = "0x6000E10")]
	[Address(RVA = "0xA5B450", Offset = "0xA5B450", VA = "0xA5B450")]
	public void Start()
	{
		coloreRosso = Controller.Instance.coloreRosso;
		coloreBlu = Controller.Instance.coloreBlu;
		Colora();
	}
	[Token(Token = "0x6000E11")]
	[Address(RVA = "0xA5B4EC", Offset = "0xA5B4EC", VA = "0xA5B4EC")]
	public void AssegnaTocco(Tocco toccoAssociato)
	{
		this.toccoAssociato = toccoAssociato;
		toccoCPUAssociato = null;
		toccoAssociato.rampino = this;
		Colora();
	}
	/// <summary>
	/// This overload takes a CPU touch. Trascinabile.ToccoCPU is a plain class, not a Tocco, so it
	/// needs its own overload.
	/// </summary>
	[Token(Token = "0x6000E12")]
	[Address(RVA = "0xA5B690", Offset = "0xA5B690", VA = "0xA5B690")]
	public void AssegnaTocco(Trascinabile.ToccoCPU toccoAssociato)
	{
		toccoCPUAssociato = toccoAssociato;
		this.toccoAssociato = null;
		toccoAssociato.rampino = this;
		Colora();
	}
	[Token(Token = "0x6000E13")]
	[Address(RVA = "0xA5B798", Offset = "0xA5B798", VA = "0xA5B798")]
	public void OnDisable()
	{
		toccoAssociato = null;
		toccoCPUAssociato = null;
		trasc = null;
	}
	[Token(Token = "0x6000E14")]
	[Address(RVA = "0xA5B7A4", Offset = "0xA5B7A4", VA = "0xA5B7A4")]
	private void Update()
	{
		if (trasc == null || (toccoAssociato == null && toccoCPUAssociato == null))
			return;
		// The paw comes out of its player's safe; the finger is where the touch is.
		Cassaforte cassaforte = toccoAssociato != null && toccoAssociato.giocatore == Giocatore.ROSSO ? trasc.controllerLivello.cassaforteRossa : trasc.controllerLivello.cassaforteBlu;
		SetPosizioni(toccoAssociato != null ? toccoAssociato.posizioneInWorld : toccoCPUAssociato.posizione, cassaforte.transform.position);
	}
	[Token(Token = "0x6000E15")]
	[Address(RVA = "0xA5B5F4", Offset = "0xA5B5F4", VA = "0xA5B5F4")]
	public void Colora()
	{
		if (toccoAssociato == null && toccoCPUAssociato == null)
			return;
		Pittura(toccoAssociato != null && toccoAssociato.giocatore == Giocatore.ROSSO ? coloreRosso : coloreBlu);
	}
	[Token(Token = "0x6000E16")]
	[Address(RVA = "0xA5B94C", Offset = "0xA5B94C", VA = "0xA5B94C")]
	private void Pittura(Color colore)
	{
		zampaSpriteRenderer.color = colore;
		ditoSpriteRenderer.color = colore;
		linea.startColor = colore;
		linea.endColor = colore;
	}
	/// <summary>
	/// The finger position comes first and the paw position second. Swapping the arguments swaps
	/// the two ends of the claw.
	/// </summary>
	[Token(Token = "0x6000E17")]
	[Address(RVA = "0xA5BA1C", Offset = "0xA5BA1C", VA = "0xA5BA1C")]
	public void SetPosizioni(Vector3 posizioneDito, Vector3 posizioneZampa)
	{
		dito.position = posizioneDito;
		zampa.position = posizioneZampa;
		linea.positionCount = 2;
		linea.SetPosition(0, posizioneZampa);
		linea.SetPosition(1, posizioneDito);
	}
}
/// <summary>
/// The table tracks the touches currently present. It also pairs each touch with a GameObject
/// through CoppiaToccoOggetto.
/// </summary>
[Token(Token = "0x200025F")]
public class TavoloRubasoldi : MonoBehaviour
{
	// Fields
	[Token(Token = "0x40012E6")]
[FieldOffset(Offset = "0xC")]
public List<Tocco> listaTocchiPresenti;
	/// <summary>
	/// Each entry links one Tocco to one object. This list is separate from listaTocchiPresenti, so
	/// adding or removing a touch may need to keep both in step.
	/// </summary>
	[Token(Token = "0x40012E7")]
[FieldOffset(Offset = "0x10")]
public List<TavoloRubasoldi.CoppiaToccoOggetto> listaTocchi;
	// Methods
	[Token(Token = "0x6000E19")]
	[Address(RVA = "0x73840C", Offset = "0x73840C", VA = "0x73840C")]
	public void AggiungiTocco(Tocco tocco)
	{
		listaTocchiPresenti.Add(tocco);
		listaTocchi.Add(new CoppiaToccoOggetto { tocco = tocco, oggetto = tocco.rampino.trasc.gameObject });
	}
	[Token(Token = "0x6000E1A")]
	[Address(RVA = "0x73847C", Offset = "0x73847C", VA = "0x73847C")]
	public void Update()
	{
		// A piece that left the table (banked or torn) takes its pairs with it.
		listaTocchi.RemoveAll(coppia => coppia.oggetto == null || !coppia.oggetto.activeInHierarchy);
	}
	[Token(Token = "0x6000E1B")]
	[Address(RVA = "0x738480", Offset = "0x738480", VA = "0x738480")]
	public void RimuoviTocco(Tocco tocco)
	{
		listaTocchiPresenti.Remove(tocco);
		listaTocchi.RemoveAll(coppia => coppia.tocco == tocco);
	}
	// Nested Types
	[Token(Token = "0x2000260")]
	public class CoppiaToccoOggetto
	{
		// Fields
		[Token(Token = "0x40012E8")]
	[FieldOffset(Offset = "0x8")]
	public Tocco tocco;
		[Token(Token = "0x40012E9")]
	[FieldOffset(Offset = "0xC")]
	public GameObject oggetto;
	}
}
/// <summary>
/// A draggable object on the table. When isBanconota is set, it is a banknote that can be replaced
/// by prefabBanconotaStrappata, with suonoStrappo as the tear sound.
/// </summary>
[Token(Token = "0x2000261")]
public class Trascinabile : MonoBehaviour
{
	// Fields
	[Token(Token = "0x40012EA")]
[FieldOffset(Offset = "0xC")]
public float velocita;
	[Token(Token = "0x40012EB")]
[FieldOffset(Offset = "0x10")]
public bool preso;
	[Token(Token = "0x40012EC")]
[FieldOffset(Offset = "0x11")]
public bool isBanconota;
	[Token(Token = "0x40012ED")]
[FieldOffset(Offset = "0x14")]
public GameObject prefabBanconotaStrappata;
	/// <summary>
	/// Player touches and CPU touches are held in separate lists because ToccoCPU does not derive
	/// from Tocco.
	/// </summary>
	[Token(Token = "0x40012EE")]
[FieldOffset(Offset = "0x18")]
public List<Tocco> listaTocchiSuOggetto;
	[Token(Token = "0x40012EF")]
[FieldOffset(Offset = "0x1C")]
public List<Trascinabile.ToccoCPU> listaTocchiCPU;
	[Token(Token = "0x40012F0")]
[FieldOffset(Offset = "0x20")]
public ControllerRubasoldi controllerLivello;
	[Token(Token = "0x40012F1")]
[FieldOffset(Offset = "0x24")]
public SpriteRenderer spriteRenderer;
	[Token(Token = "0x40012F2")]
[FieldOffset(Offset = "0x28")]
public Transform mesh;
	[Token(Token = "0x40012F3")]
[FieldOffset(Offset = "0x2C")]
public Collider2D colliderOggetto;
	[Token(Token = "0x40012F4")]
[FieldOffset(Offset = "0x30")]
public AudioClip suonoStrappo;
	/// <summary>
	/// Movement direction and starting speed are kept as fields so that the inertia tween can keep
	/// using them after the touch ends.
	/// </summary>
	[Token(Token = "0x40012F5")]
[FieldOffset(Offset = "0x34")]
private Vector3 direzione;
	[Token(Token = "0x40012F6")]
[FieldOffset(Offset = "0x40")]
private Tween tweenInerzia;
	[Token(Token = "0x40012F7")]
[FieldOffset(Offset = "0x44")]
private float velocitaIniziale;
	/// <summary>
	/// Public flag, so other components can read or set whether the object is in the safe.
	/// </summary>
	[Token(Token = "0x40012F8")]
[FieldOffset(Offset = "0x48")]
public bool inCassaforte;
	/// <summary>The touch that holds it, a finger's or the CPU's as a finger's.</summary>
	public Tocco tocco;
	/// <summary>When the CPU reaches for it, if it is free then.</summary>
	private float tempoReazioneCPU;
	// Methods
	[Token(Token = "0x6000E1E")]
	[Address(RVA = "0x743C4C", Offset = "0x743C4C", VA = "0x743C4C")]
	public void Start()
	{
		// Lists of its own: a copy of the prefab would share the prefab's.
		listaTocchiSuOggetto = new List<Tocco>();
		listaTocchiCPU = new List<Trascinabile.ToccoCPU>();
		PulisciTocchi();
	}
	[Token(Token = "0x6000E1F")]
	[Address(RVA = "0x743E8C", Offset = "0x743E8C", VA = "0x743E8C")]
	public void OnPress(Tocco tocco)
	{
		// Against the CPU the upper half of the screen is the CPU's: a finger there takes nothing.
		if (inCassaforte || !controllerLivello.canTap || (controllerLivello.CPU && tocco.giocatore == Giocatore.BLU))
			return;
		if (!preso)
			PulisciTocchi();
		RampinoRubasoldi rampino = controllerLivello.poolRampini.Istanzia(transform.position).GetComponent<RampinoRubasoldi>();
		rampino.trasc = this;
		rampino.AssegnaTocco(tocco);
		listaTocchiSuOggetto.Add(tocco);
		controllerLivello.AggiungiTocco(tocco);
		this.tocco = tocco;
		preso = true;
	}
	[Token(Token = "0x6000E20")]
	[Address(RVA = "0x743F44", Offset = "0x743F44", VA = "0x743F44")]
	public void OnPressCPU()
	{
		if (!preso)
			PulisciTocchi();
		Trascinabile.ToccoCPU toccoCPU = new Trascinabile.ToccoCPU { posizioneIniziale = transform.position, posizione = transform.position };
		RampinoRubasoldi rampino = controllerLivello.poolRampini.Istanzia(transform.position).GetComponent<RampinoRubasoldi>();
		rampino.trasc = this;
		rampino.AssegnaTocco(toccoCPU);
		listaTocchiCPU.Add(toccoCPU);
		controllerLivello.AggiungiTocco(toccoCPU);
		tocco = toccoCPU.PrendiToccoEquivalente();
		preso = true;
	}
	[Token(Token = "0x6000E21")]
	[Address(RVA = "0x7440E4", Offset = "0x7440E4", VA = "0x7440E4")]
	public void Update()
	{
		if (inCassaforte || controllerLivello.vinto)
			return;
		// The CPU reaches for a free piece once its reaction time is up, with no more claws out than
		// its difficulty allows.
		if (controllerLivello.CPU && !preso && Time.time >= tempoReazioneCPU && controllerLivello.listaTocchiCPUPresenti.Count < controllerLivello.PrendiRampiniMassimiCPU())
			OnPressCPU();
		if (!preso)
			return;
		Vector3 cassaforteBlu = controllerLivello.cassaforteBlu.transform.position;
		foreach (Trascinabile.ToccoCPU toccoCPU in listaTocchiCPU)
			toccoCPU.posizione = Vector3.MoveTowards(toccoCPU.posizione, cassaforteBlu, velocita * controllerLivello.difficoltaCalcolata * Time.deltaTime);
		// A banknote pulled by two fingers past its edges tears.
		Tocco nord = TrovaToccoPiuANord(), sud = TrovaToccoPiuASud();
		if (isBanconota && nord != sud && !colliderOggetto.OverlapPoint(nord.posizioneInWorld) && !colliderOggetto.OverlapPoint(sud.posizioneInWorld))
		{
			StrappaBanconota();
			return;
		}
		// It goes toward the middle of the fingers that hold it.
		Vector3 bersaglio = Vector3.zero;
		foreach (Tocco toccoSuDiMe in listaTocchiSuOggetto)
			bersaglio += toccoSuDiMe.posizioneInWorld;
		foreach (Trascinabile.ToccoCPU toccoCPU in listaTocchiCPU)
			bersaglio += toccoCPU.posizione;
		bersaglio /= listaTocchiSuOggetto.Count + listaTocchiCPU.Count;
		bersaglio.z = transform.position.z;
		Vector3 posizione = Vector3.MoveTowards(transform.position, bersaglio, velocita * Time.deltaTime);
		direzione = posizione - transform.position;
		velocitaIniziale = direzione.magnitude / Time.deltaTime;
		direzione.Normalize();
		transform.position = posizione;
	}
	[Token(Token = "0x6000E22")]
	[Address(RVA = "0x745034", Offset = "0x745034", VA = "0x745034")]
	private void StrappaBanconota()
	{
		Instantiate(prefabBanconotaStrappata, transform.position, transform.rotation).SetActive(true);
		suonoStrappo.Play();
		controllerLivello.moneteInGioco--;
		PulisciTocchi();
		controllerLivello.poolBanconote.SpegneUnaParticella(gameObject);
	}
	[Token(Token = "0x6000E23")]
	[Address(RVA = "0x745304", Offset = "0x745304", VA = "0x745304")]
	public void TogliRampiniSuDiMe()
	{
		foreach (Tocco toccoSuDiMe in listaTocchiSuOggetto)
			controllerLivello.RimuoviTocco(toccoSuDiMe);
		foreach (Trascinabile.ToccoCPU toccoCPU in listaTocchiCPU)
			controllerLivello.RimuoviTocco(toccoCPU);
	}
	[Token(Token = "0x6000E24")]
	[Address(RVA = "0x7459B4", Offset = "0x7459B4", VA = "0x7459B4")]
	private void OnTriggerEnter2D(Collider2D colliderToccato)
	{
		// Only a piece a claw holds, or has just flung, goes into a safe.
		Cassaforte cassaforte = colliderToccato.GetComponent<Cassaforte>();
		if (cassaforte == null || inCassaforte || tocco == null || controllerLivello.vinto)
			return;
		inCassaforte = true;
		controllerLivello.moneteInGioco--;
		cassaforte.PrendiSoldo(this);
		PulisciTocchi();
	}
	[Token(Token = "0x6000E25")]
	[Address(RVA = "0x745668", Offset = "0x745668", VA = "0x745668")]
	public void PulisciTocchi()
	{
		TogliRampiniSuDiMe();
		if (tweenInerzia != null)
			tweenInerzia.Kill();
		listaTocchiSuOggetto.Clear();
		listaTocchiCPU.Clear();
		tocco = null;
		preso = false;
		Vector2 reazione = controllerLivello.PrendiIntervalloTempoReazioneCPU();
		tempoReazioneCPU = Time.time + UnityEngine.Random.Range(reazione.x, reazione.y);
	}
	[Token(Token = "0x6000E26")]
	[Address(RVA = "0x744E1C", Offset = "0x744E1C", VA = "0x744E1C")]
	private Tocco TrovaToccoPiuANord()
	{
		Tocco nord = null;
		foreach (Tocco toccoSuDiMe in listaTocchiSuOggetto)
			if (nord == null || toccoSuDiMe.posizioneInWorld.y > nord.posizioneInWorld.y)
				nord = toccoSuDiMe;
		foreach (Trascinabile.ToccoCPU toccoCPU in listaTocchiCPU)
			if (nord == null || toccoCPU.posizione.y > nord.posizioneInWorld.y)
				nord = toccoCPU.PrendiToccoEquivalente();
		return nord;
	}
	[Token(Token = "0x6000E27")]
	[Address(RVA = "0x744F28", Offset = "0x744F28", VA = "0x744F28")]
	private Tocco TrovaToccoPiuASud()
	{
		Tocco sud = null;
		foreach (Tocco toccoSuDiMe in listaTocchiSuOggetto)
			if (sud == null || toccoSuDiMe.posizioneInWorld.y < sud.posizioneInWorld.y)
				sud = toccoSuDiMe;
		foreach (Trascinabile.ToccoCPU toccoCPU in listaTocchiCPU)
			if (sud == null || toccoCPU.posizione.y < sud.posizioneInWorld.y)
				sud = toccoCPU.PrendiToccoEquivalente();
		return sud;
	}
	[Token(Token = "0x6000E28")]
	[Address(RVA = "0x745A3C", Offset = "0x745A3C", VA = "0x745A3C")]
	public void OnRelease(Tocco tocco)
	{
		if (!preso || !listaTocchiSuOggetto.Contains(tocco))
			return;
		if (listaTocchiSuOggetto.Count + listaTocchiCPU.Count > 1)
		{
			// Another finger still holds it: only this one's claw goes back.
			listaTocchiSuOggetto.Remove(tocco);
			controllerLivello.RimuoviTocco(tocco);
			if (this.tocco == tocco)
				this.tocco = TrovaToccoPiuANord();
			return;
		}
		// Let go, it glides on its last way, slowing down within the table, and its claw goes back
		// when it stops.
		preso = false;
		tweenInerzia = LorrariaTween.Valore(gameObject, velocitaIniziale, 0, 0.4f);
		tweenInerzia.ImpostaAnimazione(LorrariaTween.Istanza.curvaAnimazioneLogaritmica);
		tweenInerzia.InvocaOgniVolta(velocitaInerzia =>
		{
			Vector3 posizione = transform.position + direzione * (float)velocitaInerzia * Time.deltaTime;
			posizione.x = Mathf.Clamp(posizione.x, controllerLivello.latoSinistro.position.x, controllerLivello.latoDestro.position.x);
			posizione.y = Mathf.Clamp(posizione.y, controllerLivello.cassaforteRossa.transform.position.y, controllerLivello.cassaforteBlu.transform.position.y);
			transform.position = posizione;
		});
		tweenInerzia.InvocaAlCompletamento(PulisciTocchi);
	}
	// Nested Types
	[Token(Token = "0x2000262")]
	public class ToccoCPU
	{
		// Fields
		[Token(Token = "0x40012F9")]
	[FieldOffset(Offset = "0x8")]
	public Vector3 posizioneIniziale;
		[Token(Token = "0x40012FA")]
	[FieldOffset(Offset = "0x14")]
	public Vector3 posizione;
	/// <summary>The claw that follows it.</summary>
	public RampinoRubasoldi rampino;
	private Tocco toccoEquivalente;

	/// <summary>
	/// The touch a finger would be at this point: the same one each time, so that lists of touches
	/// find it.
	/// </summary>
	public Tocco PrendiToccoEquivalente()
	{
		if (toccoEquivalente == null)
			toccoEquivalente = new Tocco { giocatore = Giocatore.BLU };
		toccoEquivalente.posizioneInWorld = posizione;
		toccoEquivalente.rampino = rampino;
		return toccoEquivalente;
	}
	}
}
namespace Dama
{
	/// <summary>
	/// A board square, addressed by integer coordinates. pezzoSopra holds the piece standing on it.
	/// </summary>
	[Token(Token = "0x2000263")]
[Serializable]
public class Casella
{
	// Fields
	[Token(Token = "0x40012FB")]
[FieldOffset(Offset = "0x8")]
public Vector2Int coordinate;
	[Token(Token = "0x40012FC")]
[FieldOffset(Offset = "0x10")]
public PezzoDama pezzoSopra;
	// Methods
	[Token(Token = "0x6000E2D")]
	[Address(RVA = "0x4FC2D4", Offset = "0x4FC2D4", VA = "0x4FC2D4")]
	public bool IsLibera()
	{
		return pezzoSopra == null;
	}
	[Token(Token = "0x6000E2E")]
	[Address(RVA = "0x4FC354", Offset = "0x4FC354", VA = "0x4FC354")]
	public bool IsOccupata()
	{
		return pezzoSopra != null;
	}
	[Token(Token = "0x6000E2F")]
	[Address(RVA = "0x4FC3D0", Offset = "0x4FC3D0", VA = "0x4FC3D0")]
	public bool IsRossa()
	{
		return IsOccupata() && pezzoSopra.giocatore == Giocatore.ROSSO;
	}
	[Token(Token = "0x6000E30")]
	[Address(RVA = "0x4FC47C", Offset = "0x4FC47C", VA = "0x4FC47C")]
	public bool IsBlu()
	{
		return IsOccupata() && pezzoSopra.giocatore == Giocatore.BLU;
	}
	[Token(Token = "0x6000E31")]
	[Address(RVA = "0x4FC528", Offset = "0x4FC528", VA = "0x4FC528")]
	public Vector3 GetPosition()
	{
		return new Vector3(coordinate.x, coordinate.y, 0);
	}
	[Token(Token = "0x6000E32")]
	[Address(RVA = "0x4FC558", Offset = "0x4FC558", VA = "0x4FC558")]
	public void Svuota()
	{
		pezzoSopra = null;
	}
}
/// <summary>
/// Two-player checkers controller. It keeps the turn, the game state, the board grid, the
/// highlighted squares, and pools for highlight markers and pieces.
/// </summary>
[Token(Token = "0x2000265")]
public class ControllerDama : ControllerLivello
{
	// Fields
	[Token(Token = "0x4001302")]
[FieldOffset(Offset = "0x58")]
public Giocatore turno;
	[Token(Token = "0x4001303")]
[FieldOffset(Offset = "0x5C")]
public StatoDelGioco statoDelGioco;
	/// <summary>
	/// A 2D grid of squares. Coordinates are tested with IsCoordinataFuoriDallaScacchiera before
	/// indexing.
	/// </summary>
	[Token(Token = "0x4001304")]
[FieldOffset(Offset = "0x60")]
public Casella[,] scacchiera;
	[Token(Token = "0x4001305")]
[FieldOffset(Offset = "0x64")]
public List<Casella> listaCaselleEvidenziate;
	[Token(Token = "0x4001306")]
[FieldOffset(Offset = "0x68")]
public PoolSystem poolEvidenziatori;
	[Token(Token = "0x4001307")]
[FieldOffset(Offset = "0x6C")]
public PoolSystem poolPezzi;
	[Token(Token = "0x4001308")]
[FieldOffset(Offset = "0x70")]
[AttributeAttribute(Name = "ReadOnly", RVA = "0x272B10", Offset = "0x272B10")]
public int numeroPezziRossi;
	[Token(Token = "0x4001309")]
[FieldOffset(Offset = "0x74")]
[AttributeAttribute(Name = "ReadOnly", RVA = "0x272B20", Offset = "0x272B20")]
public int numeroPezziBlu;
	[Token(Token = "0x400130A")]
[FieldOffset(Offset = "0x78")]
[AttributeAttribute(Name = "ReadOnly", RVA = "0x272B30", Offset = "0x272B30")]
public PezzoDama pezzoSelezionato;
	[Token(Token = "0x400130B")]
[FieldOffset(Offset = "0x7C")]
[AttributeAttribute(Name = "ReadOnly", RVA = "0x272B40", Offset = "0x272B40")]
public int numeroTurno;
	[Token(Token = "0x400130C")]
[FieldOffset(Offset = "0x80")]
[AttributeAttribute(Name = "HeaderAttribute", RVA = "0x272B50", Offset = "0x272B50")]
public AudioClip suonoMangiato;
	/// <summary>
	/// An array rather than a single clip, so a move can play one of several sounds.
	/// </summary>
	[Token(Token = "0x400130D")]
[FieldOffset(Offset = "0x84")]
public AudioClip[] suonoMosso;
	[Token(Token = "0x400130E")]
[FieldOffset(Offset = "0x88")]
public AudioClip suonoSelezionato;
	[Token(Token = "0x400130F")]
[FieldOffset(Offset = "0x8C")]
public AudioClip suonoPromosso;
	[Token(Token = "0x4001310")]
[FieldOffset(Offset = "0x90")]
public Camera telecamera;
	[Token(Token = "0x4001311")]
[FieldOffset(Offset = "0x94")]
private Bottone bottoneEsci;
	/// <summary>
	/// Private per-turn flag recording that a capture happened.
	/// </summary>
	[Token(Token = "0x4001312")]
[FieldOffset(Offset = "0x98")]
private bool haMangiato;
	/// <summary>
	/// Pieces that are allowed to move this turn. ControllaSePezzoEligible checks a piece against
	/// this list.
	/// </summary>
	[Token(Token = "0x4001313")]
[FieldOffset(Offset = "0x9C")]
private List<PezzoDama> listaPezziEligible;
	private static readonly Vector2Int[] direzioniDiagonali = { new Vector2Int(-1, 1), new Vector2Int(1, 1), new Vector2Int(-1, -1), new Vector2Int(1, -1) };
	// Methods
	[Token(Token = "0x6000E33")]
	[Address(RVA = "0x59C318", Offset = "0x59C318", VA = "0x59C318", Slot = "4")]
	public override void Start()
	{
		base.Start();
		IniziaTurno();
	}
	[Token(Token = "0x6000E34")]
	[Address(RVA = "0x59C660", Offset = "0x59C660", VA = "0x59C660", Slot = "5")]
	public override void Inizializza()
	{
		scacchiera = new Casella[8, 8];
		for (int x = 0; x < 8; x++)
			for (int y = 0; y < 8; y++)
				scacchiera[x, y] = new Casella { coordinate = new Vector2Int(x, y) };
		listaCaselleEvidenziate = new List<Casella>();
		listaPezziEligible = new List<PezzoDama>();
		turno = Giocatore.ROSSO;
		numeroTurno = 1;
		GeneraPezzi();
	}
	[Token(Token = "0x6000E35")]
	[Address(RVA = "0x59C664", Offset = "0x59C664", VA = "0x59C664")]
	public void GeneraPezzi()
	{
		// The dark squares of the three rows at each end: red's at the bottom, blue's at the top.
		foreach (Casella casella in scacchiera)
		{
			if ((casella.coordinate.x + casella.coordinate.y) % 2 != 0)
				continue;
			if (casella.coordinate.y <= 2)
				GeneraPezzo(casella, Giocatore.ROSSO);
			else if (casella.coordinate.y >= 5)
				GeneraPezzo(casella, Giocatore.BLU);
		}
	}
	[Token(Token = "0x6000E36")]
	[Address(RVA = "0x59CFF4", Offset = "0x59CFF4", VA = "0x59CFF4")]
	private void GeneraPezzo(Casella casella, Giocatore giocatore)
	{
		PezzoDama pezzo = poolPezzi.Istanzia(casella.GetPosition(), Vector3.zero).GetComponent<PezzoDama>();
		pezzo.giocatore = giocatore;
		pezzo.sprite.color = giocatore == Giocatore.ROSSO ? pezzo.coloreRosso : pezzo.coloreBlu;
		casella.pezzoSopra = pezzo;
	}
	[Token(Token = "0x6000E37")]
	[Address(RVA = "0x59D590", Offset = "0x59D590", VA = "0x59D590")]
	public Casella TrovaCasella(Vector2Int coordinate)
	{
		return IsCoordinataFuoriDallaScacchiera(coordinate) ? null : scacchiera[coordinate.x, coordinate.y];
	}
	[Token(Token = "0x6000E38")]
	[Address(RVA = "0x59D618", Offset = "0x59D618", VA = "0x59D618")]
	public bool IsCoordinataFuoriDallaScacchiera(Vector2Int coordinata)
	{
		return coordinata.x < 0 || coordinata.y < 0 || coordinata.x >= scacchiera.GetLength(0) || coordinata.y >= scacchiera.GetLength(1);
	}
	[Token(Token = "0x6000E39")]
	[Address(RVA = "0x59D638", Offset = "0x59D638", VA = "0x59D638")]
	public void IniziaTurno()
	{
		numeroPezziRossi = PrendiPezziGiocatore(Giocatore.ROSSO).Count;
		numeroPezziBlu = PrendiPezziGiocatore(Giocatore.BLU).Count;
		// Capturing is compulsory: when some piece can capture, only those pieces may move.
		listaPezziEligible.Clear();
		List<PezzoDama> pezzi = PrendiPezziGiocatore(turno);
		pezzi.ForEach(pezzo => PrendiCaselleInCuiPuoMuoversi(pezzo));
		if (pezzi.Exists(ControllaSePezzoPuoMangiare))
			pezzi.FindAll(ControllaSePezzoPuoMangiare).ForEach(SegnaPedinaComeObbligatoria);
		else
			listaPezziEligible.AddRange(pezzi.FindAll(pezzo => pezzo.puoMuoversi));
		// A side with no pieces, or none that can move, loses.
		if (listaPezziEligible.Count == 0)
		{
			Giocatore vincitore = turno.Inverso();
			AumentaPunteggioGiocatore(vincitore, 1, false);
			Vittoria(vincitore);
			return;
		}
		CambiaStato(StatoDelGioco.Scelta);
		controller.Turno(turno);
		if (CPU && turno == Giocatore.BLU)
			StartCoroutine(MossaCPU());

		// The CPU picks one of its legal moves and plays it as a tap would, a moment apart so that it
		// can be followed, and goes on while a chain of captures goes on.
		System.Collections.IEnumerator MossaCPU()
		{
			do
			{
				yield return new WaitForSeconds(0.5f);
				var mosse = new List<(PezzoDama pezzo, Casella casella)>();
				foreach (PezzoDama pezzo in statoDelGioco == StatoDelGioco.SceltaCatena ? new List<PezzoDama> { pezzoSelezionato } : listaPezziEligible)
					foreach (Casella casella in PrendiCaselleInCuiPuoMuoversi(pezzo))
						mosse.Add((pezzo, casella));
				// As often as the difficulty says, it keeps to the moves that leave the piece safe.
				if (UnityEngine.Random.value < difficoltaCalcolata && mosse.Exists(mossa => !Minacciata(mossa.pezzo, mossa.casella)))
					mosse = mosse.FindAll(mossa => !Minacciata(mossa.pezzo, mossa.casella));
				var scelta = mosse[UnityEngine.Random.Range(0, mosse.Count)];
				if (statoDelGioco != StatoDelGioco.SceltaCatena)
				{
					SelezionaPezzo(scelta.pezzo);
					yield return new WaitForSeconds(0.5f);
				}
				MuoviPezzo(scelta.pezzo, scelta.casella);
			}
			while (statoDelGioco == StatoDelGioco.SceltaCatena);
		}

		// Whether an enemy piece next to the square could jump it there at once.
		bool Minacciata(PezzoDama pezzo, Casella arrivo)
		{
			Casella partenza = PrendiCasella(pezzo);
			Casella presa = CasellaInMezzo(partenza, arrivo);
			foreach (Vector2Int direzione in direzioniDiagonali)
			{
				Casella nemica = Diagonale(arrivo, direzione);
				Casella dietro = Diagonale(arrivo, new Vector2Int(-direzione.x, -direzione.y));
				if (nemica == null || dietro == null || nemica == presa || !(pezzo.giocatore == Giocatore.ROSSO ? nemica.IsBlu() : nemica.IsRossa()))
					continue;
				if ((dietro.IsLibera() || dietro == partenza) && (nemica.pezzoSopra.isKing || direzione.y == (nemica.pezzoSopra.giocatore == Giocatore.ROSSO ? -1 : 1)))
					return true;
			}
			return false;
		}
	}
	[Token(Token = "0x6000E3A")]
	[Address(RVA = "0x59E3A4", Offset = "0x59E3A4", VA = "0x59E3A4")]
	private void SegnaPedinaComeObbligatoria(PezzoDama pezzo)
	{
		pezzo.SegnaComeObbligatorio();
		listaPezziEligible.Add(pezzo);
	}
	[Token(Token = "0x6000E3B")]
	[Address(RVA = "0x59E3CC", Offset = "0x59E3CC", VA = "0x59E3CC")]
	private void RimuoviSegnaliniObbligatori()
	{
		PrendiTuttiPezzi().ForEach(pezzo => pezzo.RimuoviSelezioneObbligatoria());
	}
	[Token(Token = "0x6000E3C")]
	[Address(RVA = "0x59E684", Offset = "0x59E684", VA = "0x59E684")]
	public void FineTurno()
	{
		RimuoviSegnaliniObbligatori();
		pezzoSelezionato.Deseleziona();
		pezzoSelezionato = null;
		haMangiato = false;
		CambiaTurno();
	}
	[Token(Token = "0x6000E3D")]
	[Address(RVA = "0x59D388", Offset = "0x59D388", VA = "0x59D388")]
	public void CambiaTurno()
	{
		turno = turno.Inverso();
		numeroTurno++;
		IniziaTurno();
	}
	[Token(Token = "0x6000E3E")]
	[Address(RVA = "0x59D104", Offset = "0x59D104", VA = "0x59D104")]
	private List<PezzoDama> PrendiPezziGiocatore(Giocatore giocatore)
	{
		return PrendiTuttiPezzi().FindAll(pezzo => pezzo.giocatore == giocatore);
	}
	[Token(Token = "0x6000E3F")]
	[Address(RVA = "0x59E480", Offset = "0x59E480", VA = "0x59E480")]
	private List<PezzoDama> PrendiTuttiPezzi()
	{
		List<PezzoDama> pezzi = new List<PezzoDama>();
		foreach (Casella casella in scacchiera)
			if (casella.IsOccupata())
				pezzi.Add(casella.pezzoSopra);
		return pezzi;
	}
	[Token(Token = "0x6000E40")]
	[Address(RVA = "0x59E908", Offset = "0x59E908", VA = "0x59E908")]
	public void OnTap(Tocco tocco)
	{
		// While the CPU plays blue, the taps wait for its move.
		if (!canTap || (CPU && turno == Giocatore.BLU))
			return;
		Vector2Int coordinate = new Vector2Int(Mathf.RoundToInt(tocco.posizioneInWorld.x), Mathf.RoundToInt(tocco.posizioneInWorld.y));
		if (IsCoordinataFuoriDallaScacchiera(coordinate))
			return;
		Casella casella = TrovaCasella(coordinate);
		if (pezzoSelezionato != null && listaCaselleEvidenziate.Contains(casella))
			MuoviPezzo(pezzoSelezionato, casella);
		else if (statoDelGioco != StatoDelGioco.SceltaCatena && casella.IsOccupata())
			SelezionaPezzo(casella.pezzoSopra);
	}
	[Token(Token = "0x6000E41")]
	[Address(RVA = "0x59EAA0", Offset = "0x59EAA0", VA = "0x59EAA0")]
	private bool SelezionaPezzo(PezzoDama pezzoToccato)
	{
		if (!ControllaSePezzoEligible(pezzoToccato))
			return false;
		if (pezzoSelezionato != null)
			pezzoSelezionato.Deseleziona();
		RimuoviCaselleEvidenziate();
		pezzoSelezionato = pezzoToccato;
		pezzoSelezionato.Seleziona();
		suonoSelezionato.Play();
		EvidenziaCaselle(PrendiCaselleInCuiPuoMuoversi(pezzoSelezionato));
		CambiaStato(StatoDelGioco.PedinaInMano);
		return true;
	}
	/// <summary>
	/// For a jump, the square in between is the midpoint of the two squares. For example, (2,2) and
	/// (4,4) give (3,3).
	/// </summary>
	[Token(Token = "0x6000E42")]
	[Address(RVA = "0x59F0F4", Offset = "0x59F0F4", VA = "0x59F0F4")]
	private Casella CasellaInMezzo(Casella casella1, Casella casella2)
	{
		if (Mathf.Abs(casella1.coordinate.x - casella2.coordinate.x) != 2)
			return null;
		return TrovaCasella(new Vector2Int((casella1.coordinate.x + casella2.coordinate.x) / 2, (casella1.coordinate.y + casella2.coordinate.y) / 2));
	}
	[Token(Token = "0x6000E43")]
	[Address(RVA = "0x59EB58", Offset = "0x59EB58", VA = "0x59EB58")]
	private void MuoviPezzo(PezzoDama pezzoDaMuovere, Casella casellaDestinazione)
	{
		Casella casellaPartenza = PrendiCasella(pezzoDaMuovere);
		Casella casellaMangiata = CasellaInMezzo(casellaPartenza, casellaDestinazione);
		casellaPartenza.Svuota();
		casellaDestinazione.pezzoSopra = pezzoDaMuovere;
		pezzoDaMuovere.transform.position = casellaDestinazione.GetPosition();
		RimuoviCaselleEvidenziate();
		suonoMosso.Play();
		if (casellaMangiata != null)
		{
			UccidiPezzo(casellaMangiata.pezzoSopra);
			haMangiato = true;
		}
		// A man reaching the far row is crowned, and his move ends there; after a capture, the same
		// piece goes on capturing while it can.
		if (!pezzoDaMuovere.isKing && casellaDestinazione.coordinate.y == (pezzoDaMuovere.giocatore == Giocatore.ROSSO ? scacchiera.GetLength(1) - 1 : 0))
			PromuoviPezzo(pezzoDaMuovere);
		else if (haMangiato)
		{
			List<Casella> prese = PrendiCaselleInCuiPuoMuoversi(pezzoDaMuovere);
			if (ControllaSePezzoPuoMangiare(pezzoDaMuovere))
			{
				CambiaStato(StatoDelGioco.SceltaCatena);
				EvidenziaCaselle(prese);
				return;
			}
		}
		CambiaStato(StatoDelGioco.Mosso);
		FineTurno();
	}
	[Token(Token = "0x6000E44")]
	[Address(RVA = "0x59F3A8", Offset = "0x59F3A8", VA = "0x59F3A8")]
	private void UccidiPezzo(PezzoDama pezzo)
	{
		PrendiCasella(pezzo).Svuota();
		pezzo.Muori();
		suonoMangiato.Play();
	}
	[Token(Token = "0x6000E45")]
	[Address(RVA = "0x59F48C", Offset = "0x59F48C", VA = "0x59F48C")]
	private void PromuoviPezzo(PezzoDama pezzo)
	{
		pezzo.Promuovi();
		suonoPromosso.Play();
	}
	[Token(Token = "0x6000E46")]
	[Address(RVA = "0x59F4E4", Offset = "0x59F4E4", VA = "0x59F4E4")]
	private void CambiaStato(StatoDelGioco stato)
	{
		statoDelGioco = stato;
	}
	[Token(Token = "0x6000E47")]
	[Address(RVA = "0x59EFD4", Offset = "0x59EFD4", VA = "0x59EFD4")]
	public void EvidenziaCaselle(List<Casella> listaCaselleDaEvidenziare)
	{
		foreach (Casella casella in listaCaselleDaEvidenziare)
		{
			poolEvidenziatori.Istanzia(casella.GetPosition(), Vector3.zero);
			listaCaselleEvidenziate.Add(casella);
		}
	}
	[Token(Token = "0x6000E48")]
	[Address(RVA = "0x59E8E0", Offset = "0x59E8E0", VA = "0x59E8E0")]
	public void RimuoviCaselleEvidenziate()
	{
		poolEvidenziatori.DisattivaTutti();
		listaCaselleEvidenziate.Clear();
	}
	[Token(Token = "0x6000E49")]
	[Address(RVA = "0x59EF64", Offset = "0x59EF64", VA = "0x59EF64")]
	public bool ControllaSePezzoEligible(PezzoDama pezzo)
	{
		return listaPezziEligible.Contains(pezzo);
	}
	[Token(Token = "0x6000E4A")]
	[Address(RVA = "0x59DB80", Offset = "0x59DB80", VA = "0x59DB80")]
	private List<Casella> PrendiCaselleInCuiPuoMuoversi(PezzoDama pezzo)
	{
		// A man steps or captures forward only, a king both ways; a piece that can capture may only
		// capture.
		Casella partenza = PrendiCasella(pezzo);
		List<Casella> mosse = new List<Casella>();
		List<Casella> prese = new List<Casella>();
		foreach (Vector2Int direzione in direzioniDiagonali)
		{
			if (!pezzo.isKing && direzione.y != (pezzo.giocatore == Giocatore.ROSSO ? 1 : -1))
				continue;
			Casella vicina = Diagonale(partenza, direzione);
			if (vicina == null)
				continue;
			if (vicina.IsLibera())
				mosse.Add(vicina);
			else if (pezzo.giocatore == Giocatore.ROSSO ? vicina.IsBlu() : vicina.IsRossa())
			{
				Casella salto = Diagonale(vicina, direzione);
				if (salto != null && salto.IsLibera())
					prese.Add(salto);
			}
		}
		pezzo.puoMangiare = prese.Count > 0;
		pezzo.puoMuoversi = mosse.Count + prese.Count > 0;
		return pezzo.puoMangiare ? prese : mosse;
	}
	/// <summary>
	/// Steps from a square by the given offset. For example, (3,3) with offset (1,1) reaches (4,4).
	/// The method returns a Casella, so a step past the board edge cannot map to a real square.
	/// </summary>
	[Token(Token = "0x6000E4B")]
	[Address(RVA = "0x59F4EC", Offset = "0x59F4EC", VA = "0x59F4EC")]
	private Casella Diagonale(Casella casella, Vector2Int offset)
	{
		Vector2Int coordinate = casella.coordinate + offset;
		return ControllaSeCasellaEsiste(coordinate) ? TrovaCasella(coordinate) : null;
	}
	/// <summary>
	/// Takes coordinates rather than a Casella, so it can be asked about positions outside the
	/// grid.
	/// </summary>
	[Token(Token = "0x6000E4C")]
	[Address(RVA = "0x59F598", Offset = "0x59F598", VA = "0x59F598")]
	private bool ControllaSeCasellaEsiste(Vector2Int coordinate)
	{
		return TrovaCasella(coordinate) != null;
	}
	[Token(Token = "0x6000E4D")]
	[Address(RVA = "0x59F61C", Offset = "0x59F61C", VA = "0x59F61C")]
	private bool ControllaSePezzoPuoMangiare(PezzoDama pezzo)
	{
		return pezzo.puoMangiare;
	}
	[Token(Token = "0x6000E4E")]
	[Address(RVA = "0x59F1EC", Offset = "0x59F1EC", VA = "0x59F1EC")]
	public Casella PrendiCasella(PezzoDama pezzo)
	{
		foreach (Casella casella in scacchiera)
			if (casella.pezzoSopra == pezzo)
				return casella;
		return null;
	}
	[Token(Token = "0x6000E4F")]
	[Address(RVA = "0x59F628", Offset = "0x59F628", VA = "0x59F628")]
	public ControllerDama()
	{
	}
}
}
