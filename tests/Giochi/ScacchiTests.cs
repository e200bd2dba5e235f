using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Scacchi;
using UnityEngine;
using Xunit;

public class ScacchiTests : GiocoTest
{
    /// <summary>A tap on square (x, y), which the board puts at the point (x, y).</summary>
    static void Tocca(int x, int y)
    {
        Dito(0, x, y);
        Alza(0);
    }

    /// <summary>A move by taps: the piece, then where it goes.</summary>
    static void Muovi(int x, int y, int versoX, int versoY)
    {
        Tocca(x, y);
        Tocca(versoX, versoY);
    }

    static PezzoScacchi Pezzo(ControllerScacchi scacchi, int x, int y) => scacchi.TrovaCasella(x, y).pezzoSopra;

    static bool Is(PezzoScacchi pezzo, PezzoScacchi.TipoPezzo tipo, Giocatore giocatore) => pezzo != null && pezzo.tipoPezzo == tipo && pezzo.giocatore == giocatore;

    static (int, int)[] Evidenziate(ControllerScacchi scacchi) => scacchi.listaCaselleEvidenziate.Select(c => (c.coordinate.x, c.coordinate.y)).Distinct().ToArray();

    static HashSet<(int, int)> Caselle(ControllerScacchi scacchi, Giocatore giocatore)
        => scacchi.scacchiera.Cast<Casella>().Where(c => c.pezzoSopra != null && c.pezzoSopra.giocatore == giocatore).Select(c => (c.coordinate.x, c.coordinate.y)).ToHashSet();

    /// <summary>The board emptied, then only these pieces, placed by the controller; the side to move stays.</summary>
    static void Disponi(ControllerScacchi scacchi, params (int x, int y, PezzoScacchi.TipoPezzo tipo, Giocatore giocatore)[] pezzi)
    {
        foreach (Casella casella in scacchi.scacchiera)
        {
            casella.pezzoSopra?.Muori();
            casella.pezzoSopra = null;
        }
        MethodInfo generaPezzo = typeof(ControllerScacchi).GetMethod("GeneraPezzo", BindingFlags.NonPublic | BindingFlags.Instance);
        foreach (var (x, y, tipo, giocatore) in pezzi)
            generaPezzo.Invoke(scacchi, new object[] { scacchi.TrovaCasella(x, y), tipo, giocatore });
        Engine.Run(0.1f);
    }

    [Fact]
    public void RedAndBlueMoveByTapsAndDragsRefuseIllegalMovesAndRedMatesGivingCheckThenTakingTheKing()
    {
        ControllerScacchi scacchi = Gioca<ControllerScacchi>();
        Assert.False(scacchi.CPU);
        Assert.Equal((16, 16), (scacchi.numeroPezziRossi, scacchi.numeroPezziBlu));
        Assert.True(Is(Pezzo(scacchi, 4, 0), PezzoScacchi.TipoPezzo.Re, Giocatore.Rosso) && Is(Pezzo(scacchi, 3, 7), PezzoScacchi.TipoPezzo.Regina, Giocatore.Blu));
        Assert.Equal(Giocatore.Rosso, scacchi.turno);

        // A blue piece on red's turn is not taken; red's pawn shows its two squares.
        Tocca(4, 6);
        Assert.False(scacchi.pedinaInMano);
        Tocca(4, 1);
        Assert.Same(Pezzo(scacchi, 4, 1), scacchi.pezzoSelezionato);
        Assert.Equal(new[] { (4, 2), (4, 3) }, Evidenziate(scacchi));
        Assert.Equal(2, scacchi.poolEvidenziatori.attiviInGioco);
        // Illegal: the pawn cannot take straight ahead, nor go three squares; a tap off its squares lets it go.
        Tocca(4, 6);
        Assert.True(Is(Pezzo(scacchi, 4, 1), PezzoScacchi.TipoPezzo.Pedone, Giocatore.Rosso) && Is(Pezzo(scacchi, 4, 6), PezzoScacchi.TipoPezzo.Pedone, Giocatore.Blu));
        Tocca(4, 4);
        Assert.Null(scacchi.pezzoSelezionato);
        Assert.Equal(0, scacchi.poolEvidenziatori.attiviInGioco);
        Assert.Equal(Giocatore.Rosso, scacchi.turno);

        // 1. e4 e5
        Muovi(4, 1, 4, 3);
        Assert.Null(Pezzo(scacchi, 4, 1));
        Assert.Equal(new Vector3(4, 3, 0), Pezzo(scacchi, 4, 3).transform.position);
        Assert.Equal(Giocatore.Blu, scacchi.turno);
        Muovi(4, 6, 4, 4);
        Assert.Equal(Giocatore.Rosso, scacchi.turno);
        // 2. Bc4, dragged, Nc6
        Dito(0, 5, 0);
        Dito(0, 3.5f, 1.5f);
        Dito(0, 2, 3);
        Alza(0);
        Assert.True(Is(Pezzo(scacchi, 2, 3), PezzoScacchi.TipoPezzo.Alfiere, Giocatore.Rosso));
        Assert.Null(Pezzo(scacchi, 5, 0));
        Muovi(1, 7, 2, 5);
        // 3. Qh5 Nf6 4. Qxf7+: a capture that gives check, and the board turns to blue.
        Muovi(3, 0, 7, 4);
        Muovi(6, 7, 5, 5);
        PezzoScacchi pedoneF7 = Pezzo(scacchi, 5, 6);
        Muovi(7, 4, 5, 6);
        Assert.True(Is(Pezzo(scacchi, 5, 6), PezzoScacchi.TipoPezzo.Regina, Giocatore.Rosso));
        Assert.False(pedoneF7.gameObject.activeSelf);
        Assert.Equal(180, scacchi.telecamera.transform.eulerAngles.z, 1);
        Assert.True(scacchi.audioTremolo.isPlaying);
        Assert.Equal(Giocatore.Blu, scacchi.turno);
        Assert.False(scacchi.vinto);

        // 4... a6 5. Qxe8: red takes the king, the winner is announced, then the point and the win are recorded.
        Muovi(0, 6, 0, 5);
        PezzoScacchi reBlu = Pezzo(scacchi, 4, 7);
        Muovi(5, 6, 4, 7);
        Assert.False(reBlu.gameObject.activeSelf);
        Assert.Equal("ROSSO VINCE !!!", MessageManager.main.messaggio);
        Engine.Run(0.5f);
        Assert.True(scacchi.vinto);
        Assert.Equal((1, 0), (scacchi.punteggioRosso, scacchi.punteggioBlu));
        Engine.Run(1.2f);
        Assert.True(controller.vinto);
        Assert.Equal(1, controller.vittorieRosse);
    }

