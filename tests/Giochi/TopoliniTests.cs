/*
 * Plays the mice game. Wound-up mice wait at the start until their button is touched, then run
 * round and score by reaching the cheese while it is out. Two tests remove the cat's paws so only
 * the cheese's timing decides the point. The paw test waits for a paw to be taken, puts red's
 * mouse where it strikes, and checks that the mouse is destroyed and a new one appears at the
 * start. The CPU test lets blue's mouse run and score alone.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TopoliniTests : GiocoTest
{
    [Fact]
    public void RedsMouseReachesTheCheeseWhileItIsOutAndRedScoresAndWins()
    {
        ControllerTopolini topolini = Gioca<ControllerTopolini>();
        topolini.punteggioPerVincere = 1;
        // An empty paw array means no paw can strike, so the run to the cheese is predictable.
        topolini.zampe = new ZampaGatto[0];
        Vector3 partenzaBlu = topolini.topoBlu.transform.position;
        Assert.True(topolini.topoRosso.isFermo, "the mice wait wound up at the start");

        // Let go at once, red's mouse crosses the cheese's area before the cheese is out: no point.
        Tocca(1, 0, -3);
        Assert.False(topolini.topoRosso.isFermo);
        Engine.Run(2.8f);
        Assert.False(topolini.IsFormaggioAttivo());
        Assert.Equal(0, topolini.punteggioRosso);

        // It comes round from the start and reaches the cheese, which is out by then.
        Engine.Run(4);
        Assert.Equal(1, topolini.punteggioRosso);
        Assert.Equal(0, topolini.punteggioBlu);
        Assert.True(topolini.vinto);
        // Blue's mouse was never released, so it is still at its start.
        Assert.Equal(partenzaBlu, topolini.topoBlu.transform.position);
        Engine.Run(1);
        Assert.True(controller.vinto);
        Assert.Equal(1, controller.vittorieRosse);
    }

    [Fact]
    public void AMouseUnderAPawDiesAndComesBackAtTheStart()
    {
        ControllerTopolini topolini = Gioca<ControllerTopolini>();
        ZampaGatto zampa = null;
        // Steps one frame at a time, at most 600, until some paw is taken. Its intended strike
        // position is then set.
        for (int i = 0; i < 600 && zampa == null; i++)
        {
            Engine.Step();
            zampa = topolini.zampe.FirstOrDefault(z => z.isOccupata);
        }
        Assert.NotNull(zampa);

        // Red's mouse waits where the paw strikes.
        Topolino rosso = topolini.topoRosso;
        GiocatoreTopolini giocatore = rosso.giocatore;
        Vector3 partenza = rosso.transform.position;
        rosso.transform.position = zampa.posizioneZampaIntenzione.position;
        // A destroyed Unity object converts to false, so the loop ends as soon as the paw destroys
        // red's mouse, or after 300 frames.
        for (int i = 0; i < 300 && rosso; i++)
            Engine.Step();
        Assert.False(rosso, "the paw caught red's mouse");
        Assert.False(giocatore.palloneAttivo);
        Assert.True(topolini.topoBlu, "blue's mouse, away from the paw, lives");

        Engine.Run(1.1f);
        // topoRosso now refers to a newly created mouse, a different object from the destroyed
        // one, waiting wound up at the recorded start.
        Topolino nuovo = topolini.topoRosso;
        Assert.True(nuovo);
        Assert.NotSame(rosso, nuovo);
        Assert.True(giocatore.palloneAttivo);
        Assert.Equal(partenza, nuovo.transform.position);
        Assert.True(nuovo.isFermo);

        // Red's button lets the new mouse go.
        Tocca(1, 0, -3);
        Engine.Run(0.5f);
        // Half a second after the touch the new mouse must be more than one unit above its start.
        Assert.True(nuovo.transform.position.y > partenza.y + 1);
    }

    [Fact]
    public void AgainstTheCpuBluesMouseRunsByItselfAndTakesTheCheese()
    {
        ControllerTopolini topolini = Gioca<ControllerTopolini>(Difficolta.Hard);
        topolini.punteggioPerVincere = 1;
        topolini.zampe = new ZampaGatto[0];
        Vector3 partenzaRossa = topolini.topoRosso.transform.position;
        float partenzaBlu = topolini.topoBlu.transform.position.y;
        Engine.Run(1);
        Assert.True(topolini.topoBlu.transform.position.y > partenzaBlu + 1, "the CPU's mouse runs by itself");

        // A finger on blue's half does not hold the CPU's mouse.
        Dito(2, 0, 2.5f);
        Assert.False(topolini.topoBlu.isFermo);
        Alza(2);

        Engine.Run(8);
        Assert.Equal(1, topolini.punteggioBlu);
        // Red's mouse was never released, so it must still be at its start when blue scores.
        Assert.Equal(partenzaRossa, topolini.topoRosso.transform.position);
        Engine.Run(1);
        Assert.Equal(1, controller.vittorieBlu);
    }
}
