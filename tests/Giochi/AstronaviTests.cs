using UnityEngine;
using Xunit;

public class AstronaviTests : GiocoTest
{
    /// <summary>The centre of red's joystick, in the middle of the lower half of the screen.</summary>
    static readonly Vector2 centroRosso = new Vector2(0, -2.5f);

    /// <summary>
    /// Red's finger on its joystick, dragged from the centre toward the star as the ship goes,
    /// until red's score changes or the time runs out.
    /// </summary>
    static void VolaAllaStella(ControllerAstronavi astronavi, float secondi)
    {
        int punteggio = astronavi.punteggioRosso;
        Dito(1, centroRosso.x, centroRosso.y);
        for (float t = 0; t < secondi && astronavi.punteggioRosso == punteggio; t += 0.1f)
        {
            Vector2 verso = (astronavi.stella.transform.position - astronavi.astronaveRosso.transform.position).normalized * 0.7f;
            Dito(1, centroRosso.x + verso.x, centroRosso.y + verso.y);
        }
        Alza(1);
    }

    [Fact]
    public void RedFliesToTheStarScoresAndWinsAtTheWinningScore()
    {
        ControllerAstronavi astronavi = Gioca<ControllerAstronavi>();
        astronavi.punteggioPerVincere = 2;
        astronavi.sogliaBucoNero = 100;
        // Blue's ship, parked, would take a star that comes on it or that red pushes it onto.
        astronavi.astronaveBlu.gameObject.SetActive(false);
        Assert.False(astronavi.stella.activeSelf);
        for (float t = 0; t < astronavi.sogliaStella + 0.5f && !astronavi.stella.activeSelf; t += 1f / 60)
            Engine.Step();
        Assert.True(astronavi.stella.activeSelf, "the star came on its timer");
        Vector3 stella = astronavi.stella.transform.position;
        Assert.InRange(stella.x, astronavi.limiteBassoSx.position.x, astronavi.limiteAltoDx.position.x);
        Assert.InRange(stella.y, astronavi.limiteBassoSx.position.y, astronavi.limiteAltoDx.position.y);

        // Each flight takes one star; no next star comes meanwhile, so none comes on red's ship.
        float sogliaStella = astronavi.sogliaStella;
        astronavi.sogliaStella = 1000;
        VolaAllaStella(astronavi, 8);
        Assert.Equal(1, astronavi.punteggioRosso);
        Assert.Equal(1, controller.vittorieRosse);
        Engine.Run(1);
        Assert.False(astronavi.stella.activeSelf, "the star taken went");

        astronavi.sogliaStella = sogliaStella;
        Engine.Run(sogliaStella);
        VolaAllaStella(astronavi, 8);
        Assert.Equal(2, astronavi.punteggioRosso);
        Assert.True(astronavi.vinto);
        Engine.Run(1);
        Assert.True(controller.vinto);
        Assert.Equal(2, controller.vittorieRosse);
    }

    [Fact]
    public void AShipThatLeavesTheRightEdgeComesInAtTheLeftOne()
    {
        ControllerAstronavi astronavi = Gioca<ControllerAstronavi>();
        Transform rosso = astronavi.astronaveRosso.transform;
        float destra = astronavi.limiteAltoDx.position.x, sinistra = astronavi.limiteBassoSx.position.x;

        Dito(1, centroRosso.x, centroRosso.y);
        Dito(1, centroRosso.x + 0.7f, centroRosso.y);
        float massimo = rosso.position.x;
        for (int passo = 0; passo < 300 && rosso.position.x >= massimo; passo++)
        {
            massimo = rosso.position.x;
            Engine.Step();
        }
        Assert.True(massimo > destra - 0.3f, "the ship reached the right edge");
        Assert.True(rosso.position.x < sinistra + 0.3f, "and came in at the left one");
        Assert.InRange(rosso.position.y, -3.5f, -2.5f);
        Alza(1);
    }

    [Fact]
    public void TheCpuShipTakesTheStarByItselfAndAFingerOnBluesHalfDoesNotSteerIt()
    {
        ControllerAstronavi astronavi = Gioca<ControllerAstronavi>(Difficolta.Hard);
        Assert.True(astronavi.astronaveBlu.CPU);
        Assert.False(astronavi.astronaveRosso.CPU);
        Assert.False(astronavi.astronaveBlu.joystick.gameObject.activeInHierarchy);

        // A finger dragged on blue's half reaches no joystick (red's covers only the lower half):
        // nothing but the CPU flies blue.
        Dito(2, 0, 2.5f);
        Dito(2, 0.7f, 2.5f);
        Assert.False(astronavi.astronaveRosso.joystick.isPremuto);
        for (float t = 0; t < 20 && astronavi.punteggioBlu == 0; t += 0.5f)
            Engine.Run(0.5f);
        Alza(2);
        Assert.True(astronavi.punteggioBlu >= 1, "the CPU's ship took a star");
        Assert.Equal(astronavi.punteggioBlu, controller.vittorieBlu);
    }
}
