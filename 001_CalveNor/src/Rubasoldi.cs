/*
 * Runs the pieces of a money-grabbing table game, where claws drag each piece and each claw
 * follows one touch: either a player's finger or a touch the CPU moves on its own toward the blue
 * safe. A press on a piece takes a claw from the level's pool, links the claw and the touch to
 * each other, and registers the touch with the level controller. Each frame the piece moves toward
 * the mean point of its touches, and each claw draws a line from its player's safe to its touch.
 * When the last touch lets go, the piece glides on at its last speed until a tween stops it, and
 * only then are its touches cleared. A piece that meets a safe while held or gliding is banked,
 * and a banknote pulled apart by two touches tears; in both cases the level's count of coins in
 * play drops by one.
 */
using System;
using System.Collections.Generic;
using Il2CppDummyDll;
using UnityEngine;

/// <summary>
/// A claw made of a paw sprite, a finger sprite and a line between them; AssegnaTocco links it to
/// one touch at a time, a finger's or the CPU's, and nulls the other link.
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
	/// <summary>
	/// When this and toccoCPUAssociato are both null, the claw is idle and neither Update nor
	/// Colora does anything.
	/// </summary>
	[Token(Token = "0x40012E2")]
[FieldOffset(Offset = "0x20")]
public Tocco toccoAssociato;
	[Token(Token = "0x40012E3")]
