/*
 * Tests a volley mini-game: each test loads its scene, drags red's finger on the lower half to
 * knock the ball, runs the engine clock and checks scores, crab places and where the ball waits.
 * The score counts only after the ball has settled, so each test runs extra time before reading
 * it. The last test calls Rimbalza directly to set up a sequence of touches.
 */
using UnityEngine;
using Xunit;

public class CrabbyVolleyTests : GiocoTest
{
    /// <summary>Red's finger, on the lower half, drags its crab (at the top of the beach) down into the ball waiting in front of it.</summary>
    static void BagherRosso(params float[] y)
    {
        // The finger goes down at y -2 first, then moves through each value given; each Dito and
        // the Alza run 0.1 s, so BagherRosso(-3, -3.5f) takes 0.4 s.
        Dito(1, 0, -2);
        foreach (float passo in y) Dito(1, 0, passo);
        Alza(1);
    }

    /// <summary>
    /// The serve spot is the crab's place moved by the crab height towards the net, e.g. a place at
    /// (0, 4) with a height of 1 and Vector3.down gives (0, 3).
    /// </summary>
    static Vector3 Servizio(ControllerCrabbyVolley volley, Transform posizione, Vector3 versoRete) => posizione.position + versoRete * volley.altezzaGranchio;

    [Fact]
    public void RedsCrabKnocksTheBallOverTheNetItLandsOnBluesSideRedScoresAndWinsAtTheWinningScore()
    {
        ControllerCrabbyVolley volley = Gioca<ControllerCrabbyVolley>();
        volley.punteggioPerVincere = 2;
        // Before any touch the ball waits in front of red's northern crab.
        Assert.Equal(Servizio(volley, volley.posizionePallaNord, Vector3.down), volley.palla.transform.position);

        BagherRosso(-3, -3.5f);
        Assert.True(volley.granchioRosso.transform.position.y < volley.posizionePallaNord.position.y, "red's crab ran down towards the net");
        Engine.Run(1);
        Assert.True(volley.palla.transform.position.y < 0, "the ball flew over the net");
        Assert.Equal((0, 0), (volley.punteggioRosso, volley.punteggioBlu));
        // The point counts only after the landing, here 2.5 s after the knock.
        Engine.Run(1.5f);
        Assert.Equal((1, 0), (volley.punteggioRosso, volley.punteggioBlu));
        Assert.Equal(1, controller.vittorieRosse);
        // After the point both crabs are back in their places and red, who scored, serves again.
        Assert.Equal(volley.posizionePallaNord.position, volley.granchioRosso.transform.position);
        Assert.Equal(volley.posizionePallaSud.position, volley.granchioBlu.transform.position);
        Assert.Equal(Servizio(volley, volley.posizionePallaNord, Vector3.down), volley.palla.transform.position);

        // The second point reaches punteggioPerVincere, so the match is won.
        BagherRosso(-3, -3.5f);
        Engine.Run(3);
        Assert.Equal((2, 0), (volley.punteggioRosso, volley.punteggioBlu));
        Assert.True(volley.vinto);
        Assert.True(controller.vinto);
    }

    [Fact]
    public void AgainstTheCpuBluesCrabReturnsTheBallAndServesByItselfWhileAFingerOnItsHalfMovesNeitherCrab()
    {
        ControllerCrabbyVolley volley = Gioca<ControllerCrabbyVolley>(Difficolta.Hard);
        Assert.True(volley.CPU);
        Assert.Equal(volley.difficoltaCalcolata, volley.difficolta);

        BagherRosso(-3, -3.5f);
        // piuInBasso keeps the ball's lowest y, and ritorno its highest y once it has gone below
        // 0, so ritorno > 0 shows that the ball crossed the net and came back.
        float piuInBasso = float.MaxValue, ritorno = float.MinValue;
        for (int i = 0; i < 600 && volley.punteggioBlu == 0; i++)
        {
            piuInBasso = Mathf.Min(piuInBasso, volley.palla.transform.position.y);
            if (piuInBasso < 0) ritorno = Mathf.Max(ritorno, volley.palla.transform.position.y);
            Engine.Step();
        }
        Assert.True(piuInBasso < 0 && ritorno > 0, "the ball went over to blue's side and came back");
        Assert.Equal((0, 1), (volley.punteggioRosso, volley.punteggioBlu));
        Assert.Equal(1, controller.vittorieBlu);

        // Blue serves: the CPU's crab knocks the ball from in front of it, with a finger on blue's half meanwhile.
        Assert.Equal(Servizio(volley, volley.posizionePallaSud, Vector3.up), volley.palla.transform.position);
        // A sideways drag on blue's upper half must move neither crab, because blue's crab belongs
        // to the CPU.
        Dito(2, 1.5f, 3);
        Dito(2, -1.5f, 3);
        Assert.Equal(volley.posizionePallaNord.position, volley.granchioRosso.transform.position);
        Alza(2);
        Engine.Run(4);
        Assert.Equal((0, 2), (volley.punteggioRosso, volley.punteggioBlu));
    }

    [Fact]
    public void AKnockThatStopsShortOfTheNetGivesTheOtherSideThePointAndItsServe()
    {
        ControllerCrabbyVolley volley = Gioca<ControllerCrabbyVolley>();

        // A drag only to -2.3 gives a weak knock: the ball moves down but stays on red's side, so
        // blue takes the point and the serve.
        BagherRosso(-2.3f);
        Engine.Run(0.5f);
        Assert.True(volley.palla.GetComponent<Rigidbody2D>().velocity.y < 0, "red's crab knocked the ball");
        Engine.Run(0.5f);
        Assert.True(volley.palla.transform.position.y > 0, "the ball stayed on red's side");
        Engine.Run(1.5f);
        Assert.Equal((0, 1), (volley.punteggioRosso, volley.punteggioBlu));
        Assert.Equal(Servizio(volley, volley.posizionePallaSud, Vector3.up), volley.palla.transform.position);
    }

    [Fact]
    public void AThirdTouchByTheOtherSideIsAFaultThatGivesOnePointARepeatTouchIsIgnored()
    {
        ControllerCrabbyVolley volley = Gioca<ControllerCrabbyVolley>();
        // A bare wave with a SpriteRenderer and a 0.5 s opacity entrance is set as volley.onda
        // before Rimbalza is called directly.
        GameObject onda = new GameObject("Onda");
        onda.AddComponent<SpriteRenderer>();
        volley.onda = onda.AddComponent<Transizione>();
        volley.onda.animazioneEntrata = new Transizione.AnimazioneCompleta { OPACITA = true, opacita = new Transizione.AnimazioneOpacita { parametri = new ParametriAnimazione { durata = 0.5f } } };

        // Blue, red, red again (ignored), then blue: the fault is blue's, the point red's, once.
        volley.Rimbalza(Vector3.zero, Giocatore.BLU);
        volley.Rimbalza(Vector3.zero, Giocatore.ROSSO);
        volley.Rimbalza(Vector3.zero, Giocatore.ROSSO);
        volley.Rimbalza(Vector3.zero, Giocatore.BLU);
        // One second covers that half-second entrance, and (1, 0) shows that the fault scored only
        // once.
        Engine.Run(1);
        Assert.Equal((1, 0), (volley.punteggioRosso, volley.punteggioBlu));
    }
}
