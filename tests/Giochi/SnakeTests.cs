using UnityEngine;
using Xunit;

public class SnakeTests : GiocoTest
{
    /// <summary>The centre of blue's joystick, in the middle of the upper half of the screen.</summary>
    static readonly Vector2 centroBlu = new Vector2(0, 5);

    /// <summary>Frames until the count is over and the snakes go.</summary>
    static void AspettaPartenza(ControllerSnake snake)
    {
        for (float t = 0; t < 5 && !snake.canTap; t += 0.1f)
            Engine.Run(0.1f);
        Assert.True(snake.canTap, "the snakes went after the count");
    }

    /// <summary>
    /// Blue's finger on its joystick, dragged from the centre toward red's last body piece as
    /// blue's snake goes, until red's score changes or the time runs out; then lifted.
    /// </summary>
    static void BluSulCorpoRosso(ControllerSnake snake, float secondi)
    {
        int punteggio = snake.punteggioRosso;
        Dito(2, centroBlu.x, centroBlu.y);
        for (float t = 0; t < secondi && snake.punteggioRosso == punteggio; t += 0.1f)
        {
            Vector3 pezzo = snake.serpenteRosso.listaPezziAggiunti[snake.serpenteRosso.listaPezziAggiunti.Count - 1].transform.position;
            Vector2 verso = ((Vector2)(pezzo - snake.serpenteBlu.transform.position)).normalized * 0.7f;
            Dito(2, centroBlu.x + verso.x, centroBlu.y + verso.y);
        }
        Alza(2);
    }

    [Fact]
    public void BothSnakesMoveAndGrowAndBlueRunningIntoRedsBodyGivesRedThePointUntilRedWins()
    {
        ControllerSnake snake = Gioca<ControllerSnake>();
        snake.punteggioPerVincere = 2;
        Vector3 inizioRosso = snake.serpenteRosso.transform.position, inizioBlu = snake.serpenteBlu.transform.position;
        AspettaPartenza(snake);
        Engine.Run(1);
        Assert.True(snake.serpenteRosso.transform.position.y > inizioRosso.y + 3, "red's snake went up");
        Assert.True(snake.serpenteBlu.transform.position.y < inizioBlu.y - 3, "blue's snake went down");
        Assert.InRange(snake.serpenteRosso.listaPezziAggiunti.Count, 4, 6);
        Assert.InRange(snake.serpenteBlu.listaPezziAggiunti.Count, 4, 6);

        BluSulCorpoRosso(snake, 8);
        Assert.Equal((1, 0), (snake.punteggioRosso, snake.punteggioBlu));
        Assert.Equal(1, controller.vittorieRosse);
        Assert.False(snake.vinto);

        // The round starts again: the snakes back where they began, without their bodies.
        Engine.Run(1.2f);
        Assert.Equal(inizioRosso, snake.serpenteRosso.transform.position);
        Assert.Equal(inizioBlu, snake.serpenteBlu.transform.position);
        Assert.Empty(snake.serpenteRosso.listaPezziAggiunti);
        Assert.Empty(snake.serpenteBlu.listaPezziAggiunti);

        AspettaPartenza(snake);
        Engine.Run(0.5f);
        BluSulCorpoRosso(snake, 8);
        Assert.Equal((2, 0), (snake.punteggioRosso, snake.punteggioBlu));
        Assert.True(snake.vinto);
        Engine.Run(1);
        Assert.True(controller.vinto);
        Assert.Equal(2, controller.vittorieRosse);
    }

    [Fact]
    public void TheCpuSnakeSteersByItselfAndAFingerOnBluesHalfDoesNotSteerIt()
    {
        ControllerSnake snake = Gioca<ControllerSnake>(Difficolta.Hard);
        Assert.True(snake.CPU);
        Assert.False(snake.serpenteBlu.joystick.gameObject.activeInHierarchy);
        AspettaPartenza(snake);

        // A finger dragged on blue's half reaches no joystick (red's covers only the lower half).
        Dito(2, centroBlu.x, centroBlu.y);
        Dito(2, centroBlu.x - 0.7f, centroBlu.y);
        Assert.False(snake.serpenteRosso.joystick.isPremuto);
        Engine.Run(1);
        Assert.Equal(Vector3.up, snake.serpenteRosso.transform.up);
        Assert.True(Mathf.Abs(snake.serpenteBlu.transform.position.x - 2.5f) > 1, "the CPU's snake turned off its straight way");

        // Red, not steered, goes straight on; the CPU cuts across its way.
        for (float t = 0; t < 15 && snake.punteggioBlu == 0 && snake.punteggioRosso == 0; t += 0.5f)
            Engine.Run(0.5f);
        Alza(2);
        Assert.Equal((0, 1), (snake.punteggioRosso, snake.punteggioBlu));
        Assert.Equal(1, controller.vittorieBlu);
    }

    [Fact]
    public void ASnakeThatMeetsAWallTurnsBackIntoTheArena()
    {
        ControllerSnake snake = Gioca<ControllerSnake>();
        AspettaPartenza(snake);
        // Red's snake, not steered, goes straight up to the top wall (9.4) in about 3.7 seconds.
        Engine.Run(4.5f);
        Transform rosso = snake.serpenteRosso.transform;
        Assert.True(rosso.up.y < -0.9f, "red's snake turned back down");
        Assert.InRange(rosso.position.y, 0, snake.limiteAlto.position.y - 0.5f);
        Assert.Equal((0, 0), (snake.punteggioRosso, snake.punteggioBlu));
    }
}