    [Fact]
    public void AgainstTheCpuBlueAnswersEachMoveOnceEvenInCheck()
    {
        ControllerScacchi scacchi = Gioca<ControllerScacchi>(Difficolta.Normal);
        Assert.True(scacchi.CPU);
        for (int mossa = 0; mossa < 4; mossa++)
        {
            HashSet<(int, int)> blu = Caselle(scacchi, Giocatore.Blu);
            int turno = scacchi.numeroTurno;
            // A blue piece is not red's to take.
            Tocca(blu.First().Item1, blu.First().Item2);
            Assert.False(scacchi.pedinaInMano);
            // Red moves the first of its pieces that has a free square, or one to take.
            foreach ((int x, int y) in Caselle(scacchi, Giocatore.Rosso))
            {
                Tocca(x, y);
                Casella verso = scacchi.listaCaselleEvidenziate.FirstOrDefault(c => c.pezzoSopra == null || c.pezzoSopra.giocatore == Giocatore.Blu);
                if (verso == null)
                    continue;
                Tocca(verso.coordinate.x, verso.coordinate.y);
                break;
            }
            Engine.Run(0.5f);
            Assert.Equal(turno + 2, scacchi.numeroTurno);
            Assert.Equal(Giocatore.Rosso, scacchi.turno);
            Assert.False(scacchi.pedinaInMano);
            Assert.Single(Caselle(scacchi, Giocatore.Blu).Except(blu));
        }

        // Blue in check from afar (a bishop) and from next to the king (a rook, which the king takes): it still makes one move.
        Disponi(scacchi, (4, 0, PezzoScacchi.TipoPezzo.Re, Giocatore.Rosso), (1, 2, PezzoScacchi.TipoPezzo.Alfiere, Giocatore.Rosso),
            (4, 7, PezzoScacchi.TipoPezzo.Re, Giocatore.Blu), (0, 6, PezzoScacchi.TipoPezzo.Pedone, Giocatore.Blu));
        RispostaAScacco(scacchi, 1, 2, 0, 3);
        Disponi(scacchi, (4, 0, PezzoScacchi.TipoPezzo.Re, Giocatore.Rosso), (7, 6, PezzoScacchi.TipoPezzo.Torre, Giocatore.Rosso),
            (4, 7, PezzoScacchi.TipoPezzo.Re, Giocatore.Blu), (0, 6, PezzoScacchi.TipoPezzo.Pedone, Giocatore.Blu));
        RispostaAScacco(scacchi, 7, 6, 4, 6);
        Assert.True(Is(Pezzo(scacchi, 4, 6), PezzoScacchi.TipoPezzo.Re, Giocatore.Blu));
    }

