/*
 * Checks that a level takes the controller's CPU mode and difficulty when it starts, tracks red's
 * lead in its computed difficulty, and passes points and its win to the controller. It also checks
 * that, with the condition inverted, a score falling to the target names the other player as
 * winner.
 */
using UnityEngine;
using Xunit;

public class ControllerLivelloTests : EngineTest
{
    class Livello : ControllerLivello
    {
        public int inizializzazioni;

        public override void Inizializza() => inizializzazioni++;
    }

    Livello AvviaLivello(Controller controller)
    {
        var oggetto = new GameObject("Livello");
        // The object stays inactive while its fields are set, so the component's Awake and
        // OnEnable see them when it is activated; the Step then runs Start.
        oggetto.SetActive(false);
        Livello livello = oggetto.AddComponent<Livello>();
        livello.punteggioPerVincere = 3;
        livello.differenzaDiPunteggioPerEstremiDifficolta = 2;
        livello.intervalloDifficoltaHard = new Vector2(0.5f, 1.5f);
        livello.controlliGiocatoreCPU = new GameObject("ControlliCPU");
        oggetto.SetActive(true);
        Engine.Step();
        return livello;
    }

    [Fact]
    public void ALevelTakesTheModeFromControllerScoresToItsTargetAndWins()
    {
        Controller controller = BootScene.Crea();
        Engine.Run(1);
        controller.GiocoPlayerVSCPU(Difficolta.Hard);
        controller.impostazioneDifficolta = Difficolta.Hard;
        Engine.Step();
        Livello livello = AvviaLivello(controller);

        Assert.True(livello.CPU);
        Assert.Equal(Difficolta.Hard, livello.impostazioneDifficolta);
        Assert.Equal(1, livello.inizializzazioni);
        Assert.True(livello.controlliGiocatoreCPU.activeSelf);
        Assert.Equal(1f, livello.difficoltaCalcolata);

        // The Hard range is 0.5 to 1.5 and the extremes are reached at a lead of 2, so leads of 0,
        // 1 and 2 give 1, 1.25 and 1.5, and the inverse at a lead of 2 is 0.5.
        Assert.False(livello.AumentaPunteggioGiocatore(Giocatore.ROSSO));
        Assert.Equal(1.25f, livello.difficoltaCalcolata);
        Assert.False(livello.AumentaPunteggioGiocatore(Giocatore.ROSSO));
        Assert.Equal(1.5f, livello.difficoltaCalcolata);
        Assert.Equal(0.5f, livello.difficoltaCalcolataInversa);
        Assert.Equal(Giocatore.ROSSO, livello.GetGiocatoreConPunteggioMaggiore());
        Assert.Equal(2, livello.GetDifferenzaPunteggi());

        // The third point meets the target of 3 and the controller counts it too; the controller's
        // own win follows after the 0.5 second wait.
        Assert.True(livello.AumentaPunteggioGiocatore(Giocatore.ROSSO, tempoAttesaVittoria: 0.5f));
        Assert.True(livello.vinto);
        Assert.Equal(3, controller.vittorieRosse);
        Engine.Run(2);
        Assert.True(controller.vinto);
    }

    [Fact]
    public void FallingToTheTargetWinsForTheOtherPlayerWithTheConditionInverted()
    {
        Controller controller = BootScene.Crea();
        Engine.Run(1);
        Livello livello = AvviaLivello(controller);
        livello.punteggioBlu = 2;
        livello.punteggioPerVincere = 0;

        Assert.False(livello.DiminuisciPunteggioGiocatore(Giocatore.BLU));
        Assert.Equal(1, livello.punteggioBlu);

        Giocatore vincitore = Giocatore.Nessuno;
        // Blue falling from 1 to the target 0 returns true and hands red to the callback, yet the
        // level's vinto stays false.
        Assert.True(livello.DiminuisciPunteggioGiocatore(Giocatore.BLU, 1, true, g => vincitore = g, 0, TipoCalcoloDifficolta.Nessuno, true));
        Assert.Equal(Giocatore.ROSSO, vincitore);
        Assert.False(livello.vinto);
    }
}
