/*
 * A chess piece that stands on one square, linked both ways through casella and that square's
 * pezzoSopra, and lists the squares it may reach according to its kind. Sliding kinds use
 * TrovaCaselleInLinea; pawns, knights and castling have their own searches. The controller
 * highlights that list and moves a piece only to a square in it, skipping squares held by the
 * mover's own side, which the lists include. The king's castling search marks each landing square
 * with the rook to move, and the controller reads that mark when the king lands there. Inizializza
 * must run first, since every search reaches the board through the controller it sets.
 */
using SKUnityToolkit;
using System.Collections.Generic;
using UnityEngine;
using static SKUnityToolkit.RngSingleton;

namespace Scacchi {
    public partial class PezzoScacchi : MonoBehaviour {
        /// <summary>
        /// Side of the piece. The searches stop at a piece of side Entrambi without offering its
        /// square, so such a piece blocks a line but is never a target.
        /// </summary>
        public Giocatore giocatore;
        public SpriteRenderer spriteRenderer;
        public SpriteRenderer spriteRendererOmbra;
        /// <summary>
        /// Square the piece stands on. Inizializza sets it and points that square's pezzoSopra back
        /// here, and every search measures its offsets from it.
        /// </summary>
        public Casella casella;
        /// <summary>
        /// Copied from the square's coordinates in Inizializza and used there to place the
        /// transform.
        /// </summary>
        [ReadOnly] public Vector2Int posizione;
        /// <summary>
        /// Set in Inizializza. Square lookups, sprites, sounds and the pool all go through it.
        /// </summary>
        private ControllerScacchi controller;
        
        /// <summary>
        /// Chooses the case in TrovaCaselleDovePossoMuovermi. Promuovi changes it to Regina after
        /// Inizializza has set it.
        /// </summary>
        [ReadOnly] public TipoPezzo tipoPezzo;
        
        // flags
        [ReadOnly] public bool maiMosso = false;
        [ReadOnly] public bool avanzatoDiDueCase = false;

        /// <summary>
        /// maiMosso is reset so a reused pooled piece can double-step or castle again. The piece
        /// takes its square, on the board and in the world, and the sprite of its kind and side:
        /// spritePezzi holds eight a side, Red's first, in TipoPezzo order, with the queen that a
        /// pawn becomes seven slots after the pawn (see Promuovi).
        /// </summary>
        public void Inizializza(TipoPezzo tipoPezzo, Giocatore giocatore, Casella casella, ControllerScacchi controller) {
            this.posizione = casella.coordinate;
            this.tipoPezzo = tipoPezzo;
            this.maiMosso = false;
            this.giocatore = giocatore;
            this.casella = casella;
            this.controller = controller;
            // From here on, the taps and searches that read pezzoSopra on this square find this
            // piece.
            casella.pezzoSopra = this;
            transform.position = new Vector3(posizione.x, posizione.y, 0);
            // Worked example: for a Re, whose value is 5, the index is 5 plus eight times the
            // side's value.
            spriteRenderer.sprite = spriteRendererOmbra.sprite = controller.spritePezzi[(int)tipoPezzo + 8 * (int)giocatore];
        }

        /// <summary>
        /// The controller calls this after each move for every pawn standing on its far rank. Only
        /// the kind and the sprites change; the side and the square stay.
        /// </summary>
        public void Promuovi() {
            // da pedone a un qualcosa di più skill

            // per esempio, la regina.

            CambioColore.main.colore = new Color(0.2183567f,1,0.2105263f,1);

            // From the next search on, the piece takes the queen's eight rays.
            this.tipoPezzo = TipoPezzo.Regina;

            // cambio lo sprite al volo
            controller.spritePezzi.TryGetIndex(index => index.Equals(this.spriteRenderer.sprite), out int indexTrovato);

            // indexTrovato is found by matching the current sprite. A pawn sits at offset 0 of its
            // side's block, so adding 7 lands on offset 7, and the piece and its shadow both take
            // that sprite.
            this.spriteRenderer.sprite = controller.spritePezzi[indexTrovato+7];
            this.spriteRendererOmbra.sprite = controller.spritePezzi[indexTrovato + 7];
            AudioManager.main.PlayEffectSound(controller.suonoPromosso);
        }

