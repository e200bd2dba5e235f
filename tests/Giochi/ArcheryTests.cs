using UnityEngine;
using Xunit;

public class ArcheryTests : GiocoTest
{
    /// <summary>
    /// Red's finger down at (x, -3.3), drawn back to (0, -4.5) and lifted: the arrow goes the other
    /// way from red's bow at (0, -4), through (x * 4 / 1.2, 0) of the field.
    /// </summary>
    static void TiroRosso(float x)
    {
        Dito(1, x, -3.3f);
        Dito(1, 0, -4.5f);
        Alza(1);
        Engine.Run(0.5f);
    }

    /// <summary>The targets of the pattern that are shown.</summary>
    static int Mostrati(SchemaArchery schema) => schema.GetComponentsInChildren<BersaglioArchery>().Length;

    [Fact]
    public void RedDrawsAndShootsIntoATargetAndScoresByWhereItHits()
    {
        ControllerArchery archery = Gioca<ControllerArchery>();
        Engine.Run(2);
        Assert.Same(archery.schemi[0], archery.schemaAttivo);
        Assert.Equal(2, Mostrati(archery.schemaAttivo));

        // Aimed through the centre of the target at (1, 0).
        TiroRosso(0.3f);
        Assert.Equal((3, 0), (archery.punteggioRosso, archery.punteggioBlu));
        Assert.Equal(3, controller.vittorieRosse);
        Assert.Equal(1, archery.bersagliInCampo);
        Assert.Equal(7, archery.schemaAttivo.munizioni);

        // Near the other one's edge (its line a third of a unit from its centre at (-1, 0)): one
        // point.
        TiroRosso(-0.2f);
        Assert.Equal((4, 0), (archery.punteggioRosso, archery.punteggioBlu));
        Assert.Equal(0, archery.bersagliInCampo);
        Assert.False(archery.vinto);
    }

    [Fact]
    public void AShotWideScoresNothingAndASecondReleaseBeforeTheNextArrowShootsNone()
    {
        ControllerArchery archery = Gioca<ControllerArchery>();
        Engine.Run(2);

        // Straight up, between the two targets, and at once again, before the next arrow is
        // nocked: the second release shoots nothing.
        Dito(1, 0, -3.3f);
        Dito(1, 0, -4.5f);
        Alza(1);
        Dito(1, 0.3f, -3.3f);
        Assert.Null(archery.arcoRosso.frecciaIncoccata);
        Alza(1);
        Engine.Run(0.5f);
        Assert.Equal((0, 0), (archery.punteggioRosso, archery.punteggioBlu));
        Assert.Equal(2, archery.bersagliInCampo);
        Assert.Equal(2, Mostrati(archery.schemaAttivo));
        Assert.Equal(7, archery.schemaAttivo.munizioni);
        Assert.NotNull(archery.arcoRosso.frecciaIncoccata);
    }

    [Fact]
    public void AClearedPatternBringsTheNextAndSpentArrowsEndTheGameForTheHigherScore()
    {
        ControllerArchery archery = Gioca<ControllerArchery>();
        Engine.Run(2);
        TiroRosso(0.3f);
        Engine.Run(0.5f);
        TiroRosso(-0.3f);
        Assert.Equal(6, archery.punteggioRosso);
        Assert.Equal(0, archery.bersagliInCampo);

        Engine.Run(2.5f);
        Assert.Same(archery.schemi[1], archery.schemaAttivo);
        Assert.Equal(1, GameManager.instance.datiUtente.livelloAttuale);
        Assert.Equal(3, archery.bersagliInCampo);
        Assert.Equal(3, Mostrati(archery.schemi[1]));
        Assert.Equal(0, Mostrati(archery.schemi[0]));
        Assert.False(archery.vinto);

        // The pattern's last arrow goes wide with its targets still up: the game is over.
        archery.schemaAttivo.munizioni = 1;
        TiroRosso(0.6f);
        Engine.Run(1.5f);
        Assert.True(archery.vinto);
        Assert.Equal(FaseGioco.isFermo, GameManager.instance.faseGioco);
        Assert.True(controller.vinto);
        Assert.Contains(Engine.LogLines, l => l.line.Contains("game_winner") && l.line.Contains("winner=ROSSO"));
    }

    [Fact]
    public void AgainstTheCpuBlueShootsByItselfAndAFingerOnItsHalfDrawsNothing()
    {
        ControllerArchery archery = Gioca<ControllerArchery>(Difficolta.Hard);
        Assert.True(archery.CPU);
        Engine.Run(1.6f);
        Assert.Same(archery.schemi[0], archery.schemaAttivo);

        // A finger drawing on blue's half, before the CPU's first shot.
        Dito(2, 0.3f, 3.3f);
        Dito(2, 0, 4.5f);
        Alza(2);
        Engine.Run(0.3f);
        Assert.Equal(8, archery.schemaAttivo.munizioni);

        Engine.Run(1.2f);
        Assert.Equal(7, archery.schemaAttivo.munizioni);
        Assert.True(archery.punteggioBlu > 0, "the CPU's first arrow, aimed at the first target up, struck it");
        Assert.Equal(0, archery.punteggioRosso);
        Assert.Equal(1, archery.bersagliInCampo);
    }
}