    /// <summary>Red's move gives check; the CPU moves one blue piece and the turn is red's again.</summary>
    static void RispostaAScacco(ControllerScacchi scacchi, int x, int y, int versoX, int versoY)
    {
        HashSet<(int, int)> blu = Caselle(scacchi, Giocatore.Blu);
        Tocca(x, y);
        Tocca(versoX, versoY);
        Engine.Run(0.5f);
        Assert.Equal(Giocatore.Rosso, scacchi.turno);
        Assert.False(scacchi.pedinaInMano);
        Assert.Single(Caselle(scacchi, Giocatore.Blu).Except(blu));
    }

    [Fact]
    public void TheKingCastlesNeitherPastAPieceNorThroughCheckAndBlueCastlesBesideItsOwnRook()
    {
        ControllerScacchi scacchi = Gioca<ControllerScacchi>();
        Disponi(scacchi, (4, 0, PezzoScacchi.TipoPezzo.Re, Giocatore.Rosso), (0, 0, PezzoScacchi.TipoPezzo.Torre, Giocatore.Rosso),
            (1, 0, PezzoScacchi.TipoPezzo.Cavallo, Giocatore.Rosso), (7, 0, PezzoScacchi.TipoPezzo.Torre, Giocatore.Rosso), (4, 7, PezzoScacchi.TipoPezzo.Re, Giocatore.Blu));
        Tocca(4, 0);
        Assert.Contains((6, 0), Evidenziate(scacchi));
        Assert.DoesNotContain((2, 0), Evidenziate(scacchi));
        Tocca(4, 0);

        // A blue rook on the square the king passes bars red's castling; blue's own rook does not bar blue's.
        Disponi(scacchi, (4, 0, PezzoScacchi.TipoPezzo.Re, Giocatore.Rosso), (7, 0, PezzoScacchi.TipoPezzo.Torre, Giocatore.Rosso),
            (4, 7, PezzoScacchi.TipoPezzo.Re, Giocatore.Blu), (7, 7, PezzoScacchi.TipoPezzo.Torre, Giocatore.Blu), (5, 5, PezzoScacchi.TipoPezzo.Torre, Giocatore.Blu));
        Tocca(4, 0);
        Assert.DoesNotContain((6, 0), Evidenziate(scacchi));
        Tocca(4, 1);
        Tocca(4, 7);
        Assert.Contains((6, 7), Evidenziate(scacchi));
    }

    [Fact]
    public void TheKingCastlesAPawnTakesEnPassantAndAPawnOnTheLastRowBecomesAQueen()
    {
        ControllerScacchi scacchi = Gioca<ControllerScacchi>();
        Disponi(scacchi, (4, 0, PezzoScacchi.TipoPezzo.Re, Giocatore.Rosso), (7, 0, PezzoScacchi.TipoPezzo.Torre, Giocatore.Rosso),
            (4, 4, PezzoScacchi.TipoPezzo.Pedone, Giocatore.Rosso), (0, 6, PezzoScacchi.TipoPezzo.Pedone, Giocatore.Rosso),
            (7, 5, PezzoScacchi.TipoPezzo.Re, Giocatore.Blu), (3, 6, PezzoScacchi.TipoPezzo.Pedone, Giocatore.Blu));

        // Castling: the king goes two squares towards the rook, which comes over to its other side.
        Tocca(4, 0);
        Assert.Contains((6, 0), Evidenziate(scacchi));
        Tocca(6, 0);
        Assert.True(Is(Pezzo(scacchi, 6, 0), PezzoScacchi.TipoPezzo.Re, Giocatore.Rosso) && Is(Pezzo(scacchi, 5, 0), PezzoScacchi.TipoPezzo.Torre, Giocatore.Rosso));
        Assert.Null(Pezzo(scacchi, 7, 0));
        Assert.Equal(new Vector3(5, 0, 0), Pezzo(scacchi, 5, 0).transform.position);

        // En passant: blue's pawn steps two past red's, which takes it on the square it passed, at once only.
        Muovi(3, 6, 3, 4);
        PezzoScacchi pedoneBlu = Pezzo(scacchi, 3, 4);
        Tocca(4, 4);
        Assert.Contains((3, 5), Evidenziate(scacchi));
        Tocca(3, 5);
        Assert.True(Is(Pezzo(scacchi, 3, 5), PezzoScacchi.TipoPezzo.Pedone, Giocatore.Rosso));
        Assert.Null(Pezzo(scacchi, 3, 4));
        Assert.False(pedoneBlu.gameObject.activeSelf);

        // Promotion: red's pawn reaching the last row becomes a queen, with the queen's sprite.
        Muovi(7, 5, 7, 4);
        Muovi(0, 6, 0, 7);
        PezzoScacchi regina = Pezzo(scacchi, 0, 7);
        Assert.True(Is(regina, PezzoScacchi.TipoPezzo.Regina, Giocatore.Rosso));
        Assert.Same(scacchi.spritePezzi[7], regina.spriteRenderer.sprite);
        Assert.Equal(Giocatore.Blu, scacchi.turno);
    }
}
