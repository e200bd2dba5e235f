/*
 * Plays the sword game by swiping red's sword. The tests check throws that hit targets, swords
 * breaking and the CPU's throws. Fermi stops every moving sprite at x 3.4 and puts one chosen
 * target at the x given, so a straight swipe up from x 0 hits only that target. After each throw a
 * new red sword takes the place of the old one.
 */
using UnityEngine;
using Xunit;

public class SpadeTests : GiocoTest
{
    /// <summary>Red's finger on its sword at rest, swiped through the points given and lifted.</summary>
    static void Lancio(params (float x, float y)[] punti)
    {
        // The finger goes down at (0, -5), on red's sword at rest.
        Dito(1, 0, -5);
        foreach (var (x, y) in punti) Dito(1, x, y);
        Alza(1);
    }

    /// <summary>The moving objects held still at the right edge, and that one at that point.</summary>
    static void Fermi(ControllerSpade spade, Transform bersaglio, float x)
    {
        foreach (SpostaSprite oggetto in Object.FindObjectsOfType<SpostaSprite>())
        {
            oggetto.velocita = 0;
            // Keeps each object's y and changes only its x.
            oggetto.transform.position = new Vector3(3.4f, oggetto.transform.position.y);
        }
        bersaglio.position = new Vector3(x, bersaglio.position.y);
    }

    [Fact]
    public void RedsSwordThrownAtATargetScoresBreaksOnBluesSwordAndRedWinsAtTheWinningScore()
    {
        ControllerSpade spade = Gioca<ControllerSpade>();
        spade.punteggioPerVincere = 2;
        Fermi(spade, spade.scriptCPU.bersaglioB, 0);
        Spada primo = spade.spadaRossa;

        // A straight swipe up from x 0 at the target placed at x 0.
        Lancio((0, -4), (0, -3));
        Engine.Run(1);
        Assert.Equal((1, 0), (spade.punteggioRosso, spade.punteggioBlu));
        Assert.True(spade.scriptCPU.bersaglioB.GetComponent<SpostaSprite>().attraversato);
        Assert.True(primo.isRotta, "straight on, it went into blue's sword at rest and broke");
        // The broken sword has been replaced by a new red one.
        Assert.NotSame(primo, spade.spadaRossa);

        Engine.Run(1);
        // Fermi runs again after the first throw, this time putting bersaglioA at x 0.
        Fermi(spade, spade.scriptCPU.bersaglioA, 0);
        Lancio((0, -4), (0, -3));
        Engine.Run(1.5f);
        Assert.Equal((2, 0), (spade.punteggioRosso, spade.punteggioBlu));
        Assert.True(spade.vinto);
        Assert.True(controller.vinto);
        Assert.Equal(2, controller.vittorieRosse);
    }

    [Fact]
    public void ATapOnlyPokesTheTipAndAThrowThatMissesScoresNothing()
    {
        ControllerSpade spade = Gioca<ControllerSpade>();
        Spada spada = spade.spadaRossa;
        // A press and lift with no movement: the sword is neither thrown nor held, and
        // toccoRossoAttivo stays 0.
        Dito(1, 0, -5);
        Alza(1);
        Engine.Run(0.5f);
        Assert.Same(spada, spade.spadaRossa);
        Assert.False(spada.lanciata || spada.presa);
        Assert.Equal(0, spade.toccoRossoAttivo);

        // A swipe up and to the right throws the sword off target. toccoRossoAttivo becomes 1 and
        // a new sword replaces the thrown one.
        Lancio((1, -4.7f), (2, -4.4f));
        Engine.Run(2);
        Assert.True(spada.lanciata);
        Assert.Equal(1, spade.toccoRossoAttivo);
        Assert.NotSame(spada, spade.spadaRossa);
        Assert.Equal((0, 0), (spade.punteggioRosso, spade.punteggioBlu));
    }

    [Fact]
    public void AgainstTheCpuBluesSwordIsTakenAndThrownByItself()
    {
        ControllerSpade spade = Gioca<ControllerSpade>(Difficolta.Hard);
        Assert.True(spade.giocatore2Script.isCpu);
        Assert.Null(spade.spadaLanciataBlu);

        // Within three seconds the CPU has thrown blue's sword, and red has not scored.
        Engine.Run(3);
        Assert.NotNull(spade.spadaLanciataBlu);
        Assert.True(spade.spadaLanciataBlu.lanciata);
        Assert.Equal(0, spade.punteggioRosso);
    }
}
