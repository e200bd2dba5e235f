using SKUnityToolkit;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Scacchi {
    /// <summary>
    /// Runs the chess level: tap selection, move execution, end-of-move checks and the Blu side's
    /// automatic reply.
    /// </summary>
    public class ControllerScacchi : ControllerLivello {
        // Riferimenti
        public Giocatore turno;
        /// <summary>
        /// True only while pezzoSelezionato is set and its destinations are highlighted;
        /// DeselezionaPedina and a completed move reset it.
        /// </summary>
        public bool pedinaInMano = false;
        public Casella[,] scacchiera;
        public List<Casella> listaCaselleEvidenziate;
        public PoolSystem poolEvidenziatori;
        public PoolSystem poolPezzi;

        // parametri
        [ReadOnly] public int numeroPezziRossi = 0;
        [ReadOnly] public int numeroPezziBlu = 0;

        // variabili
        [ReadOnly] public PezzoScacchi pezzoSelezionato = null;
        [ReadOnly] public int numeroTurno;

        // Scacco
        [ReadOnly] public PezzoScacchi ultimoPezzoMossoRosso;
        [ReadOnly] public PezzoScacchi ultimoPezzoMossoBlu;

        [Header("Parametri")]
        public Sprite[] spritePezzi;
        public AudioClip suonoMangiato;
        public AudioClip[] suonoMosso;
        public AudioClip suonoSelezionato;
        public AudioClip suonoPromosso;
        public Camera telecamera;
        public ParticleSystem avvertimentoScacco;

        public AudioSource audioTremolo;

        // Cache
        private Bottone bottoneEsci;
        private PezzoScacchi pezzoMosso;
        private Casella casellaDestinazione;
        /// <summary>
        /// Written by IsCasellaSottoAttacco as a side effect; MossaCPU reads it right after that
        /// call to find the checking piece.
        /// </summary>
        private PezzoScacchi pezzoCheAttacca;

        public override void Start() {
            base.Start();
            GeneraPezzi();
            // Centres the camera on the board; squares are placed at their integer coordinates in
            // world space.
            telecamera.transform.position = new Vector3(3.5f, 3.5f, -20);
            // mi acchiappo il tema livello
            MasterController.main.temaLivello = TemaMaster.TemaLivello.Scacchi;
            MasterController.main.CambiaTema();
        }

        /// <summary>
        /// An empty board, square (x, y) for each point of the 8x8 grid, and a new game with Red to
        /// move; Start then places the pieces.
        /// </summary>
        public override void Inizializza() {
            scacchiera = new Casella[8, 8];
            for(int x = 0; x < scacchiera.GetLength(0); x++) {
                for(int y = 0; y < scacchiera.GetLength(1); y++) {
                    scacchiera[x, y] = new Casella { coordinate = new Vector2Int(x, y) };
                }
            }
            listaCaselleEvidenziate = new List<Casella>();
            numeroPezziRossi = 0;
            numeroPezziBlu = 0;
            pezzoSelezionato = null;
            pedinaInMano = false;
            ultimoPezzoMossoRosso = null;
            ultimoPezzoMossoBlu = null;
            pezzoMosso = null;
            turno = Giocatore.Rosso;
            numeroTurno = 1;
        }

        /// <summary>
        /// Red starts on rows 0-1 and Blu on rows 6-7; pawn promotion and the pawn direction rely
        /// on this layout.
        /// </summary>
        public void GeneraPezzi() {
            // Torri
            GeneraPezzo(TrovaCasella(0, 0), PezzoScacchi.TipoPezzo.Torre, Giocatore.Rosso);
            GeneraPezzo(TrovaCasella(7, 0), PezzoScacchi.TipoPezzo.Torre, Giocatore.Rosso);
            GeneraPezzo(TrovaCasella(0, 7), PezzoScacchi.TipoPezzo.Torre, Giocatore.Blu);
            GeneraPezzo(TrovaCasella(7, 7), PezzoScacchi.TipoPezzo.Torre, Giocatore.Blu);
            // Cavalli
            GeneraPezzo(TrovaCasella(1, 0), PezzoScacchi.TipoPezzo.Cavallo, Giocatore.Rosso);
            GeneraPezzo(TrovaCasella(6, 0), PezzoScacchi.TipoPezzo.Cavallo, Giocatore.Rosso);
            GeneraPezzo(TrovaCasella(1, 7), PezzoScacchi.TipoPezzo.Cavallo, Giocatore.Blu);
            GeneraPezzo(TrovaCasella(6, 7), PezzoScacchi.TipoPezzo.Cavallo, Giocatore.Blu);
            // Alfieri
            GeneraPezzo(TrovaCasella(2, 0), PezzoScacchi.TipoPezzo.Alfiere, Giocatore.Rosso);
            GeneraPezzo(TrovaCasella(5, 0), PezzoScacchi.TipoPezzo.Alfiere, Giocatore.Rosso);
            GeneraPezzo(TrovaCasella(2, 7), PezzoScacchi.TipoPezzo.Alfiere, Giocatore.Blu);
            GeneraPezzo(TrovaCasella(5, 7), PezzoScacchi.TipoPezzo.Alfiere, Giocatore.Blu);
            // Regine
            GeneraPezzo(TrovaCasella(3, 0), PezzoScacchi.TipoPezzo.Regina, Giocatore.Rosso);
            GeneraPezzo(TrovaCasella(3, 7), PezzoScacchi.TipoPezzo.Regina, Giocatore.Blu);
            // Re
            GeneraPezzo(TrovaCasella(4, 0), PezzoScacchi.TipoPezzo.Re, Giocatore.Rosso);
            GeneraPezzo(TrovaCasella(4, 7), PezzoScacchi.TipoPezzo.Re, Giocatore.Blu);
            // Pedoni 
            for(int x = 0; x < scacchiera.GetLength(0); x++) {
                GeneraPezzo(TrovaCasella(x, 1), PezzoScacchi.TipoPezzo.Pedone, Giocatore.Rosso);
                GeneraPezzo(TrovaCasella(x, 6), PezzoScacchi.TipoPezzo.Pedone, Giocatore.Blu);
            }
        }

        /// <summary>
        /// Pooled objects are reused, so Inizializza must reset every per-game field; the piece
        /// counters are incremented here but never decremented in the code shown.
        /// </summary>
        private void GeneraPezzo(Casella casella, PezzoScacchi.TipoPezzo tipoPezzo, Giocatore giocatore) {
            GameObject pezzo = poolPezzi.Genera();
            var pezzoScacchi = pezzo.GetComponent<PezzoScacchi>();
            pezzo.transform.SetParent(transform);
            pezzoScacchi.Inizializza(tipoPezzo, giocatore, casella, this);
            if(giocatore == Giocatore.Rosso) {
                numeroPezziRossi++;
            } else {
                numeroPezziBlu++;
            }
        }

        /// <summary>
        /// The list is kept by reference and is what MuoviPezzoSelezionato checks a destination
        /// against, so it must not be modified by the caller afterwards.
        /// </summary>
        public void EvidenziaCaselle(List<Casella> listaCaselleDaEvidenziare) {
            this.listaCaselleEvidenziate = listaCaselleDaEvidenziare;
            // evidenzio le caselle
            foreach(var casella in listaCaselleEvidenziate) {
                poolEvidenziatori.GeneraScriptDaPool<ScriptItem>(new Vector3(casella.coordinate.x, casella.coordinate.y, 0));
            }
        }

        public void RimuoviCaselleEvidenziate() {
            poolEvidenziatori.DisattivaTutto();
        }

        /// <summary>
        /// Giocatore.Entrambi works as a "nobody may move" state, so taps are ignored while it is
        /// set; so they are once the game is won, and on Blu's turn while the CPU plays it.
        /// </summary>
        public void OnTap(Tocco tocco) {
            if(turno == Giocatore.Entrambi || !canTap || (CPU && turno == Giocatore.Blu)) {
                return;
            }
            // dato un tocco, gemerare tramite raycast l'oggetto toccato e farci le operazioni necessarie
            Ray ray = telecamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit2D hit2D = Physics2D.Raycast(ray.origin, ray.direction);
            if(hit2D) {
                if(hit2D.collider.gameObject.tag.Equals("PezzoScacchi")) {
                    // With a piece already selected, tapping another own piece changes the
                    // selection, while tapping an enemy piece tries to capture it.
                    if(pedinaInMano) {
                        // controllo se il pezzo è nella mia squadra
                        var pezzo = hit2D.collider.GetComponent<PezzoScacchi>();
                        if(turno == pezzo.giocatore) {
                            // Deseleziono la pedina precedente
                            DeselezionaPedina();
                            // Seleziono il pezzo attuale
                            SelezionaPedina(pezzo.casella);
                        } else {
                            // La squadra e' diversa, muovo il pezzo selezionato se la posizione e' tra quelle valide
                            MuoviPezzoSelezionato(pezzo.casella);
                        }
                    } else {
                        // Controllo se il pezzo è nella mia squadra
                        var pezzo = hit2D.collider.GetComponent<PezzoScacchi>();
                        if(turno == pezzo.giocatore) {
                            // Seleziono il pezzo attuale
                            SelezionaPedina(pezzo.casella);
                        } else {
                            // Non faccio nulla
                        }
                    }
                } else if(hit2D.collider.gameObject.tag.Equals("ScacchiCasella")) {
                    var casellaToccata = TrovaCasella(Mathf.RoundToInt(hit2D.point.x), Mathf.RoundToInt(hit2D.point.y));
                    if(pedinaInMano) {
                        // Muovo il pezzo precedentemente selezionato nella casella toccata se e' valida
                        MuoviPezzoSelezionato(casellaToccata);
                    } else {
                        // non faccio nulla
                    }
                }
            } else {
                // A tap on empty space cancels the current selection.
                if(pedinaInMano) {
                    DeselezionaPedina();
                }
            }
        }

        public void DeselezionaPedina() {
            if(pedinaInMano) {
                pedinaInMano = false;
                RimuoviCaselleEvidenziate();
                pezzoSelezionato = null;
            }
        }

        public void SelezionaPedina(Casella casellaToccata) {
            if(casellaToccata.pezzoSopra != null) {
                if(casellaToccata.pezzoSopra.giocatore == turno) {
                    pezzoSelezionato = casellaToccata.pezzoSopra;
                    pedinaInMano = true;
                    var caselle = pezzoSelezionato.TrovaCaselleDovePossoMuovermi();
                    EvidenziaCaselle(caselle);
                    AudioManager.main.PlayEffectSound(suonoSelezionato);
                } else {
                    // il tizio ha cliccato su un pezzo di un altro giocatore... lo skippo
                    return;
                }
            }
        }

        /// <summary>
        /// The destination must be one of the highlighted squares, compared by reference; anything
        /// else leaves the selection in place.
        /// </summary>
        public void MuoviPezzoSelezionato(Casella casella) {
            if(pedinaInMano) {
                // controllo se la casella è una delle caselle evidenziate
                foreach(var caselleEvidenziate in listaCaselleEvidenziate) {
                    if(caselleEvidenziate == casella) {
                        // devo muovermi!
                        var posizioneFinale = new Vector3(casella.coordinate.x, casella.coordinate.y, 0);
                        if(casella.pezzoSopra != null) {
                            // C'è la possibilità che il mio pezzo proprio lo blocchi, allora lo evito
                            if(casella.pezzoSopra.giocatore == turno) {
                                // A square holding an own piece is skipped instead of moved onto;
                                // it can be highlighted because the line scans add every occupied
                                // square.
                                continue;
                            }
                            // Mangio un pezzo
                            GameObject pezzoDistrutto = poolEvidenziatori.Genera();
                            pezzoDistrutto.transform.position = posizioneFinale;
                            Animazione animazione = pezzoDistrutto.GetComponent<Animazione>();
                            animazione.funzioneFinale = casella.pezzoSopra.Muori;
                            AudioManager.main.PlayEffectSound(suonoMangiato);
                        }
                        // Mossa speciale dell'arrocco (the flags set while the king's squares were
                        // found stay until the move ends, so only the king castles on them)
                        if(casella.arrocco && pezzoSelezionato.tipoPezzo == PezzoScacchi.TipoPezzo.Re) {
                            if(casella.torreArrocco != null) {
                                casella.torreArrocco.Muovi(casella.casellaDoveLaTorreDeveAndareDopoArrocco);
                            }
                        }
                        pezzoSelezionato.Muovi(casella);
                        pedinaInMano = false;
                        RimuoviCaselleEvidenziate();
                        // Animazione
                        pezzoSelezionato.transform.position = posizioneFinale;
                        // Turn handling is deferred to MossaFinita, which runs when the move
                        // animation ends, so board state after the move is only final then.
                        pezzoSelezionato.GetComponent<Animazione>().funzioneFinale = MossaFinita;
                        // Audio
                        AudioManager.main.PlayEffectSound(RngSingleton.main.Choose(suonoMosso));
                        return;
                    }
                }
                // Non era nelle caselle evidenziate... non posso muovermi!
                print("Non posso muovermi");
            }
        }

        private int GetDistanzaCaselle(Casella casellaA, Casella casellaB, Asse asse) {
            switch(asse) {
                case Asse.X:
                    return Mathf.Abs(casellaA.coordinate.x - casellaB.coordinate.x);
                default:
                case Asse.Y:
                    return Mathf.Abs(casellaA.coordinate.y - casellaB.coordinate.y);
            }
        }

        private void AnimazioneFinita() {
            // dico che il giocatore ha finito la sua mossa (magari dare anche spazio all'AI di fare il suo per adesso)
            turno = Giocatore.Entrambi;
        }


        /// <summary>
        /// Order matters: the castling flags are cleared and promotions applied before the king
        /// check, so the check test sees the promoted piece.
        /// </summary>
        private void MossaFinita() {
            // modifiche dopo la mossa (per esempio non fare più arrocco)
            ControlliDopoLaMossa();
            // Controllo se ha mangiato il re
            if(!IsReVivo(Giocatore.Rosso)) {
                AudioManager.main.PlayEffectSound(RngSingleton.main.Choose(suonoMosso));
                MessageManager.main.Open("BLU VINCE !!!", MessageManager.Dimensione.Medio, FineDellaPartitaBlu);
            } else if(!IsReVivo(Giocatore.Blu)) {
                AudioManager.main.PlayEffectSound(RngSingleton.main.Choose(suonoMosso));
                MessageManager.main.Open("ROSSO VINCE !!!", MessageManager.Dimensione.Medio, FineDellaPartitaRossa);
            } else {
                // Check is found by looking at the moved piece's own attack squares; a check given
                // by another piece is not detected here.
                foreach(var casella in pezzoSelezionato.TrovaCaselleDovePossoMuovermi(true)) {
                    if(casella.pezzoSopra != null) {
                        if(casella.pezzoSopra.tipoPezzo == PezzoScacchi.TipoPezzo.Re && casella.pezzoSopra.giocatore != pezzoSelezionato.giocatore) {
                            // On va scacco
                            print("SCACCO!!!");
                            if(pezzoSelezionato.giocatore == Giocatore.Rosso) {
                                ultimoPezzoMossoBlu = pezzoSelezionato;
                                // gira mappa al rosso
                                if(!audioTremolo.isPlaying)
                                    audioTremolo.Play();
                                // On check the board is flipped towards the side in check, which
                                // then gets the turn (CambiaTurno below).
                                GiraPezzi(Giocatore.Rosso);
                                //gira telecamera al rosso
                                telecamera.transform.rotation = Quaternion.Euler(0, 0, 180);
                            } else {
                                ultimoPezzoMossoRosso = pezzoSelezionato;
                                GiraPezzi(Giocatore.Blu);
                                telecamera.transform.rotation = Quaternion.Euler(0, 0, 0);
                            }
                            break;
                        }
                    }
                }
                if(pezzoSelezionato.giocatore == Giocatore.Rosso) {
                    ultimoPezzoMossoBlu = pezzoSelezionato;
                } else {
                    ultimoPezzoMossoRosso = pezzoSelezionato;
                }
                // Only reached when no king has fallen.
                CambiaTurno();
            }
        }

        /// <summary>
        /// Red promotes on row 7 and Blu on row 0; any other giocatore value returns false.
        /// </summary>
        private bool IsOnTraversaAvversaria(PezzoScacchi pezzo, Giocatore giocatore) {
            if(pezzo.giocatore == Giocatore.Entrambi) {
                return false;
            }
            switch(giocatore) {
                default:
                    return false;
                case Giocatore.Rosso:
                    if(pezzo.casella.coordinate.y == 7) {
                        return true;
                    } else {
                        return false;
                    }
                case Giocatore.Blu:
                    if(pezzo.casella.coordinate.y == 0) {
                        return true;
                    } else {
                        return false;
                    }
            }
        }

        /// <summary>
        /// The castling flags are cleared on every square after each move (the en passant square is
        /// cleared by the next move, PezzoScacchi.Muovi, so that it lasts for it); promotion is
        /// checked on all pieces, not just the one moved.
        /// </summary>
        private void ControlliDopoLaMossa() {
            // reset dell' arrocco dei pezzi
            SvuotaCaselleArrocco();
            // controllo se qualcuno è arrivato ai bordi della scacchiera
            foreach(var pezzo in FindObjectsOfType<PezzoScacchi>()) {
                if(pezzo.tipoPezzo == PezzoScacchi.TipoPezzo.Pedone && IsOnTraversaAvversaria(pezzo, pezzo.giocatore)) {
                    pezzo.Promuovi();
                }
            }
        }

        /// <summary>
        /// Uses FindObjectsOfType, which only returns active objects, so a captured king returned
        /// to the pool counts as gone.
        /// </summary>
        private bool IsReVivo(Giocatore giocatore) {
            bool quantiReViviCiSonoPerIlGiocatore = false;
            foreach(var pezzo in FindObjectsOfType<PezzoScacchi>()) {
                if(pezzo.tipoPezzo.Equals(PezzoScacchi.TipoPezzo.Re)) {
                    if(pezzo.giocatore.Equals(giocatore)) {
                        quantiReViviCiSonoPerIlGiocatore = true;
                        break;
                    }
                }
            }
            return quantiReViviCiSonoPerIlGiocatore;
        }

        public void SvuotaCaselleEnPassant() {
            for(int x = 0; x < scacchiera.GetLength(0); x++) {
                for(int y = 0; y < scacchiera.GetLength(1); y++) {
                    var casella = scacchiera[x, y];
                    casella.enPassant = false;
                }
            }
        }

        private void SvuotaCaselleArrocco() {
            for(int x = 0; x < scacchiera.GetLength(0); x++) {
                for(int y = 0; y < scacchiera.GetLength(1); y++) {
                    var casella = scacchiera[x, y];
                    casella.arrocco = false;
                }
            }
        }

        public Casella TrovaCasella(int x, int y) {
            return TrovaCasella(new Vector2Int(x, y));
        }

        public Casella TrovaCasella(Vector2Int coordinate) {
            if(IsCoordinataFuoriDallaScacchiera(coordinate)) {
                return null;
            }
            return scacchiera[coordinate.x, coordinate.y];
        }

        /// <summary>
        /// The attack squares exclude castling, so a king's castling search does not recurse into
        /// itself. The inner break only stops scanning one piece, so pezzoCheAttacca ends up as the
        /// last attacker found.
        /// </summary>
        public bool IsCasellaSottoAttacco(Casella casella, Giocatore giocatoreCheAttacca) {
            bool isSotto = false;
            var pezziRossi = FindObjectsOfType<PezzoScacchi>();
            foreach(var pezzo in pezziRossi) {
                if(pezzo.giocatore != giocatoreCheAttacca) {
                    continue;
                }
                var caselle = pezzo.TrovaCaselleDovePossoMuovermi(true);
                foreach(var cella in caselle) {
                    if(cella == casella) {
                        isSotto = true;
                        pezzoCheAttacca = pezzo;
                        break;
                    }
                }
            }
            return isSotto;
        }

        public List<PezzoScacchi> PrendiPezziViviGiocatore(Giocatore giocatore) {
            var listaPezzi = new List<PezzoScacchi>();
            foreach(var pezzo in FindObjectsOfType<PezzoScacchi>()) {
                if(pezzo.giocatore != giocatore) {
                    continue;
                }
                listaPezzi.Add(pezzo);
            }
            return listaPezzi;
        }

        /// <summary>
        /// With the CPU playing, giving the turn to Blu immediately triggers its move, which
        /// re-enters the move flow.
        /// </summary>
        public void CambiaTurno() {
            switch(turno) {
                case Giocatore.Rosso:
                    turno = Giocatore.Blu;
                    if(CPU) {
                        MossaCPU();
                    }
                    break;
                case Giocatore.Blu:
                    turno = Giocatore.Rosso;
                    break;
                case Giocatore.Entrambi:
                    turno = Giocatore.Rosso;
                    break;
            }
            numeroTurno++;
        }

        public void GiraPezzi(Giocatore direzioneGiocatore) {
            // giro i pezzi di un giocatore dalla parte opposta
            foreach(var pezzo in FindObjectsOfType<PezzoScacchi>()) {
                if(pezzo.giocatore != direzioneGiocatore) {
                    pezzo.Gira(direzioneGiocatore);
                    print("pezzo girato");
                }
            }
        }

        /// <summary>
        /// Collects every candidate square of all Blu pieces without recording which piece produced
        /// it, picks one, and moves there the first Blu piece that can go there: one move a turn.
        /// </summary>
        private void MossaCPU() {
            var pezziCPU = PrendiPezziViviGiocatore(Giocatore.Blu);
            List<Casella> soluzioniPossibili = new List<Casella>();
            foreach(var pezzo in pezziCPU) {
                var soluzioni = pezzo.TrovaCaselleDovePossoMuovermi();
                foreach(var soluzione in soluzioni) {
                    // A square held by a Blu piece is no move (MuoviPezzoSelezionato refuses it).
                    if(soluzione.pezzoSopra != null && soluzione.pezzoSopra.giocatore == Giocatore.Blu) {
                        continue;
                    }
                    soluzioniPossibili.Add(soluzione);
                }
            }
            Casella soluzioneScelta = null;
            // Analizzo le proposte
            if(!IsCasellaSottoAttacco(PrendiCasellaRe(Giocatore.Blu), Giocatore.Rosso)) {

                // Controllo se posso mangiare qualcosa
                foreach(var cella in soluzioniPossibili) {
                    // The last capturable square found wins, not the most valuable one.
                    if(cella.pezzoSopra != null) {
                        if(cella.pezzoSopra.giocatore == Giocatore.Rosso) {
                            // La casella scelta e' un pezzo rosso
                            soluzioneScelta = cella;
                        }
                    }
                }

                // Nessun pezzo mangiabile, muovo in una casella libera a caso
                if(soluzioneScelta == null) {
                    // Choose on an empty list (no legal moves) is not guarded here.
                    soluzioneScelta = RngSingleton.main.Choose(soluzioniPossibili);
                }
            } else {
                // Controllo se posso parare l'attacco
                Casella casellaDaAttacco = pezzoCheAttacca.casella;
                Casella casellaRe = PrendiCasellaRe(Giocatore.Blu);

                // Calcolo la distanza tra il pezzo che attacca e il RE
                var distanza = PrendiDistanza(casellaDaAttacco, casellaRe);

                // Controllo se ci sono pezzi che possono difendere il mio RE
                List<Casella> mosseChePossonoDifendere = new List<Casella>();
                foreach(var pezzo in pezziCPU) {
                    var caselleDove = pezzo.TrovaCaselleDovePossoMuovermi();
                    foreach(var cella in caselleDove) {
                        if(!soluzioniPossibili.Contains(cella)) {
                            continue;
                        }
                        // For distant attackers a move counts as a block if it brings a piece
                        // closer to the attacker than it was, with the piece already nearer than
                        // the king; this is a distance heuristic, not a line test.
                        if(distanza > 1) {
                            if(PrendiDistanza(pezzo.casella, pezzoCheAttacca.casella) < distanza) {
                                if(PrendiDistanza(cella, pezzoCheAttacca.casella) < PrendiDistanza(pezzo.casella, pezzoCheAttacca.casella)) {
                                    // Posso difendermi posizionando il pezzo in mezzo all'attacco
                                    mosseChePossonoDifendere.Add(cella);
                                    continue;
                                }
                            }
                        } else {
                            // Controllo se posso mangiare il pezzo che sta attaccando il RE
                            if(casellaDaAttacco == cella) {
                                // Posso difendere il RE mangiando il pezzo attaccante
                                mosseChePossonoDifendere.Add(cella);
                            }
                        }
                    }
                }

                if(distanza > 1) {
                    // Muovo un pezzo a parare l'attacco
                    if(mosseChePossonoDifendere.Count > 0) {
                        soluzioneScelta = RngSingleton.main.Choose(mosseChePossonoDifendere);
                    }
                } else {
                    // Posso mangiare il pezzo con il mio RE o con un altro pezzo: the attacker
                    // stands next to the king along a row or column (a diagonal neighbour, at
                    // distance 1.41, is handled as a block above).
                    soluzioneScelta = casellaDaAttacco;
                }
                // Nothing can stop the attack: any move.
                if(soluzioneScelta == null) {
                    soluzioneScelta = RngSingleton.main.Choose(soluzioniPossibili);
                }
            }

            // Individuo il pezzo da muovere
            // The first Blu piece whose squares include the chosen one is selected and moved there,
            // as a tap would.
            foreach(var pezzo in pezziCPU) {
                if(pezzo.TrovaCaselleDovePossoMuovermi().Contains(soluzioneScelta)) {
                    SelezionaPedina(pezzo.casella);
                    MuoviPezzoSelezionato(soluzioneScelta);
                    break;
                }
            }
        }

        /// <summary>
        /// Example: (1,2) to (4,6) gives sqrt(9 + 16) = 5.
        /// </summary>
        private float PrendiDistanza(Casella casellaA, Casella casellaB) {
            if(casellaA == casellaB)
                return 0;

            var aX = casellaA.coordinate.x;
            var aY = casellaA.coordinate.y;

            var bX = casellaB.coordinate.x;
            var bY = casellaB.coordinate.y;

            return Mathf.Sqrt((bX - aX) * (bX - aX) + (bY - aY) * (bY - aY));
        }
        /// <summary>
        /// Returns null when the king is no longer active; callers pass that straight to
        /// IsCasellaSottoAttacco.
        /// </summary>
        private Casella PrendiCasellaRe(Giocatore giocatore) {
            foreach(var pezzo in FindObjectsOfType<PezzoScacchi>()) {
                if(pezzo.giocatore != giocatore)
                    continue;
                if(pezzo.tipoPezzo == PezzoScacchi.TipoPezzo.Re) {
                    return pezzo.casella;
                }
            }

            return null;
        }

        /// <summary>
        /// Closes the game once its message has been read: Red's point, and Red wins.
        /// </summary>
        private void FineDellaPartitaRossa() {
            AumentaPunteggioGiocatore(Giocatore.Rosso, 1, false);
            Vittoria(Giocatore.Rosso);
        }

        private void FineDellaPartitaBlu() {
            AumentaPunteggioGiocatore(Giocatore.Blu, 1, false);
            Vittoria(Giocatore.Blu);
        }

        /// <summary>
        /// A drag picks up, at its first step, the piece of the side to move where the finger went
        /// down (selected as a tap selects it); called at every step of the drag, it only acts once.
        /// </summary>
        public void OnBeginDrag(Tocco tocco) {
            if(pezzoMosso != null || turno == Giocatore.Entrambi || !canTap || (CPU && turno == Giocatore.Blu)) {
                return;
            }
            Vector3 inizio = telecamera.ScreenToWorldPoint(tocco.posizioneIniziale);
            var casella = TrovaCasella(Mathf.RoundToInt(inizio.x), Mathf.RoundToInt(inizio.y));
            if(casella == null || casella.pezzoSopra == null || casella.pezzoSopra.giocatore != turno) {
                return;
            }
            DeselezionaPedina();
            SelezionaPedina(casella);
            pezzoMosso = casella.pezzoSopra;
        }

        /// <summary>
        /// The piece picked up goes where the finger is lifted, if that is one of its squares.
        /// </summary>
        public void OnEndDrag(Tocco tocco) {
            if(pezzoMosso == null) {
                return;
            }
            pezzoMosso = null;
            casellaDestinazione = TrovaCasella(Mathf.RoundToInt(tocco.posizioneInWorld.x), Mathf.RoundToInt(tocco.posizioneInWorld.y));
            if(casellaDestinazione != null) {
                MuoviPezzoSelezionato(casellaDestinazione);
            }
        }

        public Casella TrovaCasellaAdiacente(Casella casella, Direzione2D direzione) {
            // casella.coordinate + direzione, se la casella esiste nella griglia
            return TrovaCasella(casella.coordinate + direzione.direzione);
        }

        /// <summary>
        /// The board size is fixed at 8x8 here, independent of the array's dimensions.
        /// </summary>
        public bool IsCoordinataFuoriDallaScacchiera(Vector2Int coordinata) {
            if(coordinata.x < 0 || coordinata.x > 7 || coordinata.y < 0 || coordinata.y > 7) {
                return true;
            } else {
                return false;
            }
        }

        public Vector2Int ClampaCoordinate(Vector2Int coordinate) {
            return new Vector2Int(Mathf.Clamp(coordinate.x, 0, 7), Mathf.Clamp(coordinate.y, 0, 7));
        }
    }
}
