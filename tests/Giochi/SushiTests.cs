/*
 * Exercises the sushi game's chopsticks. The helpers find a player's chopsticks, wait until a
 * single piece of a given side sits near the centre of their circle, and tap red's half to pinch.
 * The tests check that red pinching its own piece eats it and scores, that taking a blue piece
 * costs a point and counts an error, that an empty pinch scores nothing and reopens the
 * chopsticks, and that on Hard the CPU's chopsticks score alone.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SushiTests : GiocoTest
{
    /// <summary>The chopsticks of that player.</summary>
    static BacchetteSushi Bacchette(Giocatore giocatore)
        => UnityEngine.Object.FindObjectsOfType<BacchetteSushi>().Single(b => b.giocatore == giocatore);

    /// <summary>Frames until a piece of that side comes to the middle of the chopsticks' circle, alone in it.</summary>
    static SushiFacile AttendiPezzo(BacchetteSushi bacchette, Giocatore proprietario)
    {
        SushiFacile pezzo = null;
        Attendi(() =>
        {
            // Uses the chopsticks' own centre, radius and layer mask, so the piece found is one
            // the chopsticks themselves can reach.
            Collider2D[] nelCerchio = Physics2D.OverlapCircleAll(bacchette.posizioneSushi.position, bacchette.raggioCerchioSushi, bacchette.layerMaskSushi);
            // Two overlapping pieces count as none: the pinch must have exactly one target so the
            // change in score is unambiguous.
            pezzo = nelCerchio.Length == 1 ? nelCerchio[0].GetComponentInParent<SushiFacile>() : null;
            return pezzo != null && pezzo.GetComponent<Giocatore_Componente>().giocatore == proprietario
                && Vector2.Distance(pezzo.transform.position, bacchette.posizioneSushi.position) < 0.3f;
        }, 14);
        return pezzo;
    }

    /// <summary>A tap on red's half of the screen, then the second that the pinch and the bite take.</summary>
    static void PizzicoRosso()
    {
        Dito(1, 1.5f, -1);
        Alza(1);
        Engine.Run(1);
    }

    [Fact]
    public void RedPinchesRedPiecesInItsCircleEatsThemScoresAndWins()
    {
        ControllerSushi sushi = Gioca<ControllerSushi>();
        sushi.punteggioPerVincere = 2;
        BacchetteSushi rosso = Bacchette(Giocatore.ROSSO);

        SushiFacile pezzo = AttendiPezzo(rosso, Giocatore.ROSSO);
        PizzicoRosso();
        Assert.False(pezzo.gameObject.activeSelf);
        Assert.Equal((1, 0), (sushi.punteggioRosso, sushi.punteggioBlu));
        Assert.Equal(1, controller.vittorieRosse);

        AttendiPezzo(rosso, Giocatore.ROSSO);
        PizzicoRosso();
        Assert.Equal(2, sushi.punteggioRosso);
        Assert.True(sushi.vinto);
        Engine.Run(1);
        Assert.True(controller.vinto);
    }

    [Fact]
    public void RedPinchingABluePieceLosesAPointAndAnEmptyPinchOpensTheChopsticksAgain()
    {
        ControllerSushi sushi = Gioca<ControllerSushi>();
        BacchetteSushi rosso = Bacchette(Giocatore.ROSSO);

        PizzicoRosso();
        Assert.Equal(0, sushi.punteggioRosso);
        // After the empty pinch the right chopstick is back at local x 0.6, to three decimals.
        Assert.Equal(0.6f, rosso.bacchettaDestra.localPosition.x, 3);

        SushiFacile pezzo = AttendiPezzo(rosso, Giocatore.BLU);
        PizzicoRosso();
        Assert.False(pezzo.gameObject.activeSelf);
        // A blue piece taken by red costs red one point, taking it below zero to -1, while blue
        // gains nothing.
        Assert.Equal((-1, 0), (sushi.punteggioRosso, sushi.punteggioBlu));
        Assert.Equal(1, sushi.numeroErrori);
        Assert.False(sushi.vinto);
    }

    [Fact]
    public void AgainstTheCpuBluesChopsticksTakeItsPiecesByThemselves()
    {
        ControllerSushi sushi = Gioca<ControllerSushi>(Difficolta.Hard);
        Assert.True(sushi.CPU);
        // Hard difficulty gives the CPU the ALTO error threshold.
        Assert.Equal(ControllerSushi.ValoreDifficolta.ALTO, sushi.sogliaErroreCPU);

        Attendi(() => sushi.punteggioBlu == 2, 12);
        Assert.Equal(0, sushi.punteggioRosso);
        // With the error count still at zero, the CPU took only blue pieces on its way to 2
        // points.
        Assert.Equal(0, sushi.numeroErrori);
    }
}
