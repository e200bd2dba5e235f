using Com.CalveNor.TwoPlayers.Services;
using UnityEngine;
using Xunit;

public class PiratiTests : GiocoTest
{
    /// <summary>The game after its count, with the cannons quiet: the balls are fired by the test.</summary>
    static ControllerPirati Pronto(ControllerPirati pirati)
    {
        pirati.ogniQuantiSecondiSpara = 100;
        Engine.Run(2.5f);
        Assert.True(Partita.Instance.giocare);
        return pirati;
    }

    /// <summary>A ball fired, then set flying from that point that way.</summary>
    static PallaCannone Palla(ControllerPirati pirati, Vector2 posizione, Vector2 direzione)
    {
        pirati.SputaPalla();
        PallaCannone palla = pirati.poolPalleCannone.pezziInGioco[0].GetComponent<PallaCannone>();
        palla.transform.position = posizione;
        palla.direzione = direzione;
        return palla;
    }

    [Fact]
    public void RedsFingerRaisesItsShieldWhichTurnsTheBallBackFasterWithoutALifeLost()
    {
        ControllerPirati pirati = Pronto(Gioca<ControllerPirati>());

        // A finger high on red's side: the shield rises by a fifth of its height (the screen is 5 high).
        Dito(1, -0.7f, 1.5f);
        Assert.Equal(0.3f, pirati.naveRossa.scudoMesh.position.y, 2);
        Assert.Equal(0, pirati.naveBlu.scudoMesh.position.y, 2);
        // A second finger on red's side does not take the shield from the first.
        Dito(3, -0.7f, -2);
        Assert.Equal(0.3f, pirati.naveRossa.scudoMesh.position.y, 2);

        PallaCannone palla = Palla(pirati, new Vector2(0, 0.3f), Vector2.left);
        float velocita = palla.velocita;
        Engine.Run(1);
        Assert.True(palla.gameObject.activeSelf);
        Assert.True(palla.direzione.x > 0.9f, "the ball goes back toward blue");
        Assert.Equal(velocita + 20, palla.velocita);
        Assert.True(Partita.Instance.particelleScudo[0].isPlaying);
        Assert.Equal((3, 3), (Partita.Instance.vite.viteRosso, Partita.Instance.vite.viteBlu));
        Assert.Equal((0, 0), (pirati.punteggioRosso, pirati.punteggioBlu));
    }

    [Fact]
    public void EachBallPastBluesLoweredShieldCostsBlueALifeAndTheThirdGivesRedTheWin()
    {
        ControllerPirati pirati = Pronto(Gioca<ControllerPirati>());

        // Blue's finger low on its side takes the shield down to its lowest; the balls come in high.
        Dito(2, 0.7f, -2.2f);
        Assert.Equal(-0.4f, pirati.naveBlu.scudoMesh.position.y, 2);
        for (int vite = 2; vite >= 0; vite--)
        {
            PallaCannone palla = Palla(pirati, new Vector2(0, 0.3f), Vector2.right);
            Engine.Run(1);
            Assert.False(palla.gameObject.activeSelf);
            Assert.Equal((3, vite), (Partita.Instance.vite.viteRosso, Partita.Instance.vite.viteBlu));
            Assert.Equal((3 - vite, 0), (pirati.punteggioRosso, pirati.punteggioBlu));
        }

        Assert.True(pirati.vinto);
        Assert.False(Partita.Instance.giocare);
        Engine.Run(1);
        Assert.True(controller.vinto);
        Assert.Equal((3, 0), (controller.vittorieRosse, controller.vittorieBlu));
        Assert.Equal("ROSSO", EventManager.Instance.inviati.FindLast(e => e.nome == "game_winner").parametri["winner"]);
    }

    [Fact]
    public void AgainstTheCpuBluesShieldRisesAndFallsToMeetTheBallByItself()
    {
        ControllerPirati pirati = Pronto(Gioca<ControllerPirati>(Difficolta.Hard));
        Assert.True(pirati.naveBlu.CPU);
        Assert.False(pirati.naveRossa.CPU);

        PallaCannone palla = Palla(pirati, new Vector2(0, 1.5f), Vector2.right);
        Engine.Run(1);
        Assert.True(pirati.naveBlu.scudoMesh.position.y > 0.3f, "the CPU's shield went up toward the ball");
        Assert.Equal(0, pirati.naveRossa.scudoMesh.position.y, 2);

        palla.transform.position = new Vector2(0, -1.5f);
        Engine.Run(1.5f);
        Assert.True(pirati.naveBlu.scudoMesh.position.y < -0.3f, "and down after it");
    }

    [Fact]
    public void ABallThatMeetsNoShipBurstsAtItsFifteenthWallWithNoLifeLost()
    {
        ControllerPirati pirati = Pronto(Gioca<ControllerPirati>());

        // Up and down between the walls above and below, clear of the ships.
        // At its fastest it crosses in 1.6 s: the 14th wall at 21.1 s, the 15th at 22.7 s.
        PallaCannone palla = Palla(pirati, new Vector2(0, 1.5f), Vector2.up);
        palla.velocita = palla.velocitaMassima;
        Engine.Run(21.5f);
        Assert.True(palla.gameObject.activeSelf);
        Engine.Run(3);
        Assert.False(palla.gameObject.activeSelf);
        Assert.Equal(LayerMask.NameToLayer("Ignore Raycast"), palla.gameObject.layer);
        // It burst at a wall, where the explosion was set off.
        Assert.True(Mathf.Abs(pirati.particella.transform.position.y) > 2.3f);
        Assert.Equal((3, 3), (Partita.Instance.vite.viteRosso, Partita.Instance.vite.viteBlu));
    }
}
