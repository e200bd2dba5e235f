using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PingPongTests : GiocoTest
{
    /// <summary>Red's paddle pressed where it is, then its finger through the points given, and lifted.</summary>
    static void Colpo(float xInizio, float yInizio, params (float x, float y)[] punti)
    {
        Dito(1, xInizio, yInizio);
        foreach (var (x, y) in punti) Dito(1, x, y);
        Alza(1);
    }

    [Fact]
    public void RedSwipesTheBallOverBlueMissesRedScoresServesAgainAndWinsAtTheWinningScore()
    {
        Avvia();
        PlayerPrefs.SetInt("ultimogioco", (int)Controller.Gioco.pong);
        controller.GiocoPlayerVSPlayer();
        Engine.Run(0.5f);
        Assert.Equal(GameInformation.Pong2DMultiplayer_SceneID, SceneManager.GetActiveScene().buildIndex);
        ControllerPingPong pingPong = Object.FindObjectOfType<ControllerPingPong>();
        Pallina pallina = Object.FindObjectOfType<Pallina>();
        pingPong.punteggioPerVincere = 2;
        Assert.True(pallina.isServing);
        Assert.Equal(pallina.posizioneServizioSud.position, pallina.transform.position);

        // Red swipes up through the ball, which flies north; blue's paddle stays still and it falls.
        Colpo(0, -3.8f, (0, -2));
        Assert.False(pallina.isServing);
        Assert.True(pallina.velocita.y > 0);
        float yMassimo = float.MinValue;
        for (int i = 0; i < 180; i++)
        {
            Engine.Step();
            if (pingPong.punteggioRosso == 0) yMassimo = Mathf.Max(yMassimo, pallina.transform.position.y);
        }
        Assert.True(yMassimo > pingPong.racchettaBlu.transform.position.y, "the ball bounced on past blue's paddle");
        Assert.Equal((1, 0), (pingPong.punteggioRosso, pingPong.punteggioBlu));
        Assert.Equal(1, controller.vittorieRosse);
        Assert.True(pallina.isServing);
        Assert.Equal(pallina.posizioneServizioSud.position, pallina.transform.position);

        // Drawn back through the ball it does not hit it; swiped forward again it does.
        Colpo(0, -2, (0, -3.8f));
        Assert.True(pallina.isServing);
        Colpo(0, -3.8f, (0, -2));
        Engine.Run(3);
        Assert.Equal((2, 0), (pingPong.punteggioRosso, pingPong.punteggioBlu));
        Assert.True(pingPong.vinto);
        Assert.True(controller.vinto);
    }

    [Fact]
    public void TheCpuReturnsTheBallByItselfScoresAndServes()
    {
        ControllerPingPong pingPong = Gioca<ControllerPingPong>(Difficolta.Hard);
        Pallina pallina = Object.FindObjectOfType<Pallina>();
        Assert.True(pingPong.CPU);
        Assert.True(pingPong.racchettaBlu.CPU);
        pingPong.ImpostaDifficolta(1);

        Colpo(0, -3.8f, (0, -2));
        bool tornata = false;
        for (int i = 0; i < 300 && pingPong.punteggioBlu == 0; i++)
        {
            Engine.Step();
            tornata |= pallina.velocita.y < 0;
        }
        Assert.True(tornata, "the CPU sent the ball back south");
        Assert.Equal((0, 1), (pingPong.punteggioRosso, pingPong.punteggioBlu));

        // Blue scored and serves: the CPU's paddle goes into the ball by itself.
        Assert.True(pallina.isServing);
        Assert.Equal(pallina.posizioneServizioNord.position, pallina.transform.position);
        Engine.Run(0.3f);
        Assert.False(pallina.isServing);
        Assert.True(pallina.velocita.y < 0);
    }

    [Fact]
    public void AShotWideOfTheTableIsAPointForTheOtherSideWhoServesNext()
    {
        ControllerPingPong pingPong = Gioca<ControllerPingPong>();
        Pallina pallina = Object.FindObjectOfType<Pallina>();

        // Up and to the right at about 50 degrees: within the gesture's angle, but wide of the table.
        Colpo(0, -3.8f, (0.5f, -3.4f), (1, -3), (1.5f, -2.6f), (2, -2.2f));
        Assert.False(pallina.isServing);
        Engine.Run(2);
        Assert.Equal((0, 1), (pingPong.punteggioRosso, pingPong.punteggioBlu));
        Assert.True(pallina.isServing);
        Assert.Equal(pallina.posizioneServizioNord.position, pallina.transform.position);
    }
}