        /// <summary>
        /// The controller sets this as the end function of the capture animation, so the taken
        /// piece goes back to the pool only when that animation ends. Without a pool the piece
        /// stays where it is.
        /// </summary>
        public void Muori() {
            if(controller.poolPezzi) {
                controller.poolPezzi.Reimposta(gameObject);
            }
        }

        /// <summary>
        /// Each call turns both sprites 180 degrees, so two calls restore the original facing. The
        /// branch below then sets where the sprites sit inside the piece and how they sort.
        /// </summary>
        public void Gira(Giocatore direzioneGiocatore) {
            spriteRenderer.transform.Rotate(0, 0, 180);
            spriteRendererOmbra.transform.Rotate(0, 0, 180);
            // Pieces of the named side sit at the lower offset on the "Pezzo scacchi" layer, drawn
            // above their shadow. The others sit higher, on "Pezzi sotto", with the same order as
            // their shadow.
            if(giocatore == direzioneGiocatore) {
                // vado dove il rosso mi dice.
                spriteRenderer.transform.localPosition = new Vector2(0, -0.14966f);
                spriteRendererOmbra.transform.localPosition = new Vector2(0, -0.14966f);
                spriteRenderer.sortingLayerName = "Pezzo scacchi";
                spriteRendererOmbra.sortingLayerName = "Ombra";
                spriteRenderer.sortingOrder = 4;
                spriteRendererOmbra.sortingOrder = 3;
            } else {
                // sono blu, vado sopra.
                spriteRenderer.transform.localPosition = new Vector2(0, 0.29932f);
                spriteRendererOmbra.transform.localPosition = new Vector2(0, 0.29932f);
                spriteRenderer.sortingLayerName = "Pezzi sotto";
                spriteRendererOmbra.sortingLayerName = "Ombra";
                spriteRenderer.sortingOrder = 3;
                spriteRendererOmbra.sortingOrder = 3;
            }
        }

