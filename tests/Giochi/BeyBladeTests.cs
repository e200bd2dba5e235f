using UnityEngine;
using Xunit;

public class BeyBladeTests : GiocoTest
{
    /// <summary>Frames until the score reaches red's and blue's, at most the seconds given.</summary>
    static void FinoAlPunteggio(ControllerBeyBlade gioco, int rosso, int blu, float secondi)
    {
        for (float t = 0; t < secondi && (gioco.punteggioRosso, gioco.punteggioBlu) != (rosso, blu); t += 0.1f)
            Engine.Run(0.1f);
    }

    [Fact]
    public void RedsJoystickDrivesRedsTopIntoBluesWhichFallsOutRedScoresBothComeBackAndRedWins()
    {
        ControllerBeyBlade gioco = Gioca<ControllerBeyBlade>();
        gioco.punteggioPerVincere = 2;
        Beyblade rosso = gioco.giocatoreSUD, blu = gioco.giocatoreNORD;

        // Red's finger on the centre of red's joystick, then up: red's top goes for blue's.
        Dito(1, 0, -3.9f);
        Dito(1, 0, -3.1f);
        FinoAlPunteggio(gioco, 1, 0, 3);
        Assert.Equal((1, 0), (gioco.punteggioRosso, gioco.punteggioBlu));
        Assert.Equal(1, controller.vittorieRosse);
        Assert.False(gioco.canTap);
        Engine.Run(0.3f);
        Assert.True(blu.transform.position.y > 2.5f, "blue's top was knocked out of the top of the arena");
        Assert.True(blu.transform.position.z > 0, "blue's top falls below the arena");
        Assert.InRange(rosso.transform.position.magnitude, 0, 2.2f);

        // After the fall (a second), both tops are back where the scene put them and the round goes on.
        for (int i = 0; i < 60 && !gioco.canTap; i++)
            Engine.Step();
        Assert.True(gioco.canTap);
        Assert.Equal(new Vector3(0, -1.2f), rosso.transform.position);
        Assert.Equal(new Vector3(0, 1.2f), blu.transform.position);

        FinoAlPunteggio(gioco, 2, 0, 3);
        Alza(1);
        Assert.Equal((2, 0), (gioco.punteggioRosso, gioco.punteggioBlu));
        Assert.True(gioco.vinto);
        Engine.Run(1.1f);
        Assert.True(controller.vinto);
    }

    [Fact]
    public void AgainstTheCpuBluesTopAttacksByItselfAndAFingerOnBluesJoystickMovesNothing()
    {
        ControllerBeyBlade gioco = Gioca<ControllerBeyBlade>(Difficolta.Hard);
        Assert.True(gioco.CPU);
        Assert.True(gioco.giocatoreNORD.CPU);
        Assert.False(gioco.giocatoreSUD.CPU);

        // Pulling blue's stick up, away from red, changes nothing: the CPU drives blue's top.
        Dito(2, 0, 3.9f);
        Dito(2, 0, 4.7f);
        Assert.False(gioco.giocatoreNORD.joystick.isPremuto);
        Assert.True(gioco.giocatoreNORD.transform.position.y < 0.5f, "the CPU's top came down at red's");

        FinoAlPunteggio(gioco, 0, 1, 3);
        Alza(2);
        Assert.Equal((0, 1), (gioco.punteggioRosso, gioco.punteggioBlu));
        Assert.Equal(1, controller.vittorieBlu);
    }
}
