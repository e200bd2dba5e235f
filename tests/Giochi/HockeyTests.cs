/*
 * Plays space hockey with finger strokes and engine time. The tests check goals, serves, the
 * limits on paddle movement and how the CPU's difficulty eases. One test enters the scene from the
 * menu: it saves the last game in PlayerPrefs, then starts player versus player. The other tests
 * start directly through Gioca. After each run the tests read the scores, the serve positions and
 * the controller's win counts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class HockeyTests : GiocoTest
{
    /// <summary>The paddle of that side from its start, pushed through the points given.</summary>
    static void Colpo(int dito, float yInizio, params float[] y)
    {
        Dito(dito, 0, yInizio);
        foreach (float passo in y) Dito(dito, 0, passo);
        Alza(dito);
    }

    [Fact]
    public void RedDrivesThePuckIntoBluesGoalScoresAndWinsAtTheWinningScore()
    {
        Avvia();
        // The saved "ultimogioco" key decides which scene GiocoPlayerVSPlayer opens, so it is set
        // before the call and checked by build index after it.
        PlayerPrefs.SetInt("ultimogioco", (int)Controller.Gioco.spaceHockey);
        controller.GiocoPlayerVSPlayer();
        Engine.Run(0.5f);
        Assert.Equal(GameInformation.Hockey_SceneID, SceneManager.GetActiveScene().buildIndex);
        ControllerHockey hockey = Object.FindObjectOfType<ControllerHockey>();
        // Lowered to 2, so the second goal wins the match.
        hockey.punteggioPerVincere = 2;

        Colpo(1, -3.5f, -2.5f, -1, 0);
        Engine.Run(1);
        Assert.Equal((1, 0), (hockey.punteggioRosso, hockey.punteggioBlu));
        Assert.Equal(1, controller.vittorieRosse);
        // After red's goal, the puck waits on blue's serve spot.
        Assert.Equal(hockey.posizioneTurnoGiocatoreBlu.position, hockey.puck.position);

        // Blue serves down the middle; the puck comes back off red's paddle into blue's goal.
        Colpo(2, 3.5f, 2.5f, 1);
        Engine.Run(3);
        Assert.Equal((2, 0), (hockey.punteggioRosso, hockey.punteggioBlu));
        Assert.True(hockey.vinto);
        Assert.True(controller.vinto);

        controller.ChiudiScena();
        Engine.Run(1);
        Assert.True(controller.menu.activeSelf);
    }

    [Fact]
    public void TheCpuPaddleGoesForThePuckAndAFingerMovesOnlyItsOwnPaddleWithinItsHalf()
    {
        ControllerHockey hockey = Gioca<ControllerHockey>(Difficolta.Hard);
        Assert.True(hockey.CPU);
        Engine.Run(2);
        Vector3 blu = hockey.paddleBlu.transform.position;
        Assert.True(blu.y < 1, "the CPU's paddle came down to meet the puck in red's half");
        Assert.Equal(hockey.puck.position.x, blu.x, 2);

        // Finger 1 goes down at y 2, on blue's half, and is dragged into red's half; red's paddle
        // stays at its start.
        Dito(1, 1.5f, 2);
        Dito(1, 1.5f, -2);
        Alza(1);
        Assert.Equal(hockey.posizionePaddleRossoIniziale.position, hockey.paddleRosso.transform.position);

        // Pressed at red's paddle start, then dragged right and far up. The paddle stops one
        // radius inside the right wall and one radius below y 0, so it never leaves red's half.
        Dito(1, 0, -3.5f);
        Dito(1, 2.4f, -3.5f);
        Dito(1, 2.4f, 3);
        Engine.Run(1);
        Vector3 rosso = hockey.paddleRosso.transform.position;
        Assert.Equal(hockey.limitiCampo[1].position.x - hockey.paddleRosso.raggioPaddle, rosso.x, 2);
        Assert.Equal(-hockey.paddleRosso.raggioPaddle, rosso.y, 2);
    }

    [Fact]
    public void ALongRallyEasesTheCpuAndAPuckInRedsGoalScoresForBlueWithRedServingNext()
    {
        ControllerHockey hockey = Gioca<ControllerHockey>(Difficolta.Hard);
        Rigidbody2D puck = hockey.puck.GetComponent<Rigidbody2D>();
        float difficolta = hockey.difficoltaCalcolata;
        // A Hard game starts with its computed difficulty above the low end of the Hard range.
        Assert.True(difficolta > hockey.intervalloDifficoltaHard.x);

        // A fast sideways puck keeps bouncing for three seconds. That gives enough hits to reach
        // collisioniMatchPerDifficoltaMinima and pin the difficulty to the low end of the range.
        puck.velocity = new Vector2(20, 0);
        Engine.Run(3);
        Assert.True(hockey.collisioniMatch >= hockey.collisioniMatchPerDifficoltaMinima);
        Assert.Equal(hockey.intervalloDifficoltaHard.x, hockey.difficoltaCalcolata);

        // Red's paddle is moved aside and the puck is sent straight down into red's goal. Blue
        // scores, the hit count resets to 0 and red serves next.
        hockey.paddleRosso.transform.position = new Vector3(-2, -3.5f, 0);
        hockey.puck.position = new Vector3(0, -2.5f, 0);
        puck.velocity = new Vector2(0, -6);
        Engine.Run(1);
        Assert.Equal((0, 1), (hockey.punteggioRosso, hockey.punteggioBlu));
        Assert.Equal(0, hockey.collisioniMatch);
        Assert.Equal(hockey.posizioneTurnoGiocatoreRosso.position, hockey.puck.position);
    }
}