        /// <summary>
        /// Builds a new list on each call. With attacco true, the king leaves out castling. This
        /// matters because the castling search calls IsCasellaSottoAttacco, which lists every
        /// opposing piece with attacco true. Without that flag, two unmoved kings would keep
        /// calling each other's castling search and never return. Castling also marks squares as a
        /// side effect, which an attack test must not do.
        /// </summary>
        public List<Casella> TrovaCaselleDovePossoMuovermi(bool attacco = false) {
            // In base al tipo di pezzo devo controllare successo
            switch(tipoPezzo) {
                // Each of the six kinds has its own case, so the null at the end comes only from a
                // value outside TipoPezzo.
                default:
                    break;
                // The pawn list is the same with or without attacco.
                case TipoPezzo.Pedone:
                    // se ha fatto la prima mossa può avanzare di due giri
                    return TrovaCasellePedone();
                // Four straight rays of up to seven squares, the longest line on an 8x8 board.
                // Each ray stops at the first piece.
                case TipoPezzo.Torre:
                    {
                        // Genero le direzioni di base
                        Direzione2D su = new Direzione2D(0, 1);
                        Direzione2D giu = new Direzione2D(0, -1);
                        Direzione2D destra = new Direzione2D(1, 0);
                        Direzione2D sinistra = new Direzione2D(-1, 0);
                        // Genero le caselleInLinea
                        List<List<Casella>> tutteLeCaselle = new List<List<Casella>> { TrovaCaselleInLinea(su, 7), TrovaCaselleInLinea(giu, 7), TrovaCaselleInLinea(destra, 7), TrovaCaselleInLinea(sinistra, 7) };
                        // Linearizzo le caselle in una List single
                        List<Casella> caselle = new List<Casella>();
                        foreach(var listaCaselle in tutteLeCaselle) {
                            caselle.AddRange(listaCaselle);
                        }
                        return caselle;
                    }
                // Knight jumps ignore any pieces in between.
                case TipoPezzo.Cavallo:
                    return TrovaCaselleCavallo();
                // Four diagonal rays. From (2,0), up-right gives (3,1) to (7,5) on an empty board:
                // five squares, because the sixth step leaves the board.
                case TipoPezzo.Alfiere:
                    {
                        // Genero le direzioni di base
                        Direzione2D su_destra = new Direzione2D(1, 1);
                        Direzione2D su_sinistra = new Direzione2D(-1, 1);
                        Direzione2D giu_destra = new Direzione2D(1, -1);
                        Direzione2D giu_sinistra = new Direzione2D(-1, -1);
                        // Genero le caselleInLinea
                        List<List<Casella>> tutteLeCaselle = new List<List<Casella>> { TrovaCaselleInLinea(su_destra, 7), TrovaCaselleInLinea(su_sinistra, 7), TrovaCaselleInLinea(giu_destra, 7), TrovaCaselleInLinea(giu_sinistra, 7) };
                        // Linearizzo le caselle in una List single
                        List<Casella> caselle = new List<Casella>();
                        foreach(var listaCaselle in tutteLeCaselle) {
                            caselle.AddRange(listaCaselle);
                        }
                        return caselle;
                    }
                // The rook's four rays followed by the bishop's four.
                case TipoPezzo.Regina:
                    {
                        // Genero le direzioni di base
                        Direzione2D su_destra = new Direzione2D(1, 1);
                        Direzione2D su_sinistra = new Direzione2D(-1, 1);
                        Direzione2D giu_destra = new Direzione2D(1, -1);
                        Direzione2D giu_sinistra = new Direzione2D(-1, -1);
                        Direzione2D su = new Direzione2D(0, 1);
                        Direzione2D giu = new Direzione2D(0, -1);
                        Direzione2D destra = new Direzione2D(1, 0);
                        Direzione2D sinistra = new Direzione2D(-1, 0);
                        // Genero le caselleInLinea
                        List<List<Casella>> tutteLeCaselle = new List<List<Casella>> {
                            TrovaCaselleInLinea(su, 7), TrovaCaselleInLinea(giu, 7), TrovaCaselleInLinea(destra, 7), TrovaCaselleInLinea(sinistra, 7),
                        TrovaCaselleInLinea(su_destra, 7), TrovaCaselleInLinea(su_sinistra, 7), TrovaCaselleInLinea(giu_destra, 7), TrovaCaselleInLinea(giu_sinistra, 7)
                        };
                        // Linearizzo le caselle in una List single
                        List<Casella> caselle = new List<Casella>();
                        foreach(var listaCaselle in tutteLeCaselle) {
                            caselle.AddRange(listaCaselle);
                        }
                        return caselle;
                    }
                // The queen's eight rays cut to one step each, so at most eight neighbours, and
                // three for a king in a corner.
                case TipoPezzo.Re:
                    {
                        // Movimentazione base
                        Direzione2D su_destra = new Direzione2D(1, 1);
                        Direzione2D su_sinistra = new Direzione2D(-1, 1);
                        Direzione2D giu_destra = new Direzione2D(1, -1);
                        Direzione2D giu_sinistra = new Direzione2D(-1, -1);
                        Direzione2D su = new Direzione2D(0, 1);
                        Direzione2D giu = new Direzione2D(0, -1);
                        Direzione2D destra = new Direzione2D(1, 0);
                        Direzione2D sinistra = new Direzione2D(-1, 0);
                        // Genero le caselleInLinea
                        List<List<Casella>> tutteLeCaselle = new List<List<Casella>> {
                            TrovaCaselleInLinea(su, 1), TrovaCaselleInLinea(giu, 1), TrovaCaselleInLinea(destra, 1), TrovaCaselleInLinea(sinistra, 1),
                        TrovaCaselleInLinea(su_destra, 1), TrovaCaselleInLinea(su_sinistra, 1), TrovaCaselleInLinea(giu_destra, 1), TrovaCaselleInLinea(giu_sinistra, 1)
                        };
                        // Linearizzo le caselle in una List single
                        List<Casella> caselle = new List<Casella>();
                        foreach(var listaCaselle in tutteLeCaselle) {
                            caselle.AddRange(listaCaselle);
                        }
                        // Castling squares are added only for real moves, never for attack tests.
                        if(!attacco) {
                            caselle.AddRange(TrovaCaselleArrocco());
                        }
                        return caselle;
                    }
            }
            return null;
        }

