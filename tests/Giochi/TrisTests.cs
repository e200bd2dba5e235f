using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static ControllerTris;

public class TrisTests : GiocoTest
{
    /// <summary>A tap on cell n, which the grid puts at ((n % 3 - 1) * 1.6, (1 - n / 3) * 1.6).</summary>
    static void Tocca(int n)
    {
        Dito(0, (n % 3 - 1) * 1.6f, (1 - n / 3) * 1.6f);
        Alza(0);
    }

    static TipoTris[] Griglia(ControllerTris tris) => tris.griglia.Select(c => c.contenuto).ToArray();

    [Fact]
    public void RedAndBlueTakeTurnsThreeInARowWinsTheRoundAFullGridIsADrawAndATakenCellIsRefused()
    {
        Avvia();
        PlayerPrefs.SetInt("ultimogioco", (int)Controller.Gioco.tris);
        controller.GiocoPlayerVSPlayer();
        Engine.Run(0.5f);
        Assert.Equal(GameInformation.Tris_SceneID, SceneManager.GetActiveScene().buildIndex);
        ControllerTris tris = Object.FindObjectOfType<ControllerTris>();
        tris.punteggioPerVincere = 2;

        Tocca(0);
        Tocca(4);
        Tocca(1);
        // Blue's tap on red's cell is refused: still blue's turn.
        Tocca(1);
        Assert.Equal(TipoTris.X, tris.griglia[1].contenuto);
        Assert.Equal(Giocatore.BLU, tris.turno);
        Assert.Equal(3, tris.listaSegni.Count);
        Tocca(8);
        Tocca(2);
        Assert.Equal((1, 0), (tris.punteggioRosso, tris.punteggioBlu));
        Assert.Equal(1, controller.vittorieRosse);
        Assert.True(tris.righeBianche[0].activeSelf);
        // Taps wait for the new grid, which blue, the loser, starts.
        Tocca(5);
        Assert.Equal(TipoTris.VUOTO, tris.griglia[5].contenuto);
        Engine.Run(tris.tempoAttesa);
        Assert.All(Griglia(tris), c => Assert.Equal(TipoTris.VUOTO, c));
        Assert.Equal(0, tris.pool_X.attiviInGioco + tris.pool_O.attiviInGioco);
        Assert.False(tris.righeBianche[0].activeSelf);
        Assert.Equal(Giocatore.BLU, tris.turno);

        // X O X / X O O / O X O: a full grid without a line, no point, a new grid.
        foreach (int n in new[] { 1, 0, 4, 2, 5, 3, 6, 7, 8 })
            Tocca(n);
        Assert.Equal(new[] { TipoTris.X, TipoTris.O, TipoTris.X, TipoTris.X, TipoTris.O, TipoTris.O, TipoTris.O, TipoTris.X, TipoTris.O }, Griglia(tris));
        Assert.Equal((1, 0), (tris.punteggioRosso, tris.punteggioBlu));
        Engine.Run(tris.tempoAttesa);
        Assert.All(Griglia(tris), c => Assert.Equal(TipoTris.VUOTO, c));
        Assert.Equal(Giocatore.ROSSO, tris.turno);

        // Red's left column wins the second round and the game.
        foreach (int n in new[] { 0, 1, 3, 4, 6 })
            Tocca(n);
        Assert.Equal((2, 0), (tris.punteggioRosso, tris.punteggioBlu));
        Assert.True(tris.vinto);
        Engine.Run(2);
        Assert.True(controller.vinto);
        Assert.Equal(2, controller.vittorieRosse);
    }

    [Fact]
    public void TheCpuPlaysBlueByItselfAndBlocksRedsTwoInARow()
    {
        ControllerTris tris = Gioca<ControllerTris>(Difficolta.Hard);
        Assert.True(tris.CPU);
        Tocca(4);
        Assert.Equal(Giocatore.BLU, tris.turno);
        // Red's taps wait for the CPU's move.
        Tocca(0);
        Assert.Equal(TipoTris.VUOTO, tris.griglia[0].contenuto);
        Engine.Run(tris.tempoAttesa);
        Assert.Equal(Giocatore.ROSSO, tris.turno);
        int cpu = System.Array.IndexOf(Griglia(tris), TipoTris.O);
        Assert.True(cpu >= 0);

        // Red takes a line through the centre the CPU is not on, one end short of three.
        int[] linea = new[] { new[] { 0, 8 }, new[] { 2, 6 }, new[] { 1, 7 }, new[] { 3, 5 } }.First(l => !l.Contains(cpu));
        Tocca(linea[0]);
        Engine.Run(tris.tempoAttesa);
        Assert.Equal(TipoTris.O, tris.griglia[linea[1]].contenuto);
        Assert.Equal(Giocatore.ROSSO, tris.turno);
    }
}
