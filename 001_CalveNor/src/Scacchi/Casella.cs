/*
 * One board square: its coordinates, the piece standing on it (null when free), and the en passant
 * and castling marks that the move searches set.
 */
using SKUnityToolkit;
using UnityEngine;

namespace Scacchi {
    [System.Serializable]
    public class Casella {
        public Vector2Int coordinate;
        public PezzoScacchi pezzoSopra = null;
        public bool enPassant = false;

        // Arrocco
        public bool arrocco = false;
        public PezzoScacchi torreArrocco = null;
        public Casella casellaDoveLaTorreDeveAndareDopoArrocco;

        public bool IsLibera() {
            return pezzoSopra == null;
        }
    }
}