        /// <summary>
        /// Forward moves go only onto free squares; diagonal moves go onto occupied or en passant
        /// squares. The direction is +1 in y for Rosso and -1 for any other side. A Rosso pawn at
        /// (4,1) with nothing ahead or beside gets (4,2) and (4,3) and no diagonals.
        /// </summary>
        private List<Casella> TrovaCasellePedone() {
            List<Casella> caselle = new List<Casella>();
            // primo ckeck per la mossa di due, la condizione è che il pezzo non si sia mai mosso e la casella dietro e libera.
            int direzioneY = (giocatore == Giocatore.Rosso) ? 1 : -1;
            // Aggiungo le caselle predefinite nella prima cella
            var casellaDavanti = controller.TrovaCasella(casella.coordinate.x, Mathf.Clamp(casella.coordinate.y + (1 * direzioneY), 0, 7));

            // On the last rank the clamp returns the pawn's own square, which is occupied, so
            // nothing forward is added. No null check is needed because x is unchanged and y is
            // clamped.
            if(casellaDavanti.pezzoSopra == null) {
                caselle.Add(casellaDavanti);
            }

            // Two squares only for a pawn that has never moved, and only with the square in
            // between free, so it cannot jump over a piece.
            if(!maiMosso && casellaDavanti.pezzoSopra == null) {
                var casellaDoppia = controller.TrovaCasella(casella.coordinate.x, Mathf.Clamp(casella.coordinate.y + (2 * direzioneY), 0, 7));
                if(casellaDoppia.pezzoSopra == null) {
                    caselle.Add(casellaDoppia);
                }
            }

            // trovo anche le lineee, casomai facessi la mossa speciale.
            Direzione2D sopraDestra = new Direzione2D(1, 1 * direzioneY);
            // Both diagonal offsets follow the pawn's direction, toward the opposing side.
            Direzione2D sopraSinistra = new Direzione2D(-1, 1 * direzioneY);

            // A pawn on file 0 or 7 gets null for the diagonal past the edge, and the checks below
            // skip it.
            var sopraDestraCasella = controller.TrovaCasella(casella.coordinate.x + sopraDestra.direzione.x, casella.coordinate.y + sopraDestra.direzione.y);
            var sopraSinistraCasella = controller.TrovaCasella(casella.coordinate.x + sopraSinistra.direzione.x, casella.coordinate.y + sopraSinistra.direzione.y);

            // Any occupied diagonal is listed, own pieces included; the controller refuses those
            // when moving.
            if(sopraDestraCasella != null) {
                if(sopraDestraCasella.pezzoSopra != null) {
                    if(sopraDestraCasella.pezzoSopra.giocatore != Giocatore.Entrambi) {
                        caselle.Add(sopraDestraCasella);
                    }
                }

                // A square marked en passant is listed even though it is empty, so the pawn may
                // step diagonally onto it.
                if(sopraDestraCasella.enPassant) {
                    caselle.Add(sopraDestraCasella);
                }
            }

            if(sopraSinistraCasella != null) {
                if(sopraSinistraCasella.pezzoSopra != null) {
                    if(sopraSinistraCasella.pezzoSopra.giocatore != Giocatore.Entrambi) {
                        caselle.Add(sopraSinistraCasella);
                    }
                }
                if(sopraSinistraCasella.enPassant) {
                    caselle.Add(sopraSinistraCasella);
                }
            }

            return caselle;
        }