[FieldOffset(Offset = "0x24")]
public Trascinabile.ToccoCPU toccoCPUAssociato;
	/// <summary>What the claw holds.</summary>
	public Trascinabile trasc;
	/// <summary>
	/// Read from Controller in Start, so a Colora call before Start paints with these still unset.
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
		// A claw linked before its Start was painted with unset colours; this repaints it with the
		// ones just read.
		Colora();
	}
	[Token(Token = "0x6000E11")]
	[Address(RVA = "0xA5B4EC", Offset = "0xA5B4EC", VA = "0xA5B4EC")]
	public void AssegnaTocco(Tocco toccoAssociato)
	{
		this.toccoAssociato = toccoAssociato;
		toccoCPUAssociato = null;
		// The back-reference lets the touch find its claw: TavoloRubasoldi.AggiungiTocco goes
		// through tocco.rampino.trasc.
		toccoAssociato.rampino = this;
		Colora();
	}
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
		// Once disabled, the claw holds no links, so Update skips it until trasc and a touch are
		// set again.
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
		// For a CPU touch toccoAssociato is null, so the paw always sits on the blue safe and the
		// finger sits on the CPU touch's current position.
		SetPosizioni(toccoAssociato != null ? toccoAssociato.posizioneInWorld : toccoCPUAssociato.posizione, cassaforte.transform.position);
	}
	[Token(Token = "0x6000E15")]
	[Address(RVA = "0xA5B5F4", Offset = "0xA5B5F4", VA = "0xA5B5F4")]
	public void Colora()
	{
		if (toccoAssociato == null && toccoCPUAssociato == null)
			return;
		// A CPU touch fails the red test, so it is always painted blue.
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
	[Token(Token = "0x6000E17")]
	[Address(RVA = "0xA5BA1C", Offset = "0xA5BA1C", VA = "0xA5BA1C")]
	public void SetPosizioni(Vector3 posizioneDito, Vector3 posizioneZampa)
	{
		dito.position = posizioneDito;
		zampa.position = posizioneZampa;
		// Two points, paw first, so the line runs from the safe to the touch.
		linea.positionCount = 2;
		linea.SetPosition(0, posizioneZampa);
		linea.SetPosition(1, posizioneDito);
	}
}
/// <summary>
/// Keeps the touches on the table and, for each one, the piece its claw held when it was added.
/// </summary>
[Token(Token = "0x200025F")]
public class TavoloRubasoldi : MonoBehaviour
{
	// Fields
	[Token(Token = "0x40012E6")]
[FieldOffset(Offset = "0xC")]
public List<Tocco> listaTocchiPresenti;
	[Token(Token = "0x40012E7")]
[FieldOffset(Offset = "0x10")]
public List<TavoloRubasoldi.CoppiaToccoOggetto> listaTocchi;
	// Methods
	[Token(Token = "0x6000E19")]
	[Address(RVA = "0x73840C", Offset = "0x73840C", VA = "0x73840C")]
	public void AggiungiTocco(Tocco tocco)
	{
		listaTocchiPresenti.Add(tocco);
		// Precondition: tocco.rampino and its trasc are already set. The piece's GameObject is
		// stored so that Update can drop the pair once the piece is gone or inactive.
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
		// Removes every pair of that touch, duplicates included, while List.Remove above drops
		// only the first match.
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
/// A coin or banknote that claws drag: preso while any touch holds it, and inCassaforte once
/// banked, after which presses and Update ignore it.
/// </summary>
[Token(Token = "0x2000261")]
public class Trascinabile : MonoBehaviour
{
	// Fields
	[Token(Token = "0x40012EA")]
[FieldOffset(Offset = "0xC")]
public float velocita;
	/// <summary>
	/// World units per second the piece moves toward its touches; CPU touches move at this value
	/// times the level's difficoltaCalcolata.
	/// </summary>
	[Token(Token = "0x40012EB")]
[FieldOffset(Offset = "0x10")]
public bool preso;
	[Token(Token = "0x40012EC")]
[FieldOffset(Offset = "0x11")]
public bool isBanconota;
	[Token(Token = "0x40012ED")]
[FieldOffset(Offset = "0x14")]
public GameObject prefabBanconotaStrappata;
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
	/// Unit direction of the last frame's step, kept for the glide after release.
	/// </summary>
	[Token(Token = "0x40012F5")]
[FieldOffset(Offset = "0x34")]
private Vector3 direzione;
	[Token(Token = "0x40012F6")]
[FieldOffset(Offset = "0x40")]
private Tween tweenInerzia;
	/// <summary>
	/// Speed of the last frame's step in units per second, used as the glide's starting speed.
	/// </summary>
	[Token(Token = "0x40012F7")]
[FieldOffset(Offset = "0x44")]
private float velocitaIniziale;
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
		// PulisciTocchi also draws the first reaction time for the CPU.
		PulisciTocchi();
	}
	[Token(Token = "0x6000E1F")]
	[Address(RVA = "0x743E8C", Offset = "0x743E8C", VA = "0x743E8C")]
	public void OnPress(Tocco tocco)
	{
		// Against the CPU the upper half of the screen is the CPU's: a finger there takes nothing.
		if (inCassaforte || !controllerLivello.canTap || (controllerLivello.CPU && tocco.giocatore == Giocatore.BLU))
			return;
		// A piece that is not held may still be gliding after a release; clearing first kills that
		// glide along with its pending cleanup.
		if (!preso)
			PulisciTocchi();
		RampinoRubasoldi rampino = controllerLivello.poolRampini.Istanzia(transform.position).GetComponent<RampinoRubasoldi>();
		rampino.trasc = this;
		rampino.AssegnaTocco(tocco);
		listaTocchiSuOggetto.Add(tocco);
		controllerLivello.AggiungiTocco(tocco);
		// The latest finger becomes the piece's touch, the one OnTriggerEnter2D checks.
		this.tocco = tocco;
		preso = true;
	}
	[Token(Token = "0x6000E20")]
	[Address(RVA = "0x743F44", Offset = "0x743F44", VA = "0x743F44")]
	public void OnPressCPU()
	{
		if (!preso)
			PulisciTocchi();
		// The touch starts on the piece itself, so the piece does not jump when the CPU grabs it.
		Trascinabile.ToccoCPU toccoCPU = new Trascinabile.ToccoCPU { posizioneIniziale = transform.position, posizione = transform.position };
		RampinoRubasoldi rampino = controllerLivello.poolRampini.Istanzia(transform.position).GetComponent<RampinoRubasoldi>();
		rampino.trasc = this;
		rampino.AssegnaTocco(toccoCPU);
		listaTocchiCPU.Add(toccoCPU);
		controllerLivello.AggiungiTocco(toccoCPU);
		// The CPU's touch stands in as a BLU finger, so code that reads tocco works for both
		// kinds.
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
		// Each CPU touch crawls toward the blue safe, and the piece follows it. For example,
		// velocita 5 and difficoltaCalcolata 0.8 give 4 units per second.
		Vector3 cassaforteBlu = controllerLivello.cassaforteBlu.transform.position;
		foreach (Trascinabile.ToccoCPU toccoCPU in listaTocchiCPU)
			toccoCPU.posizione = Vector3.MoveTowards(toccoCPU.posizione, cassaforteBlu, velocita * controllerLivello.difficoltaCalcolata * Time.deltaTime);
		// A banknote pulled by two fingers past its edges tears.
		Tocco nord = TrovaToccoPiuANord(), sud = TrovaToccoPiuASud();
		// nord and sud differ only when the touches sit at different heights. With equal y both
		// searches keep the first touch, so a single touch, or two touches side by side, never
		// tears a note.
		if (isBanconota && nord != sud && !colliderOggetto.OverlapPoint(nord.posizioneInWorld) && !colliderOggetto.OverlapPoint(sud.posizioneInWorld))
		{
			StrappaBanconota();
			// The piece is back in its pool, so nothing more is moved this frame.
			return;
		}
		// It goes toward the middle of the fingers that hold it.
		Vector3 bersaglio = Vector3.zero;
		foreach (Tocco toccoSuDiMe in listaTocchiSuOggetto)
			bersaglio += toccoSuDiMe.posizioneInWorld;
		foreach (Trascinabile.ToccoCPU toccoCPU in listaTocchiCPU)
			bersaglio += toccoCPU.posizione;
		// The mean of all touches: fingers at y 1 and y 3 give a target at y 2.
		bersaglio /= listaTocchiSuOggetto.Count + listaTocchiCPU.Count;
		// Keeps the piece at its own depth, whatever the touches' z.
		bersaglio.z = transform.position.z;
		Vector3 posizione = Vector3.MoveTowards(transform.position, bersaglio, velocita * Time.deltaTime);
		direzione = posizione - transform.position;
		// Units per second of this frame's step: 0.05 units in 0.02 s give 2.5.
		velocitaIniziale = direzione.magnitude / Time.deltaTime;
		direzione.Normalize();
		transform.position = posizione;
	}
	[Token(Token = "0x6000E22")]
	[Address(RVA = "0x745034", Offset = "0x745034", VA = "0x745034")]
	private void StrappaBanconota()
	{
		// The torn copy is a new object, while this piece goes back to the banknote pool below.
		Instantiate(prefabBanconotaStrappata, transform.position, transform.rotation).SetActive(true);
		suonoStrappo.Play();
		controllerLivello.moneteInGioco--;
		// This runs before the pool takes the piece, so its claws are off and its lists are empty
		// when it is reused.
		PulisciTocchi();
		controllerLivello.poolBanconote.SpegneUnaParticella(gameObject);
	}
	[Token(Token = "0x6000E23")]
	[Address(RVA = "0x745304", Offset = "0x745304", VA = "0x745304")]
	public void TogliRampiniSuDiMe()
	{
		// Only informs the controller; the lists keep their contents until PulisciTocchi clears
		// them.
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
		// inCassaforte keeps a second contact or a second safe from scoring the same piece again;
		// tocco stays set during a glide, since only PulisciTocchi nulls it.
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
		// Stops a glide in progress, so its per-step callback no longer moves the piece after the
		// clear.
		if (tweenInerzia != null)
			tweenInerzia.Kill();
		listaTocchiSuOggetto.Clear();
		listaTocchiCPU.Clear();
		tocco = null;
		preso = false;
		// A fresh delay on each clear: with an interval of (1, 3) the CPU reaches no sooner than 1
		// and no later than 3 seconds from now.
		Vector2 reazione = controllerLivello.PrendiIntervalloTempoReazioneCPU();
		tempoReazioneCPU = Time.time + UnityEngine.Random.Range(reazione.x, reazione.y);
	}
	[Token(Token = "0x6000E26")]
	[Address(RVA = "0x744E1C", Offset = "0x744E1C", VA = "0x744E1C")]
	private Tocco TrovaToccoPiuANord()
	{
		// Fingers are scanned first, and a CPU touch replaces one only when strictly higher; with
		// no touches the result is null.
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
		// Releases of fingers that are not on this piece are ignored.
		if (!preso || !listaTocchiSuOggetto.Contains(tocco))
			return;
		if (listaTocchiSuOggetto.Count + listaTocchiCPU.Count > 1)
		{
			// Another finger still holds it: only this one's claw goes back.
			listaTocchiSuOggetto.Remove(tocco);
			controllerLivello.RimuoviTocco(tocco);
			// If the released finger was the piece's touch, the highest remaining touch takes
			// over, so OnTriggerEnter2D still finds one.
			if (this.tocco == tocco)
				this.tocco = TrovaToccoPiuANord();
			return;
		}
		// Let go, it glides on its last way, slowing down within the table, and its claw goes back
		// when it stops.
		preso = false;
		// Eases from the last frame's speed down to 0 over 0.4 s along a logarithmic curve.
		tweenInerzia = LorrariaTween.Valore(gameObject, velocitaIniziale, 0, 0.4f);
		tweenInerzia.ImpostaAnimazione(LorrariaTween.Istanza.curvaAnimazioneLogaritmica);
		tweenInerzia.InvocaOgniVolta(velocitaInerzia =>
		{
			// Each step moves along the last direction by the tween's current speed for this
			// frame.
			Vector3 posizione = transform.position + direzione * (float)velocitaInerzia * Time.deltaTime;
			posizione.x = Mathf.Clamp(posizione.x, controllerLivello.latoSinistro.position.x, controllerLivello.latoDestro.position.x);
			// x is clamped between the table's sides and y between the two safes' heights.
			posizione.y = Mathf.Clamp(posizione.y, controllerLivello.cassaforteRossa.transform.position.y, controllerLivello.cassaforteBlu.transform.position.y);
			transform.position = posizione;
		});
		// Only now are the touches cleared and tocco nulled, so a glide that reaches a safe still
		// banks the piece.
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
		/// <summary>
		/// The piece's Update moves this toward the blue safe each frame.
		/// </summary>
		[Token(Token = "0x40012FA")]
	[FieldOffset(Offset = "0x14")]
	public Vector3 posizione;
	/// <summary>The claw that follows it.</summary>
	public RampinoRubasoldi rampino;
	/// <summary>
	/// Made once and reused, so lists that hold it find the same object again.
	/// </summary>
	private Tocco toccoEquivalente;

	/// <summary>
	/// The touch a finger would be at this point: the same one each time, so that lists of touches
	/// find it.
	/// </summary>
	public Tocco PrendiToccoEquivalente()
	{
		// Created as blue, the side the CPU plays.
		if (toccoEquivalente == null)
			toccoEquivalente = new Tocco { giocatore = Giocatore.BLU };
		// Refreshed on every call, so it carries the CPU touch's current position and claw.
		toccoEquivalente.posizioneInWorld = posizione;
		toccoEquivalente.rampino = rampino;
		return toccoEquivalente;
	}
	}
}
