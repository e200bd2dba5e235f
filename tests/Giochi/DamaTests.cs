/*
 * Drives the Italian draughts scene through taps on the board and checks the controller's
 * selection, highlights, turn, piece counts and scores. The helpers read the board through the
 * controller. Disponi sets up a custom position by clearing every square, creating pieces through
 * the controller's non-public GeneraPezzo, and then restarting the turn. The tests cover a
 * two-player game with compulsory captures and a crowning win, a CPU reply, and a chain capture.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Dama;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class DamaTests : GiocoTest
{
    /// <summary>A tap on square (x, y), which the board puts at the point (x, y).</summary>
    static void Tocca(int x, int y)
    {
        Dito(0, x, y);
        Alza(0);
    }

    /// <summary>
    /// Returns null for an empty square, which the assertions use to check that a piece has left.
    /// </summary>
    static PezzoDama Pezzo(ControllerDama dama, int x, int y) => dama.TrovaCasella(new Vector2Int(x, y)).pezzoSopra;

    /// <summary>
    /// Keeps the list's order, so assertions compare against an ordered array such as (1, 3) before
    /// (3, 3).
    /// </summary>
    static (int, int)[] Evidenziate(ControllerDama dama) => dama.listaCaselleEvidenziate.Select(c => (c.coordinate.x, c.coordinate.y)).ToArray();

    static List<(int, int)> CaselleBlu(ControllerDama dama) => dama.scacchiera.Cast<Casella>().Where(c => c.IsBlu()).Select(c => (c.coordinate.x, c.coordinate.y)).ToList();

    /// <summary>The board emptied, then only these pieces, placed by the controller; the side to move starts its turn again.</summary>
    static void Disponi(ControllerDama dama, params (int x, int y, Giocatore giocatore)[] pezzi)
    {
        // Muori runs on a square's piece before Svuota, while pezzoSopra still refers to it.
        foreach (Casella casella in dama.scacchiera)
        {
            casella.pezzoSopra?.Muori();
            casella.Svuota();
        }
        // The call is made by reflection because GeneraPezzo is not public. If it were renamed,
        // GetMethod would return null and Invoke would throw.
        MethodInfo generaPezzo = typeof(ControllerDama).GetMethod("GeneraPezzo", BindingFlags.NonPublic | BindingFlags.Instance);
        foreach (var (x, y, giocatore) in pezzi)
            generaPezzo.Invoke(dama, new object[] { dama.TrovaCasella(new Vector2Int(x, y)), giocatore });
        // Restarting the turn makes the side to move start again from the new layout.
        dama.IniziaTurno();
    }

    [Fact]
    public void RedMovesACompulsoryCaptureTakesThePieceAndACrownedLastCaptureWins()
    {
        Avvia();
        PlayerPrefs.SetInt("ultimogioco", (int)Controller.Gioco.dama_italiana);
        controller.GiocoPlayerVSPlayer();
        Engine.Run(0.5f);
        Assert.Equal(GameInformation.DamaItaliana_SceneID, SceneManager.GetActiveScene().buildIndex);
        ControllerDama dama = Object.FindObjectOfType<ControllerDama>();
        Assert.Equal((12, 12), (dama.numeroPezziRossi, dama.numeroPezziBlu));

        // With nothing selected, an empty square and a blue piece do nothing.
        Tocca(3, 3);
        Tocca(1, 5);
        Assert.Null(dama.pezzoSelezionato);
        Assert.Empty(dama.listaCaselleEvidenziate);
        Assert.Equal(Giocatore.ROSSO, dama.turno);

        Tocca(2, 2);
        Assert.Same(Pezzo(dama, 2, 2), dama.pezzoSelezionato);
        // A man on (2, 2) has two forward diagonals, so two highlighters are active.
        Assert.Equal(new[] { (1, 3), (3, 3) }, Evidenziate(dama));
        Assert.Equal(2, dama.poolEvidenziatori.attiviInGioco);
        Tocca(3, 3);
        Assert.Null(Pezzo(dama, 2, 2));
        Assert.Equal(new Vector3(3, 3, 0), Pezzo(dama, 3, 3).transform.position);
        Assert.Equal(Giocatore.BLU, dama.turno);

        // Blue steps next to it: red must take, and only with that piece.
        Tocca(5, 5);
        Tocca(4, 4);
        // (0, 2) is not selected because only the piece on (3, 3) can take.
        Tocca(0, 2);
        Assert.Null(dama.pezzoSelezionato);
        Tocca(3, 3);
        // (3, 3) jumps blue's piece on (4, 4) and lands on (5, 5).
        Assert.Equal(new[] { (5, 5) }, Evidenziate(dama));
        Tocca(5, 5);
        Assert.Null(Pezzo(dama, 4, 4));
        Assert.Equal(11, dama.numeroPezziBlu);
        // Blue must take back.
        Tocca(6, 6);
        Tocca(4, 4);
        Assert.Null(Pezzo(dama, 5, 5));
        Assert.Equal((11, 11), (dama.numeroPezziRossi, dama.numeroPezziBlu));
        Assert.Equal(Giocatore.ROSSO, dama.turno);

        // Red's man takes blue's last piece on the far row: crowned, and red wins.
        Disponi(dama, (2, 5, Giocatore.ROSSO), (3, 6, Giocatore.BLU));
        // (2, 5) jumps (3, 6) and lands on (4, 7), the far row.
        Tocca(2, 5);
        Tocca(4, 7);
        PezzoDama re = Pezzo(dama, 4, 7);
        Assert.True(re.isKing && re.corona.activeSelf);
        Assert.Equal(0, dama.numeroPezziBlu);
        Assert.True(dama.vinto);
        Assert.Equal((1, 0), (dama.punteggioRosso, dama.punteggioBlu));
        Engine.Run(1.5f);
        Assert.True(controller.vinto);
        Assert.Equal(1, controller.vittorieRosse);
    }

    [Fact]
    public void AfterRedsMoveTheCpuMovesBlueByItself()
    {
        ControllerDama dama = Gioca<ControllerDama>(Difficolta.Normal);
        Assert.True(dama.CPU);
        List<(int, int)> blu = CaselleBlu(dama);
        Tocca(2, 2);
        Tocca(3, 3);
        Assert.Equal(Giocatore.BLU, dama.turno);
        Engine.Run(2);
        Assert.Equal(Giocatore.ROSSO, dama.turno);
        Assert.Equal(3, dama.numeroTurno);
        Assert.Equal(12, CaselleBlu(dama).Count);
        // Exactly one blue square changed and the count is still 12, so the CPU made one move with
        // no capture.
        Assert.Single(CaselleBlu(dama).Except(blu));
    }

    [Fact]
    public void AChainOfCapturesGoesOnWithTheSamePiece()
    {
        ControllerDama dama = Gioca<ControllerDama>();
        // (0, 6) leaves blue a piece after the chain, so the game goes on. (7, 1) is the red piece
        // tapped during the chain.
        Disponi(dama, (1, 1, Giocatore.ROSSO), (7, 1, Giocatore.ROSSO), (2, 2, Giocatore.BLU), (4, 4, Giocatore.BLU), (0, 6, Giocatore.BLU));
        Tocca(1, 1);
        Tocca(3, 3);
        Assert.Null(Pezzo(dama, 2, 2));
        Assert.Equal(StatoDelGioco.SceltaCatena, dama.statoDelGioco);
        Assert.Equal(Giocatore.ROSSO, dama.turno);
        Assert.Equal(new[] { (5, 5) }, Evidenziate(dama));

        // Tapping another red piece during the chain leaves the capturing piece selected.
        Tocca(7, 1);
        Assert.Same(Pezzo(dama, 3, 3), dama.pezzoSelezionato);
        Tocca(5, 5);
        Assert.Null(Pezzo(dama, 4, 4));
        Assert.Equal(1, dama.numeroPezziBlu);
        Assert.Equal(Giocatore.BLU, dama.turno);
    }
}
