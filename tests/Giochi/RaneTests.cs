/*
 * Plays the frog game through simulated taps and engine frames, checking turn order, scoring,
 * drowning and the CPU opponent. Each test starts a game with Gioca. The first two tests clear the
 * pond with SvuotaStagno so that only the flies they place can be eaten, and they find red's frog
 * as the one frog that is not ranaBlu. AspettaTurno steps frames until the turn reaches the wanted
 * player or the game is won. The tests then check the scores on the game and the win counts on the
 * shared controller.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaneTests : GiocoTest
{
    /// <summary>The insects in the pond go, and no more come.</summary>
    static void SvuotaStagno(ControllerRane rane)
    {
        // A cap of zero stops new flies coming, so only the flies these tests spawn are on the
        // pond.
        rane.moscheMassimeContemporaneamente = 0;
        foreach (Insetto insetto in GameManager.Instance.Insetti)
            insetto.gameObject.SetActive(false);
    }

    /// <summary>Frames until it is that player's turn (0 red, 1 blue) or the game is won, at most 10 seconds.</summary>
    static void AspettaTurno(ControllerRane rane, int turno)
    {
        // The 600 frames are the summary's 10 seconds at 60 frames a second. The loop also ends on
        // a win, so callers check vinto afterwards.
        for (int i = 0; i < 600 && GameManager.turno != turno && !rane.vinto; i++)
            Engine.Step();
    }

    /// <summary>
    /// Single throws unless exactly one frog other than blue's is found.
    /// </summary>
    static Rana RanaRossa(ControllerRane rane) => Object.FindObjectsOfType<Rana>().Single(rana => rana != rane.ranaBlu);

    [Fact]
    public void OnItsTurnRedsFrogJumpsToTheFlyByItCatchesItAndRedScoresAndWins()
    {
        ControllerRane rane = Gioca<ControllerRane>();
        rane.punteggioPerVincere = 1;
        SvuotaStagno(rane);
        Rana rossa = RanaRossa(rane);

        // Red jumps first: blue's tap waits for its turn.
        Vector3 blu = rane.ranaBlu.transform.position;
        // Finger 2 at (0, 2) is blue's tap, and turn 0 is red's, so blue's frog must still be
        // where it was.
        Tocca(2, 0, 2);
        Engine.Run(1);
        Assert.Equal(blu, rane.ranaBlu.transform.position);
        Assert.Equal(0, GameManager.turno);

        // A fly by red's frog on red's turns (its frog jumps for it, or hops, or goes to a pad, as it
        // takes it), none on blue's.
        Insetto mosca = null;
        for (int giro = 0; giro < 30 && !rane.vinto; giro++)
        {
            // Each round puts a fly half a unit right of red's frog. Up to 30 rounds allow for
            // jumps that do not reach it.
            mosca = rane.poolMosche.Istanzia(rossa.transform.position + Vector3.right * 0.5f, Vector3.zero).GetComponent<Insetto>();
            Tocca(1, 0, -2);
            AspettaTurno(rane, 1);
            if (rane.vinto)
                break;
            // Hiding the fly before blue's turn means only red can score from it.
            mosca.gameObject.SetActive(false);
            Tocca(2, 0, 2);
            AspettaTurno(rane, 0);
        }
        Engine.Step();
        Assert.Equal((1, 0), (rane.punteggioRosso, rane.punteggioBlu));
        Assert.False(mosca.gameObject.activeSelf, "the frog ate the fly");
        // Casting to Vector2 drops z, so only x and y must match.
        Assert.Equal((Vector2)mosca.transform.position, (Vector2)rossa.transform.position);
        Assert.True(rane.vinto);
        Assert.Equal(1, controller.vittorieRosse);
        Engine.Run(1.1f);
        Assert.True(controller.vinto);
    }

    [Fact]
    public void RedsFrogThatJumpsIntoTheWaterDrownsAndComesBackOnItsPadAndTheTurnPasses()
    {
        ControllerRane rane = Gioca<ControllerRane>();
        SvuotaStagno(rane);
        Rana rossa = RanaRossa(rane);

        // A dead fly floats on the pool beside red's pad; a frog may jump onto it.
        Insetto morta = rane.poolMosche.Istanzia(new Vector3(2.1f, -3.2f), Vector3.zero).GetComponent<Insetto>();
        // A zero lifetime kills the fly on the next step, and the long time dead keeps it on the
        // pond.
        morta.durataVita = 0;
        morta.durataDaMorto = 1000;
        Engine.Step();
        Assert.False(morta.inVita);

        bool annegata = false;
        for (int giro = 0; giro < 30 && !annegata; giro++)
        {
            Tocca(1, 0, -2);
            for (int i = 0; i < 600 && GameManager.turno == 0 && !annegata; i++)
            {
                Engine.Step();
                // The frog counts as drowned once subisciCollisione turns true. The inner loop
                // also ends when the turn leaves red.
                annegata = rossa.subisciCollisione;
            }
            if (!annegata)
            {
                Tocca(2, 0, 2);
                AspettaTurno(rane, 0);
            }
        }
        Assert.True(annegata, "red's frog jumped into the water");
        Assert.Contains(Physics2D.OverlapCircleAll(rossa.transform.position, 0.3f), collider => collider.CompareTag("Acqua"));

        // At 1.2 s the collider is off and the turn is blue's; after 1.5 s more the frog is back
        // on its pad.
        Engine.Run(1.2f);
        Assert.False(rossa.myCollider.enabled);
        Assert.Equal(1, GameManager.turno);
        Engine.Run(1.5f);
        Assert.Equal(rossa.posizioneNinfeaSpawn.position, rossa.transform.position);
        Assert.True(rossa.myCollider.enabled);
        Assert.False(rossa.subisciCollisione);
        Assert.Equal((0, 0), (rane.punteggioRosso, rane.punteggioBlu));
    }

    [Fact]
    public void AgainstTheCpuBluesFrogJumpsByItselfCatchesInsectsAndWins()
    {
        ControllerRane rane = Gioca<ControllerRane>(Difficolta.Hard);
        Assert.True(rane.CPU);
        Assert.True(rane.ranaBlu.cpu);
        rane.punteggioPerVincere = 2;

        // 120 * 60 frames give the CPU up to two minutes to reach two points.
        for (int i = 0; i < 120 * 60 && !controller.vinto; i++)
            Engine.Step();
        Assert.Equal((0, 2), (rane.punteggioRosso, rane.punteggioBlu));
        Assert.True(rane.vinto);
        Assert.Equal(2, controller.vittorieBlu);
    }
}
