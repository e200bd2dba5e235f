using UnityEngine;

namespace Scacchi {
    public partial class PezzoScacchi {
        /// <summary>
        /// Takes the piece to the square on the board and in the world. The en passant square lasts
        /// one move: a move clears it, and a pawn's double step opens it on the square passed over;
        /// a pawn that goes there diagonally takes the pawn that passed. The capture of a piece on
        /// the square itself is the controller's.
        /// </summary>
        public void Muovi(Casella casellaDestinazione) {
            bool presaEnPassant = tipoPezzo == TipoPezzo.Pedone && casellaDestinazione.enPassant && casellaDestinazione.IsLibera() && casellaDestinazione.coordinate.x != casella.coordinate.x;
            controller.SvuotaCaselleEnPassant();
            if(presaEnPassant) {
                var casellaPresa = controller.TrovaCasella(casellaDestinazione.coordinate.x, casella.coordinate.y);
                casellaPresa.pezzoSopra.Muori();
                casellaPresa.pezzoSopra = null;
                AudioManager.main.PlayEffectSound(controller.suonoMangiato);
            }
            avanzatoDiDueCase = tipoPezzo == TipoPezzo.Pedone && Mathf.Abs(casellaDestinazione.coordinate.y - casella.coordinate.y) == 2;
            if(avanzatoDiDueCase) {
                controller.TrovaCasella(casella.coordinate.x, (casella.coordinate.y + casellaDestinazione.coordinate.y) / 2).enPassant = true;
            }
            if(casella.pezzoSopra == this) {
                casella.pezzoSopra = null;
            }
            casella = casellaDestinazione;
            casella.pezzoSopra = this;
            posizione = casella.coordinate;
            maiMosso = true;
            transform.position = new Vector3(posizione.x, posizione.y, 0);
        }
    }
}
