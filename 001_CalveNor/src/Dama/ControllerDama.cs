/*
 * Runs a game of checkers on an 8×8 grid of Casella squares, each of which refers to at most one
 * PezzoDama. Inizializza builds the board and places the pieces. IniziaTurno then works out which
 * pieces of the side to move may move, applying compulsory capture, and either gives the game to
 * the other side or waits for a tap or a CPU move. A tap goes through OnTap to SelezionaPezzo,
 * which highlights the reachable squares, and then to MuoviPezzo, which moves, captures, promotes
 * or continues a capture chain before FineTurno hands over the turn. The board, the highlighted
 * squares, the eligible pieces and the selected piece are shared state, and a piece's puoMangiare
 * and puoMuoversi flags are current only after PrendiCaselleInCuiPuoMuoversi has run for that
 * piece.
 */
using System;
using System.Collections.Generic;
using Il2CppDummyDll;
using UnityEngine;

namespace Dama
{
	/// <summary>
	/// One board square. The board finds pieces only through the pezzoSopra link of each square,
	/// never from the pieces themselves.
	/// </summary>
	[Token(Token = "0x2000263")]
[Serializable]
public class Casella
{
	// Fields
	[Token(Token = "0x40012FB")]
[FieldOffset(Offset = "0x8")]
public Vector2Int coordinate;
	/// <summary>
	/// Null means the square is empty; every occupancy test below reads only this field.
	/// </summary>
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
		// IsOccupata is checked first so that an empty square answers false instead of
		// dereferencing null.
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
		// Square (x, y) sits at world position (x, y, 0), which is what lets OnTap turn a tap
		// position back into a square by rounding.
		return new Vector3(coordinate.x, coordinate.y, 0);
	}
	[Token(Token = "0x6000E32")]
	[Address(RVA = "0x4FC558", Offset = "0x4FC558", VA = "0x4FC558")]
	public void Svuota()
	{
		// Clears only the board's link; the piece object itself is left as it was.
		pezzoSopra = null;
	}
}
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
	[Token(Token = "0x4001312")]
[FieldOffset(Offset = "0x98")]
private bool haMangiato;
	[Token(Token = "0x4001313")]
