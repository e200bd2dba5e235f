using UnityEngine;
using Xunit;

public class KingYardTests : GiocoTest
{
    /// <summary>
    /// Finger <paramref name="dito"/> on that side's joystick (across the bottom of the screen for
    /// red, the top for blue), pulled that way up to its reach at length 1, then a tenth of a second.
    /// The joysticks are on the screen, which the camera's following does not move.
    /// </summary>
    static void Stick(int dito, Giocatore giocatore, Vector2 direzione)
    {
        float pixelPerUnita = Screen.height / 10f;
        Vector2 centro = new Vector2(Screen.width / 2f, Screen.height / 2f + (giocatore == Giocatore.ROSSO ? -4.2f : 4.2f) * pixelPerUnita);
        Input.SetFinger(dito, centro + direzione * 0.8f * pixelPerUnita);
        Engine.Run(0.1f);
    }

    /// <summary>Frames until the game is over (the players touched), at most the seconds given.</summary>
    static void FinoAllaFine(ControllerKingYard gioco, float secondi)
    {
        for (float t = 0; t < secondi && !gioco.partitaFinita; t += 0.1f)
            Engine.Run(0.1f);
    }

    static float Velocita(GiocatoreKingYard giocatore) => giocatore.GetComponent<Rigidbody2D>().velocity.magnitude;

    [Fact]
    public void RedTakesTheCrownAndRunsIntoBlueRedScoresAndWins()
    {
        ControllerKingYard gioco = Gioca<ControllerKingYard>();
        GiocatoreKingYard rosso = gioco.giocatoreRosso, blu = gioco.giocatoreBlu;

        // Red's stick pulled up and right: red runs across the yard through the crown at its centre.
        Stick(1, Giocatore.ROSSO, Vector2.zero);
        Stick(1, Giocatore.ROSSO, new Vector2(0.62f, 0.78f));
        Engine.Run(0.8f);
        Assert.True(rosso.hasCorona);
        Assert.False(blu.hasCorona);
        Assert.Equal(rosso.personaggio.occhi, gioco.corona.transform.parent);
        Assert.Equal(rosso.personaggio.occhi.position, gioco.corona.transform.position);
        Assert.Equal((0, 0), (gioco.punteggioRosso, gioco.punteggioBlu));

        // On, with the crown, into blue, who stands still in the far corner.
        FinoAllaFine(gioco, 2);
        Input.LiftFinger(1);
        Assert.True(gioco.partitaFinita);
        Assert.True(rosso.hasCorona);
        Assert.Equal((1, 0), (gioco.punteggioRosso, gioco.punteggioBlu));
        Assert.Equal(1, controller.vittorieRosse);
        Assert.True(gioco.vinto);
        Assert.False(rosso.personaggio.enabled);
        Engine.Run(1.1f);
        Assert.True(controller.vinto);
    }

    [Fact]
    public void MudSlowsTheRunnerDownForAWhile()
    {
        ControllerKingYard gioco = Gioca<ControllerKingYard>();
        GiocatoreKingYard rosso = gioco.giocatoreRosso;

        // Red runs straight up, towards the mud at (-2, 0).
        Stick(1, Giocatore.ROSSO, Vector2.zero);
        Stick(1, Giocatore.ROSSO, Vector2.up);
        Engine.Run(0.5f);
        float velocitaAllaPartenza = Velocita(rosso);
        Assert.InRange(velocitaAllaPartenza, 3, 5);
        Assert.False(rosso.isRallentato);

        // Into the mud: red is slowed to half its speed.
        for (int i = 0; i < 30 && !rosso.isRallentato; i++)
            Engine.Run(0.1f);
        Assert.True(rosso.isRallentato);
        Assert.InRange(rosso.transform.position.y, -0.8f, 0);
        Engine.Run(0.5f);
        Assert.InRange(Velocita(rosso), 0.4f * velocitaAllaPartenza, 0.6f * velocitaAllaPartenza);
        Assert.Equal(0.5f, rosso.personaggio.modificatoreVelocita);

        // Out of it, still slowed until its time is up (8 s times 0.5), then back to full speed.
        Engine.Run(2);
        Assert.True(rosso.transform.position.y > 0.5f, "red went on through the mud");
        Assert.True(rosso.isRallentato);
        Engine.Run(2);
        Assert.False(rosso.isRallentato);
        Engine.Run(0.5f);
        Assert.InRange(Velocita(rosso), 0.9f * velocitaAllaPartenza, 1.1f * velocitaAllaPartenza);
        Input.LiftFinger(1);
        Assert.Equal((0, 0), (gioco.punteggioRosso, gioco.punteggioBlu));
    }

    [Fact]
    public void AgainstTheCpuBlueTakesTheCrownByItselfAndChasesRedDownAFingerOnItsStickMovesNothing()
    {
        ControllerKingYard gioco = Gioca<ControllerKingYard>(Difficolta.Hard);
        GiocatoreKingYard rosso = gioco.giocatoreRosso, blu = gioco.giocatoreBlu;
        Assert.True(gioco.CPU);
        Assert.True(blu.personaggio.isCPU);
        Assert.False(rosso.personaggio.isCPU);

        // Blue's stick pulled up, away from everything: the CPU drives blue to the crown all the same.
        Stick(2, Giocatore.BLU, Vector2.zero);
        Stick(2, Giocatore.BLU, Vector2.up);
        for (int i = 0; i < 30 && !blu.hasCorona; i++)
            Engine.Run(0.1f);
        Input.LiftFinger(2);
        Assert.True(blu.hasCorona);
        Assert.True(blu.scriptCPU.IsInseguendo());
        Assert.Equal(rosso.transform, blu.scriptCPU.targetChase);

        // Red stands still in its corner; blue comes down on it with the crown.
        FinoAllaFine(gioco, 3);
        Assert.Equal((0, 1), (gioco.punteggioRosso, gioco.punteggioBlu));
        Assert.Equal(1, controller.vittorieBlu);
        Assert.True(gioco.vinto);
    }
}
