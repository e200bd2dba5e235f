using System.Linq;
using Com.CalveNor.TwoPlayers.Services;
using UnityEngine;
using Xunit;

public class PoolTests : GiocoTest
{
    /// <summary>A finger on the white ball, pulled back from it against the shot's direction, held, then lifted.</summary>
    static void Tiro(ControllerPool pool, Vector2 verso, float tirata)
    {
        Vector2 bianca = pool.pallaBiancaRigidbody.position, indietro = bianca - verso.normalized * tirata;
        Dito(1, bianca.x, bianca.y);
        Dito(1, indietro.x, indietro.y);
        Dito(1, indietro.x, indietro.y);
        Alza(1);
    }

    /// <summary>The white ball and a ball two diagonals from the bottom left pocket, in line with it.</summary>
    static void InLinea(ControllerPool pool, Rigidbody2D palla)
    {
        palla.position = new Vector2(-3, -7.5f);
        pool.pallaBiancaRigidbody.position = new Vector2(-0.9f, -5.4f);
        Engine.Step();
    }

    [Fact]
    public void RedPotsARedBallAndKeepsTheTurnPottingTheWhiteIsAFoulAndAMissPassesTheTurn()
    {
        // LeanTween's calls run before DOTween's tweens in a frame, an order that the engine leaves open.
        LeanTween.delayedCall(0, delegate { });
        ControllerPool pool = Gioca<ControllerPool>();
        Rigidbody2D rossa = pool.listaPalle.First(p => p.GetComponent<PallaBilliardo>().tipo == TipoPallaBiliardo.Rossa);
        InLinea(pool, rossa);
        Tiro(pool, new Vector2(-1, -1), 2.5f);
        Engine.Run(5);
        Assert.False(rossa.gameObject.activeSelf);
        Assert.Equal((1, 0), (pool.punteggioRosso, pool.punteggioBlu));
        Assert.Equal(1, controller.vittorieRosse);
        Assert.Equal(Giocatore.Rosso, pool.turno);

        // The white down the same pocket: red's foul brings his ball back and gives blue the turn.
        pool.pallaBiancaRigidbody.position = new Vector2(-3, -7.5f);
        Engine.Step();
        Tiro(pool, new Vector2(-1, -1), 2.5f);
        Engine.Run(4);
        Assert.True(pool.isFallo);
        Assert.Equal(Giocatore.Blu, pool.turno);
        Assert.True(rossa.gameObject.activeSelf);
        Assert.Equal((0, 0), (pool.punteggioRosso, pool.punteggioBlu));
        Assert.Equal(pool.posizioneBiancaIniziale.position, pool.pallaBianca.position);
        Assert.True(pool.pallaBianca.gameObject.activeSelf, "the white is back on the table");

        // Aimed off the middle of the left cushion, blue's shot has next to no power and pots nothing.
        Tiro(pool, new Vector2(-1, 0), 2);
        Engine.Run(3);
        Assert.Equal(3, pool.numeroTiri);
        Assert.Equal(Giocatore.Rosso, pool.turno);
    }

    [Fact]
    public void EachPointDuringAShotTakesAnotherBallOfItsColourOffTheTable()
    {
        ControllerPool pool = Gioca<ControllerPool>();
        pool.isAzioneFinita = false;
        pool.Punto(Giocatore.Blu);
        pool.Punto(Giocatore.Blu);
        Assert.Equal(2, pool.listaPalle.Count(p => p.GetComponent<PallaBilliardo>().tipo == TipoPallaBiliardo.Blu && !p.gameObject.activeSelf));
    }

    [Fact]
    public void RedPottingTheBlackWithAllHisBallsDownWinsTheGame()
    {
        ControllerPool pool = Gioca<ControllerPool>();
        foreach (Rigidbody2D palla in pool.listaPalle.Where(p => p.GetComponent<PallaBilliardo>().tipo == TipoPallaBiliardo.Rossa))
            pool.PallaInBuca(TipoPallaBiliardo.Rossa, palla.gameObject, null);
        Assert.Equal(7, pool.punteggioRosso);
        InLinea(pool, pool.pallaNera.GetComponent<Rigidbody2D>());
        Tiro(pool, new Vector2(-1, -1), 2.5f);
        Engine.Run(4);
        Assert.True(pool.vinto);
        Assert.True(controller.vinto);
        Assert.Equal("ROSSO", EventManager.Instance.inviati.Last(e => e.nome == "game_winner").parametri["winner"]);
    }

    [Fact]
    public void AgainstTheCpuTheCpuShootsByItselfOnItsTurnAndRedCannotShootForIt()
    {
        ControllerPool pool = Gioca<ControllerPool>(Difficolta.Hard);
        Tiro(pool, new Vector2(0, 1), 1.3f);
        for (int i = 0; i < 900 && pool.turno != Giocatore.CPU; i++)
            Engine.Step();
        Assert.Equal(Giocatore.CPU, pool.turno);
        Assert.Equal(1, pool.numeroTiri);

        Tiro(pool, new Vector2(0, 1), 1.3f);
        Assert.True(pool.pallaBiancaRigidbody.velocity.magnitude < pool.sogliaFermo, "red's drag shot nothing");
        Engine.Run(pool.delay);
        Assert.True(pool.pallaBiancaRigidbody.velocity.magnitude > 1, "the CPU shot");
        Engine.Run(9);
        Assert.Equal(2, pool.numeroTiri);
    }

    [Fact]
    public void TheCpuPlaysTheBlueBallInLineWithItsPocketOverANearerOneOffIt()
    {
        ControllerPool pool = Gioca<ControllerPool>(Difficolta.Hard);
        Rigidbody2D inLinea = pool.listaPalleBlu[0], fuori = pool.listaPalleBlu[1];
        foreach (Rigidbody2D palla in pool.listaPalle.Where(p => p != inLinea && p != fuori))
            palla.gameObject.SetActive(false);
        // The white in the middle, a blue ball 3 from it on its line to the top right pocket, and a nearer
        // one to its left, which a shot would send away from that pocket.
        Vector2 bianca = Vector2.zero, versoBuca = ((Vector2)pool.sceltaBuca.position - bianca).normalized;
        pool.pallaBiancaRigidbody.position = bianca;
        inLinea.position = bianca + versoBuca * 3;
        fuori.position = new Vector2(-2.5f, 0);
        Engine.Step();

        pool.TiroCPU();
        Engine.Step();
        Assert.True(Vector2.Angle(pool.pallaBiancaRigidbody.velocity, versoBuca) < 1, "the white goes for the ball in line");
    }
}