[FieldOffset(Offset = "0x9C")]
private List<PezzoDama> listaPezziEligible;
	/// <summary>
	/// Entries with y = +1 are red's forward diagonals and those with y = -1 are blue's.
	/// </summary>
	private static readonly Vector2Int[] direzioniDiagonali = { new Vector2Int(-1, 1), new Vector2Int(1, 1), new Vector2Int(-1, -1), new Vector2Int(1, -1) };
	// Methods
	[Token(Token = "0x6000E33")]
	[Address(RVA = "0x59C318", Offset = "0x59C318", VA = "0x59C318", Slot = "4")]
	public override void Start()
	{
		base.Start();
		// IniziaTurno reads scacchiera and listaPezziEligible, so Inizializza must have created
		// them before this call.
		IniziaTurno();
	}
	[Token(Token = "0x6000E34")]
	[Address(RVA = "0x59C660", Offset = "0x59C660", VA = "0x59C660", Slot = "5")]
	public override void Inizializza()
	{
		// The squares must exist before GeneraPezzi at the end places pieces on them.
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
			// Skips squares with odd x + y. Kept squares include (0,0), (2,0) and (1,1), four per
			// row, so rows 0–2 and 5–7 give twelve pieces a side and rows 3–4 start empty.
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
		// Each piece comes from the pool already placed at the square's world position.
		PezzoDama pezzo = poolPezzi.Istanzia(casella.GetPosition(), Vector3.zero).GetComponent<PezzoDama>();
		pezzo.giocatore = giocatore;
		pezzo.sprite.color = giocatore == Giocatore.ROSSO ? pezzo.coloreRosso : pezzo.coloreBlu;
		// This link is the only way PrendiTuttiPezzi and PrendiCasella can find the piece later.
		casella.pezzoSopra = pezzo;
	}
	[Token(Token = "0x6000E37")]
	[Address(RVA = "0x59D590", Offset = "0x59D590", VA = "0x59D590")]
	public Casella TrovaCasella(Vector2Int coordinate)
	{
		// Off-board coordinates give null rather than an index error.
		return IsCoordinataFuoriDallaScacchiera(coordinate) ? null : scacchiera[coordinate.x, coordinate.y];
	}
	[Token(Token = "0x6000E38")]
	[Address(RVA = "0x59D618", Offset = "0x59D618", VA = "0x59D618")]
	public bool IsCoordinataFuoriDallaScacchiera(Vector2Int coordinata)
	{
		// Bounds come from the array lengths. For example, (7,0) is inside and (8,3) is outside.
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
		// The returned lists are discarded. The call only refreshes each piece's flags, which
		// Exists and FindAll below read, so it must come first.
		pezzi.ForEach(pezzo => PrendiCaselleInCuiPuoMuoversi(pezzo));
		if (pezzi.Exists(ControllaSePezzoPuoMangiare))
			pezzi.FindAll(ControllaSePezzoPuoMangiare).ForEach(SegnaPedinaComeObbligatoria);
		else
			listaPezziEligible.AddRange(pezzi.FindAll(pezzo => pezzo.puoMuoversi));
		// A side with no pieces, or none that can move, loses.
		if (listaPezziEligible.Count == 0)
		{
			// For example, if red has no eligible piece, blue gets one point and wins.
			Giocatore vincitore = turno.Inverso();
			AumentaPunteggioGiocatore(vincitore, 1, false);
			Vittoria(vincitore);
			// Returning here skips the state change and the CPU, so no further move is asked for.
			return;
		}
		CambiaStato(StatoDelGioco.Scelta);
		controller.Turno(turno);
		// The CPU only ever plays blue.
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
				// During a chain only the piece already moving may continue, and pezzoSelezionato
				// is still set from the selection that started the move.
				foreach (PezzoDama pezzo in statoDelGioco == StatoDelGioco.SceltaCatena ? new List<PezzoDama> { pezzoSelezionato } : listaPezziEligible)
					foreach (Casella casella in PrendiCaselleInCuiPuoMuoversi(pezzo))
						mosse.Add((pezzo, casella));
				// As often as the difficulty says, it keeps to the moves that leave the piece safe.
				if (UnityEngine.Random.value < difficoltaCalcolata && mosse.Exists(mossa => !Minacciata(mossa.pezzo, mossa.casella)))
					mosse = mosse.FindAll(mossa => !Minacciata(mossa.pezzo, mossa.casella));
				// The list is never empty: each eligible piece has at least one destination, and
				// SceltaCatena is set only when a capture remains.
				var scelta = mosse[UnityEngine.Random.Range(0, mosse.Count)];
				// In a chain the piece is already selected and its captures already highlighted,
				// so selecting and the extra pause are skipped.
				if (statoDelGioco != StatoDelGioco.SceltaCatena)
				{
					SelezionaPezzo(scelta.pezzo);
					yield return new WaitForSeconds(0.5f);
				}
				// MuoviPezzo sets the state that decides whether the loop runs again.
				MuoviPezzo(scelta.pezzo, scelta.casella);
			}
			while (statoDelGioco == StatoDelGioco.SceltaCatena);
		}

		// Whether an enemy piece next to the square could jump it there at once.
		bool Minacciata(PezzoDama pezzo, Casella arrivo)
		{
			Casella partenza = PrendiCasella(pezzo);
			// Presa is the piece this move jumps, or null for a plain step. That piece is gone
			// afterwards and cannot threaten.
			Casella presa = CasellaInMezzo(partenza, arrivo);
			foreach (Vector2Int direzione in direzioniDiagonali)
			{
				Casella nemica = Diagonale(arrivo, direzione);
				// Dietro is where an enemy jumping from nemica would land.
				Casella dietro = Diagonale(arrivo, new Vector2Int(-direzione.x, -direzione.y));
				if (nemica == null || dietro == null || nemica == presa || !(pezzo.giocatore == Giocatore.ROSSO ? nemica.IsBlu() : nemica.IsRossa()))
					continue;
				// The start square counts as free because the mover leaves it. For example, if
				// blue lands on (3,3) with a red man at (2,2), direction.y is -1, so red can jump
				// to (4,4) if that square is open.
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
		// Marks the piece for the player and also makes it selectable.
		pezzo.SegnaComeObbligatorio();
		listaPezziEligible.Add(pezzo);
	}
	[Token(Token = "0x6000E3B")]
	[Address(RVA = "0x59E3CC", Offset = "0x59E3CC", VA = "0x59E3CC")]
	private void RimuoviSegnaliniObbligatori()
	{
		// Clears the marks on every piece on the board, both sides.
		PrendiTuttiPezzi().ForEach(pezzo => pezzo.RimuoviSelezioneObbligatoria());
	}
	[Token(Token = "0x6000E3C")]
	[Address(RVA = "0x59E684", Offset = "0x59E684", VA = "0x59E684")]
	public void FineTurno()
	{
		// CambiaTurno starts the next turn at once, so this cleanup must happen first.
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
		// Rebuilt from a full board scan on every call.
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
		// Rounds to the nearest square, so a tap at (2.4, 5.6) becomes square (2, 6).
		Vector2Int coordinate = new Vector2Int(Mathf.RoundToInt(tocco.posizioneInWorld.x), Mathf.RoundToInt(tocco.posizioneInWorld.y));
		if (IsCoordinataFuoriDallaScacchiera(coordinate))
			return;
		Casella casella = TrovaCasella(coordinate);
		// Moving takes precedence. During a chain, a tap that is not on a highlighted square does
		// nothing.
		if (pezzoSelezionato != null && listaCaselleEvidenziate.Contains(casella))
			MuoviPezzo(pezzoSelezionato, casella);
		else if (statoDelGioco != StatoDelGioco.SceltaCatena && casella.IsOccupata())
			SelezionaPezzo(casella.pezzoSopra);
	}
	[Token(Token = "0x6000E41")]
	[Address(RVA = "0x59EAA0", Offset = "0x59EAA0", VA = "0x59EAA0")]
	private bool SelezionaPezzo(PezzoDama pezzoToccato)
	{
		// A piece that is not eligible leaves the current selection and highlights untouched.
		if (!ControllaSePezzoEligible(pezzoToccato))
			return false;
		if (pezzoSelezionato != null)
			pezzoSelezionato.Deseleziona();
		// The old highlights are removed before the new piece's squares are added.
		RimuoviCaselleEvidenziate();
		pezzoSelezionato = pezzoToccato;
		pezzoSelezionato.Seleziona();
		suonoSelezionato.Play();
		EvidenziaCaselle(PrendiCaselleInCuiPuoMuoversi(pezzoSelezionato));
		CambiaStato(StatoDelGioco.PedinaInMano);
		return true;
	}
	[Token(Token = "0x6000E42")]
	[Address(RVA = "0x59F0F4", Offset = "0x59F0F4", VA = "0x59F0F4")]
	private Casella CasellaInMezzo(Casella casella1, Casella casella2)
	{
		// Only the x distance is tested, because moves are diagonal. (2,2)→(4,4) gives (3,3), and
		// a step (2,2)→(3,3) gives null.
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
			// The jumped square's piece is removed from the board and told to die.
			UccidiPezzo(casellaMangiata.pezzoSopra);
			haMangiato = true;
		}
		// A man reaching the far row is crowned, and his move ends there; after a capture, the same
		// piece goes on capturing while it can.
		if (!pezzoDaMuovere.isKing && casellaDestinazione.coordinate.y == (pezzoDaMuovere.giocatore == Giocatore.ROSSO ? scacchiera.GetLength(1) - 1 : 0))
			PromuoviPezzo(pezzoDaMuovere);
		else if (haMangiato)
		{
			// Refreshes the piece's flags for the capture test on the next line, and gives its
			// captures only.
			List<Casella> prese = PrendiCaselleInCuiPuoMuoversi(pezzoDaMuovere);
			if (ControllaSePezzoPuoMangiare(pezzoDaMuovere))
			{
				CambiaStato(StatoDelGioco.SceltaCatena);
				EvidenziaCaselle(prese);
				// Returning leaves the turn open, with the same piece still selected and only its
				// captures highlighted.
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
		// The square is looked up before Muori, while the piece is still linked to it.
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
			// One highlight marker is drawn per square, and OnTap uses the list, not the markers.
			poolEvidenziatori.Istanzia(casella.GetPosition(), Vector3.zero);
			listaCaselleEvidenziate.Add(casella);
		}
	}
	[Token(Token = "0x6000E48")]
	[Address(RVA = "0x59E8E0", Offset = "0x59E8E0", VA = "0x59E8E0")]
	public void RimuoviCaselleEvidenziate()
	{
		// Each highlight marker goes back to the pool in a single call.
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
			// A red man, for example, checks only (-1,1) and (1,1).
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
		// Both flags are overwritten on each call, so they describe the board at this moment only.
		pezzo.puoMangiare = prese.Count > 0;
		pezzo.puoMuoversi = mosse.Count + prese.Count > 0;
		// A red man at (2,2) with blue on (3,3) and (4,4) empty gets only (4,4), even if (1,3) is
		// free.
		return pezzo.puoMangiare ? prese : mosse;
	}
	[Token(Token = "0x6000E4B")]
	[Address(RVA = "0x59F4EC", Offset = "0x59F4EC", VA = "0x59F4EC")]
	private Casella Diagonale(Casella casella, Vector2Int offset)
	{
		Vector2Int coordinate = casella.coordinate + offset;
		// Gives null past an edge, which callers treat as no square.
		return ControllaSeCasellaEsiste(coordinate) ? TrovaCasella(coordinate) : null;
	}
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
		// Reads the cached flag, so PrendiCaselleInCuiPuoMuoversi must have run for this piece
		// first.
		return pezzo.puoMangiare;
	}
	[Token(Token = "0x6000E4E")]
	[Address(RVA = "0x59F1EC", Offset = "0x59F1EC", VA = "0x59F1EC")]
	public Casella PrendiCasella(PezzoDama pezzo)
	{
		// A linear scan over all 64 squares. It returns null if the piece's square was emptied, as
		// after UccidiPezzo.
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
