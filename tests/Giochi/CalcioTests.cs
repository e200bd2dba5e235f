using System.Linq;
using Com.CalveNor.TwoPlayers.Services;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class CalcioTests : GiocoTest
{
    /// <summary>Two players' match of that many seconds: the scene built through its builder, its clock set before its Start.</summary>
    ControllerCalcio Partita(int secondi)
    {
        EventManager.Instance.inviati.Clear();
        Avvia();
        controller.GiocoPlayerVSPlayer();
        Engine.Step();
        SceneManager.LoadScene(nameof(ControllerCalcio));
        Engine.Step();
        ControllerCalcio calcio = Object.FindObjectOfType<ControllerCalcio>();
        calcio.tempoMatch = secondi;
        Engine.Run(0.5f);
        return calcio;
    }

    /// <summary>Red's finger on its joystick (across the bottom of the screen, its middle at y -5.9), pushed that way and held.</summary>
    static void JoystickRosso(float x, float y)
    {
        Dito(1, 0, -5.9f);
        Dito(1, x, -5.9f + y);
    }

    static string Vincitore() => (string)EventManager.Instance.inviati.Last(e => e.nome == "game_winner").parametri["winner"];

    [Fact]
    public void RedRunsAPlayerIntoTheBallItGoesIntoBluesGoalRedScoresAndTheClockEndsTheMatchWithRedsWin()
    {
        ControllerCalcio calcio = Partita(10);
        Assert.False(calcio.CPU);
        Assert.Equal("10", calcio.scrittaSecondi.text);
        GiocatoreCalcio attaccante = calcio.squadre[0].giocatoriSquadra[4];
        Vector3 partenza = attaccante.transform.position;

        // Left: the whole team runs left, and red's right attacker comes in just left of the ball's line.
        JoystickRosso(-0.5f, 0);
        Engine.Run(0.17f);
        Alza(1);
        Engine.Run(0.5f);
        Assert.InRange(attaccante.transform.position.x, -0.3f, -0.1f);
        Assert.Equal(partenza.y, attaccante.transform.position.y, 2);
        Assert.Equal(Vector3.zero, calcio.palla.position);

        // Up: it runs into the ball and shoulders it past blue's keeper into blue's goal.
        JoystickRosso(0, 0.5f);
        Engine.Run(1.2f);
        Alza(1);
        Assert.Equal((1, 0), (calcio.punteggioRosso, calcio.punteggioBlu));
        Assert.Equal(1, controller.vittorieRosse);

        // A second later the ball and the players are back for the kick-off.
        Engine.Run(1);
        Assert.Equal(Vector3.zero, calcio.palla.position);
        Assert.Equal(partenza, attaccante.transform.position);

        Engine.Run(5.5f);
        Assert.False(calcio.vinto);
        Engine.Run(1);
        Assert.Equal("0", calcio.scrittaSecondi.text);
        Assert.True(calcio.vinto);
        Engine.Run(1.5f);
        Assert.True(controller.vinto);
        Assert.Equal("ROSSO", Vincitore());
    }

    [Fact]
    public void AgainstTheCpuBluesPlayersRunForTheBallAndScoreByThemselves()
    {
        ControllerCalcio calcio = Gioca<ControllerCalcio>(Difficolta.Hard);
        Assert.True(calcio.CPU);
        GiocatoreCalcio[] blu = calcio.squadre[1].giocatoriSquadra;
        Assert.Equal(calcio.difficoltaCalcolata, blu[4].modificatorePotenzaGiocatore, 3);
        Assert.True(blu[0].modificatorePotenzaGiocatore < blu[4].modificatorePotenzaGiocatore, "the CPU's keeper is slower than its attackers");

        Engine.Run(0.2f);
        Assert.True(calcio.palla.position.y < 0, "blue's attackers shouldered the ball into red's half at the kick-off");
        Assert.True(blu[3].transform.position.y < 1, "blue's attackers ran down after it");
        Engine.Run(1.8f);
        Assert.Equal((0, 1), (calcio.punteggioRosso, calcio.punteggioBlu));
        Assert.Equal(1, controller.vittorieBlu);
    }

    [Fact]
    public void AMatchThatEndsLevelHasNoWinner()
    {
        ControllerCalcio calcio = Partita(2);
        Engine.Run(2);
        Assert.True(calcio.vinto);
        Engine.Run(1.5f);
        Assert.True(controller.vinto);
        Assert.Equal("Nessuno", Vincitore());
        Assert.Equal((0, 0), (controller.vittorieRosse, controller.vittorieBlu));
    }
}
