using UnityEngine;
using Xunit;

public class RigoriTests : GiocoTest
{
    /// <summary>A swipe from one point of the world to another.</summary>
    static void Swipe(int dito, float x0, float y0, float x1, float y1)
    {
        Dito(dito, x0, y0);
        Dito(dito, x1, y1);
        Alza(dito);
    }

    /// <summary>The kicker's swipe from the ball towards the goal: -1 left, 1 right, ±2 wide.</summary>
    static void Tiro(int dito, float lato) => Swipe(dito, 0, -4, lato * 0.6f, -1);

    /// <summary>The keeper's swipe in front of the goal: -1 left, 1 right.</summary>
    static void Tuffo(int dito, float lato) => Swipe(dito, 0, 2, lato * 1.5f, 2);

    [Fact]
    public void RedScoresPastADiveTheWrongWayBluesKickIsSavedRedsWideKickIsNoGoalThenRedWins()
    {
        ControllerRigori rigori = Gioca<ControllerRigori>();
        rigori.punteggioPerVincere = 2;
        Assert.Equal(Giocatore.ROSSO, rigori.turno);

        // A swipe away from the goal kicks nothing, nor does a dive before the kick move the keeper.
        Swipe(1, 0, -1, 0, -4);
        Tuffo(2, 1);
        Assert.False(rigori.pallaLanciata);
        Assert.Equal(rigori.posizionePortiereCentro.position, rigori.portiere.transform.position);

        // Red kicks left, blue dives right: a goal.
        Tiro(1, -1);
        Tuffo(2, 1);
        Engine.Run(1.5f);
        Assert.Equal((1, 0), (rigori.punteggioRosso, rigori.punteggioBlu));
        Assert.Equal(1, controller.vittorieRosse);
        Assert.Equal(rigori.posizionePortiereDestra.position, rigori.portiere.transform.position);

        // Roles swap: the camera turns to blue, who kicks left from the same spot; red dives left.
        Engine.Run(2);
        Assert.Equal(Giocatore.BLU, rigori.turno);
        Assert.Equal(rigori.posizionePallaIniziale.position, rigori.palla.transform.position);
        Tiro(2, -1);
        Tuffo(1, -1);
        Engine.Run(1.5f);
        Assert.True(rigori.palla.transform.position.y < rigori.posizionePortiereSinistra.position.y, "the ball came back off the keeper");
        Assert.Equal((1, 0), (rigori.punteggioRosso, rigori.punteggioBlu));

        Engine.Run(2);
        Tiro(1, -2);
        Engine.Run(1.5f);
        Assert.True(rigori.palla.transform.position.x < rigori.limitePortaSinistra.position.x);
        Assert.Equal((1, 0), (rigori.punteggioRosso, rigori.punteggioBlu));

        // Blue kicks wide too; then red scores the winning goal.
        Engine.Run(2);
        Tiro(2, 2);
        Engine.Run(1.5f);
        Assert.Equal((1, 0), (rigori.punteggioRosso, rigori.punteggioBlu));
        Engine.Run(2);
        Tiro(1, 1);
        Engine.Run(1.5f);
        Assert.Equal((2, 0), (rigori.punteggioRosso, rigori.punteggioBlu));
        Assert.True(rigori.vinto);
        Engine.Run(1.5f);
        Assert.True(controller.vinto);
    }

    [Fact]
    public void TheCpuDivesToRedsKickAndThenKicksByItself()
    {
        ControllerRigori rigori = Gioca<ControllerRigori>(Difficolta.Hard);
        Assert.True(rigori.CPU);
        rigori.ImpostaDifficolta(1);

        Tiro(1, -1);
        Engine.Run(1.5f);
        Assert.Equal(rigori.posizionePortiereSinistra.position, rigori.portiere.transform.position);
        Assert.Equal((0, 0), (rigori.punteggioRosso, rigori.punteggioBlu));

        // Blue's turn: the CPU kicks into a corner past red's keeper, who stays in the middle.
        Engine.Run(6);
        Assert.Equal((0, 1), (rigori.punteggioRosso, rigori.punteggioBlu));
        Assert.Equal(1, controller.vittorieBlu);
    }
}
