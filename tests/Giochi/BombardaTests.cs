/*
 * Plays the medieval-cannon game through touches, a mouse click and simulated time, reading the
 * soldiers each castle has on the field from its soldier pool. One test aims red's cannon at
 * blue's soldier by hand, one lets faster soldiers walk into blue's castle until it falls, and one
 * checks that blue's cannon under the CPU ignores a finger and fires on its own.
 */
using System;
using System.Linq;
using Com.CalveNor.TwoPlayers.Services;
using UnityEngine;
using Xunit;

public class BombardaTests : GiocoTest
{
    /// <summary>The soldiers of that castle now on the field.</summary>
    static SoldatoMedievale[] Soldati(Bombarda bombarda)
        => bombarda.poolSoldati.pezziInGioco.Select(pezzo => pezzo.GetComponent<SoldatoMedievale>()).ToArray();

    [Fact]
    public void RedChargesAndFiresOntoBluesSoldierWhichBlowsUpWhileItsOwnSoldierIsSpared()
    {
        ControllerBombarda bombarda = Gioca<ControllerBombarda>();
        Bombarda rosso = bombarda.giocatoreRosso;
        // Waits for blue's first soldier, then half a second more before aiming at it.
        Attendi(() => Soldati(bombarda.giocatoreBlu).Length == 1, 4);
        Engine.Run(0.5f);
        SoldatoMedievale nemico = Soldati(bombarda.giocatoreBlu).Single();
        SoldatoMedievale amico = Soldati(rosso).Single();

        // A press on red's half, on the line from red's cannon to blue's soldier, and its release.
        Vector3 cannone = rosso.transform.position, mira = cannone + (nemico.transform.position - cannone) * (2 / (cannone.y - nemico.transform.position.y));
        Dito(1, mira.x, mira.y);
        Assert.True(rosso.premuto);
        Alza(1);
        Attendi(() => nemico.stato == SoldatoMedievale.StatoSoldato.isEsplodendo, 2);
        // The shot emptied the cannon's charge; red's own soldier keeps walking.
        Assert.Equal(0, rosso.riempimentoCannone);
        Assert.Equal(SoldatoMedievale.StatoSoldato.isCamminando, amico.stato);
        Engine.Run(0.5f);
        Assert.False(nemico.gameObject.activeSelf);
        // Blowing up a soldier scores nothing.
        Assert.Equal((0, 0), (bombarda.punteggioRosso, bombarda.punteggioBlu));
        Assert.False(bombarda.vinto);

        // A click on blue's half of the screen leaves red's cannon with no shot waiting: red's next
        // press, held, fires nothing until its release.
        Input.SetMousePosition(new Vector2(Screen.width * 0.75f, Screen.height * 0.75f));
        Input.SetMouseButton(0, true);
        Engine.Run(0.1f);
        Input.SetMouseButton(0, false);
        Engine.Run(0.1f);
        Dito(1, mira.x, mira.y);
        Engine.Run(1);
        // While the press is held no ball is in play; the release alone fires one.
        Assert.Empty(rosso.poolPalle.pezziInGioco);
        Alza(1);
        Assert.Single(rosso.poolPalle.pezziInGioco);
    }

    [Fact]
    public void SoldiersThatReachTheOtherCastleDamageItAndItsFallWinsTheGame()
    {
        ControllerBombarda bombarda = Gioca<ControllerBombarda>();
        // Equal minimum and maximum speeds give every soldier speed 4, so they reach the castle
        // within the waits.
        bombarda.velocitaSoldatiMinima = bombarda.velocitaSoldatiMassima = 4;
        GiocatoreBombarda blu = bombarda.giocatoreBlu.giocatore;
        blu.vita = 2;
        // Winner events already sent before this game are counted, so the check below counts only
        // this game's win.
        int vittorieRegistrate = EventManager.Instance.inviati.Count(e => e.nome == "game_winner");

        Attendi(() => bombarda.punteggioRosso == 1, 8);
        // Each soldier that reaches the castle takes one life and gives red a point, and the
        // castle shows its first broken battlement.
        Assert.Equal(1, blu.vita);
        Assert.Contains(bombarda.giocatoreBlu.listaMerletti, merletto => merletto.sprite == bombarda.giocatoreBlu.spriteMerlettiRotti[0]);
        Assert.False(bombarda.vinto);

        Attendi(() => bombarda.vinto, 8);
        Assert.Equal(0, blu.vita);
        Assert.Equal(2, bombarda.punteggioRosso);
        Assert.True(bombarda.giocatoreRosso.giocatore.vita > 0);
        // After the win the phase is back at 0.
        Assert.Equal(0, bombarda.fase);
        Engine.Run(1.5f);
        Assert.True(controller.vinto);
        Assert.Equal(vittorieRegistrate + 1, EventManager.Instance.inviati.Count(e => e.nome == "game_winner"));
        Assert.Equal("ROSSO", EventManager.Instance.inviati.Last(e => e.nome == "game_winner").parametri["winner"]);
        Assert.Equal((bombarda.punteggioRosso, bombarda.punteggioBlu), (controller.vittorieRosse, controller.vittorieBlu));
    }

    [Fact]
    public void AgainstTheCpuBluesCannonIgnoresFingersAndFiresByItselfOnRedsSoldiers()
    {
        ControllerBombarda bombarda = Gioca<ControllerBombarda>(Difficolta.Hard);
        Bombarda blu = bombarda.giocatoreBlu;
        Assert.True(blu.cpu);

        // Finger 2 presses blue's cannon under the CPU, and the cannon is expected to stay
        // unpressed.
        Dito(2, 0, -4);
        Assert.False(blu.premuto);
        Alza(2);

        // Waits up to 15 seconds for the CPU's shot to blow up one of red's soldiers.
        Attendi(() => Soldati(bombarda.giocatoreRosso).Any(soldato => soldato.stato == SoldatoMedievale.StatoSoldato.isEsplodendo), 15);
    }
}