        /// <summary>
        /// Tries the eight L-shaped jumps and keeps those on the board, occupied or not. A knight
        /// at (1,0) keeps (2,2), (0,2) and (3,1): three squares.
        /// </summary>
        private List<Casella> TrovaCaselleCavallo() {
            var caselle = new List<Casella>();

            var caselle1 = controller.TrovaCasella(casella.coordinate.x + 1, casella.coordinate.y + 2);
            if(caselle1 != null)
                caselle.Add(caselle1);

            var caselle2 = controller.TrovaCasella(casella.coordinate.x + 1, casella.coordinate.y - 2);
            if(caselle2 != null)
                caselle.Add(caselle2);

            var caselle3 = controller.TrovaCasella(casella.coordinate.x - 1, casella.coordinate.y + 2);
            if(caselle3 != null)
                caselle.Add(caselle3);

            var caselle4 = controller.TrovaCasella(casella.coordinate.x - 1, casella.coordinate.y - 2);
            if(caselle4 != null)
                caselle.Add(caselle4);

            var caselle5 = controller.TrovaCasella(casella.coordinate.x + 2, casella.coordinate.y + 1);
            if(caselle5 != null)
                caselle.Add(caselle5);

            var caselle6 = controller.TrovaCasella(casella.coordinate.x + 2, casella.coordinate.y - 1);
            if(caselle6 != null)
                caselle.Add(caselle6);

            var caselle7 = controller.TrovaCasella(casella.coordinate.x - 2, casella.coordinate.y + 1);
            if(caselle7 != null)
                caselle.Add(caselle7);

            var caselle8 = controller.TrovaCasella(casella.coordinate.x - 2, casella.coordinate.y - 1);
            if(caselle8 != null)
                caselle.Add(caselle8);

            return caselle;
        }

        /// <summary>
        /// Steps out from the piece's square up to lunghezzaRaggio times, adding free squares and
        /// stopping at the first occupied one. That square is included unless its piece is of side
        /// Entrambi. A rook at (0,0) with a pawn at (0,1) gets only [(0,1)] upward. Steps off the
        /// board give null and add nothing.
        /// </summary>
        private List<Casella> TrovaCaselleInLinea(Direzione2D direzione, int lunghezzaRaggio) {
            List<Casella> listCaselleInLinea = new List<Casella>();

            for(int i = 1; i <= lunghezzaRaggio; i++) {
                if(direzione.direzione.x != 0 && direzione.direzione.y != 0) {
                    var p = controller.TrovaCasella(casella.coordinate.x + (direzione.direzione.x * i), casella.coordinate.y + (direzione.direzione.y * i));
                    if(p != null) {
                        if(p.pezzoSopra != null) {
                            if(p.pezzoSopra.giocatore != Giocatore.Entrambi) {
                                listCaselleInLinea.Add(p);
                            }
                            // This break makes the first piece block the rest of the ray,
                            // whichever side owns it.
                            break;
                        } else {
                            listCaselleInLinea.Add(p);
                        }
                    }
                } else {
                    var p = controller.TrovaCasella(casella.coordinate.x + (direzione.direzione.x * i), casella.coordinate.y + (direzione.direzione.y * i));
                    if(p != null) {
                        if(p.pezzoSopra != null) {
                            if(p.pezzoSopra.giocatore != Giocatore.Entrambi) {
                                listCaselleInLinea.Add(p);
                            }
                            break;
                        } else {
                            listCaselleInLinea.Add(p);
                        }
                    }
                }
            }

            return listCaselleInLinea;
        }

