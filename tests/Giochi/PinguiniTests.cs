/*
 * Plays the penguin game through a finger on each player's stick. The tests check fish pickup,
 * scoring, sliding into the water and the CPU's penguin. Each Finche wait is followed by an
 * assertion of its own condition, so a wait that runs out fails the test there.
 */
using UnityEngine;
using Xunit;

public class PinguiniTests : GiocoTest
{
    [Fact]
    public void RedWalksToAFishTakesItScoresAndWinsThenEatsIt()
    {
        ControllerPinguini gioco = Gioca<ControllerPinguini>();
        // One point wins, so the first fish decides the game.
        gioco.punteggioPerVincere = 1;
        Pinguino rosso = gioco.pinguinoRosso;
        PescePinguni pesce = gioco.pesci[0];
        Finche(() => pesce.IsLibero(), 2);
        Assert.True(pesce.IsLibero(), "the fish came out of its hole");

        // Red's finger on the middle of red's stick, then to the left: the penguin walks to the fish.
        Dito(1, 0, -4.3f);
        // Dragged 0.6 left along the stick at the same height.
        Dito(1, -0.6f, -4.3f);
        Finche(() => gioco.punteggioRosso > 0, 3);
        Assert.Equal((1, 0), (gioco.punteggioRosso, gioco.punteggioBlu));
        Assert.Same(pesce, rosso.joystick.pesceRaccolto);
        // Red's penguin has left its start and moved past x -0.8.
        Assert.True(rosso.transform.position.x < -0.8f, "red walked left to the fish");
        Assert.True(gioco.vinto);
        // The controller's red win count is read only after a short extra run.
        Engine.Run(0.1f);
        Assert.Equal(1, controller.vittorieRosse);

        // A second later the fish is eaten and goes back into its hole.
        Alza(1);
        Engine.Run(1);
        Assert.Null(rosso.joystick.pesceRaccolto);
        Assert.False(pesce.gameObject.activeSelf);
    }

    [Fact]
    public void RedLetGoOfWhileWalkingSlidesIntoTheWaterAndComesBack()
    {
        ControllerPinguini gioco = Gioca<ControllerPinguini>();
        Pinguino rosso = gioco.pinguinoRosso;
        Vector3 partenza = rosso.transform.position;

        // Down toward the water, then let go: the penguin throws itself on its belly and slides on.
        Dito(1, 0, -4.3f);
        // Dragged down to y -4.9, toward the water, and lifted mid-walk. The penguin is in
        // Scivolata as soon as the finger lifts.
        Dito(1, 0, -4.9f);
        Dito(1, 0, -4.9f);
        Alza(1);
        Assert.Equal(Pinguino.Stato.Scivolata, rosso.stato);
        // The collider is off while the penguin is in the water. Once it is back on, the penguin
        // stands at its exact start, walking again, and no point is scored.
        Finche(() => !rosso.myCollider.enabled, 1);
        Assert.False(rosso.myCollider.enabled, "red slid into the water");
        Assert.True(rosso.isFermo);

        Finche(() => rosso.myCollider.enabled, 2);
        Assert.True(rosso.myCollider.enabled);
        Assert.Equal(partenza, rosso.transform.position);
        Assert.Equal(Pinguino.Stato.Camminata, rosso.stato);
        Assert.Equal((0, 0), (gioco.punteggioRosso, gioco.punteggioBlu));
    }

    [Fact]
    public void AgainstTheCpuBluesPenguinTakesAFishByItselfAndAFingerOnBluesBandMovesNothing()
    {
        ControllerPinguini gioco = Gioca<ControllerPinguini>(Difficolta.Hard);
        Assert.True(gioco.CPU);
        Assert.True(gioco.pinguinoBlu.CPU);
        Assert.False(gioco.pinguinoBlu.joystick.gameObject.activeSelf);

        // Finger 2 makes red's stroke on blue's band at y 4.3. Blue's stick is hidden in a CPU
        // game, and the stroke moves nothing: red stays at (0, -2.6).
        Dito(2, 0, 4.3f);
        Dito(2, -0.6f, 4.3f);
        Finche(() => gioco.punteggioBlu > 0, 5);
        Alza(2);
        Assert.Equal((0, 1), (gioco.punteggioRosso, gioco.punteggioBlu));
        // The CPU's penguin takes the second fish, pesci[1].
        Assert.Same(gioco.pesci[1], gioco.pinguinoBlu.joystick.pesceRaccolto);
        Assert.Equal(new Vector3(0, -2.6f), gioco.pinguinoRosso.transform.position);
    }
}
