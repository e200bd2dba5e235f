/*
 * Drives the diamond game with simulated finger taps and engine time. It checks when a tap grabs
 * the diamond, scores and wins the game. Each test starts a round with Gioca and waits for the
 * case to lift where the test needs it. It then reads the round's counters and the shared
 * controller's win counts.
 */
using UnityEngine;
using Xunit;

public class DiamanteTests : GiocoTest
{
    /// <summary>A press and a release on red's half of the screen (finger 1) or blue's (finger 2).</summary>
    static void Tap(Giocatore giocatore)
    {
        // Finger 1 always stands for red and finger 2 for blue, so the two players' touches never
        // share an id.
        int dito = giocatore == Giocatore.ROSSO ? 1 : 2;
        // Red presses below the middle line at y -3 and blue presses above it at y 3.
        Dito(dito, 0, giocatore == Giocatore.ROSSO ? -3 : 3);
        Alza(dito);
    }

    static void AspettaTecaAlzata(ControllerDiamante diamante)
    {
        // Polls in 0.05 s steps, 100 at most, so if the case never lifts the test fails at the
        // assertion after about five seconds instead of looping forever.
        for (int i = 0; i < 100 && !diamante.isTecaAlzata; i++)
            Engine.Run(0.05f);
        Assert.True(diamante.isTecaAlzata);
    }

    [Fact]
    public void TheCaseLiftsRedTapsFirstAndTakesTheDiamondAndTheGame()
    {
        ControllerDiamante diamante = Gioca<ControllerDiamante>();
        Assert.False(diamante.isTecaAlzata);

        AspettaTecaAlzata(diamante);
        Tap(Giocatore.ROSSO);
        Tap(Giocatore.BLU);
        Engine.Run(0.5f);
        Assert.Equal((1, 0), (diamante.punteggioRosso, diamante.punteggioBlu));
        Assert.True(diamante.diamantePreso);
        Assert.True(diamante.vinto);
        Assert.Equal((1, 0), (controller.vittorieRosse, controller.vittorieBlu));

        Engine.Run(1);
        Assert.True(controller.vinto);
    }

    [Fact]
    public void AgainstTheCpuBluesHandGrabsTheDiamondByItself()
    {
        ControllerDiamante diamante = Gioca<ControllerDiamante>(Difficolta.Hard);
        Assert.True(diamante.CPU);
        // Against the CPU, a finger on blue's half does not start blue's grab.
        Tap(Giocatore.BLU);
        Assert.False(diamante.manoBlu.isPrendendo);

        Engine.Run(4);
        Assert.Equal((0, 1), (diamante.punteggioRosso, diamante.punteggioBlu));
        Assert.Equal(1, controller.vittorieBlu);
    }

    [Fact]
    public void ATapWhileTheCaseIsDownGrabsAtTheAirAndScoresNothing()
    {
        ControllerDiamante diamante = Gioca<ControllerDiamante>();
        Vector3 inizio = diamante.manoRossa.mano.position;
        Engine.Run(1);
        Tap(Giocatore.ROSSO);
        Assert.False(diamante.manoRossa.isFerma);

        Engine.Run(1);
        Assert.Equal((0, 0), (diamante.punteggioRosso, diamante.punteggioBlu));
        Assert.False(diamante.diamantePreso);
        // The hand that grabbed at the air ends back within 0.1 of where it began.
        Assert.True(Vector3.Distance(inizio, diamante.manoRossa.mano.position) < 0.1f);

        AspettaTecaAlzata(diamante);
        Tap(Giocatore.ROSSO);
        Engine.Run(0.5f);
        Assert.Equal((1, 0), (diamante.punteggioRosso, diamante.punteggioBlu));
    }
}