        /// <summary>
        /// Checks both castling sides for this king. For each side allowed, it marks the king's
        /// landing square with arrocco, the rook, and the rook's destination, then returns the
        /// landing squares. The marks stay until the controller clears arrocco after the move. The
        /// controller castles only when a king lands on a marked square.
        /// </summary>
        private List<Casella> TrovaCaselleArrocco() {
            List<Casella> caselleRe = new List<Casella>();

            // Arrocco: Lato re
            Casella casella1 = controller.TrovaCasella(casella.coordinate.x + 2, casella.coordinate.y);
            Casella casella2 = controller.TrovaCasella(casella.coordinate.x + 1, casella.coordinate.y);
            Casella casella3 = controller.TrovaCasella(casella.coordinate.x + 3, casella.coordinate.y);

            // The king side needs x+1 to x+3 on the board: (5,0), (6,0) and (7,0) for a king at
            // (4,0).
            if(casella1 != null && casella2 != null && casella3 != null) {
                if(casella.pezzoSopra != null) {
                    if(casella.pezzoSopra.maiMosso == false) {
                        // The rook is expected one square past the landing square, at x+3: (7,0)
                        // for a king at (4,0).
                        var torre = casella1.coordinate + new Vector2Int(1, 0);
                        // la casella + i due spazi laterali
                        if(casella2.pezzoSopra == null && casella1.pezzoSopra == null) {
                            // controllo se la torre è a posto.
                            var p = controller.TrovaCasella(torre);
                            if(p != null) {
                                if(p.pezzoSopra != null) {
                                    if(p.pezzoSopra.tipoPezzo == TipoPezzo.Torre) {
                                        if(p.pezzoSopra.maiMosso == false) {
                                            // Only the opponent's pieces can attack the squares.
                                            Giocatore temp = giocatore.Inverso();
                                            // The other side must not reach the king's square, nor
                                            // the squares it crosses or lands on. The test uses
                                            // the attack lists, which leave castling out.
                                            if(!controller.IsCasellaSottoAttacco(casella, temp) &&
                                                !controller.IsCasellaSottoAttacco(casella2, temp) &&
                                                !controller.IsCasellaSottoAttacco(casella1, temp)) {
                                                // è possibile muoversi nella casella1 se è libera e non è a portata di attacco da nessuno.
                                                casella1.arrocco = true;
                                                // For a king at (4,0), the landing square (6,0)
                                                // stores the rook from (7,0) and its destination
                                                // (5,0). The controller moves the rook before the
                                                // king.
                                                casella1.torreArrocco = p.pezzoSopra;
                                                casella1.casellaDoveLaTorreDeveAndareDopoArrocco = casella2;
                                                caselleRe.Add(casella1);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Arrocco: lato regina
            Casella casella1Regina = controller.TrovaCasella(casella.coordinate.x - 2, casella.coordinate.y);
            Casella casella2Regina = controller.TrovaCasella(casella.coordinate.x - 1, casella.coordinate.y);
            Casella casella3Regina = controller.TrovaCasella(casella.coordinate.x + 1, casella.coordinate.y);

            // Queen side: the king lands on x-2 and crosses x-1, with the rook at x-4. For a king
            // at (4,0) that is (2,0), (3,0), and the rook at (0,0).
            if(casella1Regina != null && casella2Regina != null) {
                if(casella.pezzoSopra != null) {
                    if(casella.pezzoSopra.maiMosso == false) {
                        // torre is x-4; the square x-3, between the rook and the landing square,
                        // must also be free: (1,0) for a king at (4,0).
                        var torre = casella1Regina.coordinate - new Vector2Int(2, 0);
                        // la casella + i due spazi laterali
                        if(casella2Regina.pezzoSopra == null && casella1Regina.pezzoSopra == null && controller.TrovaCasella(torre + new Vector2Int(1, 0))?.pezzoSopra == null) {
                            // controllo se la torre è a posto.
                            var p = controller.TrovaCasella(torre);
                            if(p != null) {
                                if(p.pezzoSopra != null) {
                                    if(p.pezzoSopra.tipoPezzo == TipoPezzo.Torre) {
                                        if(p.pezzoSopra.maiMosso == false) {
                                            // Only the opponent's pieces can attack the squares.
                                            Giocatore temp = giocatore.Inverso();
                                            // The attack test covers the king's square and the
                                            // squares one and two away on either side of it.
                                            if(!controller.IsCasellaSottoAttacco(casella, temp) &&
                                                !controller.IsCasellaSottoAttacco(casella2, temp) &&
                                                !controller.IsCasellaSottoAttacco(casella1, temp) &&
                                                !controller.IsCasellaSottoAttacco(casella1Regina, temp) &&
                                                !controller.IsCasellaSottoAttacco(casella2Regina, temp) &&
                                                !controller.IsCasellaSottoAttacco(casella3Regina, temp)) {
                                                // è possibile muoversi nella casella1 se è libera e non è a portata di attacco da nessuno.
                                                casella1Regina.arrocco = true;
                                                casella1Regina.torreArrocco = p.pezzoSopra;
                                                // The rook's destination is x-1: (3,0) for a king at
                                                // (4,0).
                                                casella1Regina.casellaDoveLaTorreDeveAndareDopoArrocco = casella2Regina;
                                                caselleRe.Add(casella1Regina);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Empty when neither side may castle; holds two squares when both may.
            return caselleRe;
        }

        /// <summary>
        /// The values, Pedone 0 to Re 5, are the offsets Inizializza uses within each side's block
        /// of spritePezzi, so reordering them changes which sprite each kind shows.
        /// </summary>
        public enum TipoPezzo {
            Pedone,
            Torre,
            Cavallo,
            Alfiere,
            Regina,
            Re,
        }
    }
}
