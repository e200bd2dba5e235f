using System;
using UnityEngine;
using Xunit;

public class WhackAMoleTests : GiocoTest
{
    /// <summary>
    /// Frames until a hole of red's half (the lower one) is as asked, within 60 seconds: a mole
    /// rises every 1 to 3 seconds at a random hole of the six, so in 15 a red one now and then
    /// came up only on blue's half.
    /// </summary>
    static BucaTalpa Aspetta(ControllerWhackAMole whack, Predicate<BucaTalpa> condizione)
    {
        for (int i = 0; i < 600; i++)
        {
            BucaTalpa buca = Array.Find(whack.buche, b => b.transform.position.y < 0 && condizione(b));
            if (buca != null)
                return buca;
            Engine.Run(0.1f);
        }
        throw new Exception("no hole of red's half became so");
    }

    static void Tap(BucaTalpa buca)
    {
        Dito(1, buca.transform.position.x, buca.transform.position.y);
        Alza(1);
    }

    [Fact]
    public void RedTapsARedMoleWhileItIsOutHitsItScoresAndWins()
    {
        ControllerWhackAMole whack = Gioca<ControllerWhackAMole>();
        whack.punteggioPerVincere = 1;
        BucaTalpa buca = Aspetta(whack, b => b.coloreTalpa == Giocatore.ROSSO && b.posizioneTalpa == BucaTalpa.PosizioneTalpa.Uscita);
        // Off the free list, so that the controller does not give it the other colour meanwhile.
        whack.listaTalpeNascoste.RemoveAll(b => b == buca);

        Tap(buca);
        Assert.Equal(BucaTalpa.PosizioneTalpa.Stordita, buca.posizioneTalpa);
        Assert.Equal((1, 0), (whack.punteggioRosso, whack.punteggioBlu));
        Assert.Equal(1, whack.round);
        Engine.Run(1.5f);
        Assert.True(whack.vinto);
        Assert.True(controller.vinto);
        Assert.Equal(1, controller.vittorieRosse);
    }

    [Fact]
    public void ATapOnAnEmptyHoleScoresNothingAndAHitMoleComesBackLater()
    {
        ControllerWhackAMole whack = Gioca<ControllerWhackAMole>();
        BucaTalpa vuota = Aspetta(whack, b => b.IsNascosta());
        Tap(vuota);
        Assert.Equal((0, 0), (whack.punteggioRosso, whack.punteggioBlu));

        BucaTalpa buca = Aspetta(whack, b => b.coloreTalpa == Giocatore.ROSSO && b.posizioneTalpa == BucaTalpa.PosizioneTalpa.Uscita);
        whack.listaTalpeNascoste.RemoveAll(b => b == buca);
        Tap(buca);
        Assert.Equal(1, whack.punteggioRosso);
        Tap(buca);
        Assert.Equal(1, whack.punteggioRosso);
        // Stunned, it sinks and hides, then rises again.
        Engine.Run(15);
        Assert.NotEqual(BucaTalpa.PosizioneTalpa.Stordita, buca.posizioneTalpa);
        Aspetta(whack, b => b == buca && b.posizioneTalpa == BucaTalpa.PosizioneTalpa.Uscita);
    }

    [Fact]
    public void AgainstTheCpuTheCpuHitsBlueMolesByItself()
    {
        ControllerWhackAMole whack = Gioca<ControllerWhackAMole>(Difficolta.Hard);
        Assert.True(whack.CPU);
        Engine.Run(15);
        Assert.True(whack.punteggioBlu > 0, "the CPU hit blue moles");
        Assert.Equal(0, whack.punteggioRosso);
        Assert.Equal(whack.punteggioBlu, controller.vittorieBlu);
    }
}
