using UnityEngine;
using Xunit;

public class CamaleontiTests : GiocoTest
{
    /// <summary>A tap of that finger at that point of the world.</summary>
    static void Tocca(int dito, Vector3 punto)
    {
        Dito(dito, punto.x, punto.y);
        Alza(dito);
    }

    /// <summary>Frames until the chameleon may shoot, at most 5 seconds.</summary>
    static void AspettaCamaleonte(ControllerCamaleonti camaleonti)
    {
        for (int i = 0; i < 300 && !camaleonti.camaleonte.canLick; i++)
            Engine.Step();
    }

    /// <summary>A bottom corner of the dragonfly's area, on the side away from it.</summary>
    static Vector3 LontanoDallaLibellula(ControllerCamaleonti camaleonti)
    {
        return new Vector3(camaleonti.libellulaCamaleonte.transform.position.x > 0 ? -2.3f : 2.3f, -3.3f);
    }

    [Fact]
    public void RedsTongueReachesTheDragonflyCatchesItAndRedScoresAndWins()
    {
        ControllerCamaleonti camaleonti = Gioca<ControllerCamaleonti>();
        camaleonti.punteggioPerVincere = 1;
        AspettaCamaleonte(camaleonti);
        Assert.Equal(Giocatore.ROSSO, camaleonti.turnoCamaleonte);

        Tocca(1, camaleonti.libellulaCamaleonte.transform.position);
        Engine.Run(1);
        Assert.Equal(1, camaleonti.punteggioRosso);
        Assert.Equal(0, camaleonti.punteggioBlu);
        Assert.True(camaleonti.vinto);
        Assert.False(camaleonti.libellulaCamaleonte.gameObject.activeSelf, "the dragonfly was swallowed");
        Engine.Run(1);
        Assert.True(controller.vinto);
        Assert.Equal(1, controller.vittorieRosse);
    }

    [Fact]
    public void RedsMissesPassTheTurnAtTheLastAttemptAndBlueBecomesTheChameleon()
    {
        ControllerCamaleonti camaleonti = Gioca<ControllerCamaleonti>();
        AspettaCamaleonte(camaleonti);
        for (int tentativo = 1; tentativo <= camaleonti.tentativiMassimi; tentativo++)
        {
            Assert.Equal(Giocatore.ROSSO, camaleonti.turnoCamaleonte);
            Vector3 punto = LontanoDallaLibellula(camaleonti);
            Tocca(1, punto);
            // A second tap while the tongue is out shoots nothing and is no attempt.
            Tocca(1, punto);
            Assert.Equal(tentativo, camaleonti.camaleonte.tentativi);
            Engine.Run(0.6f);
        }
        Engine.Run(1.5f);
        Assert.Equal(0, camaleonti.punteggioRosso + camaleonti.punteggioBlu);
        Assert.Equal(Giocatore.BLU, camaleonti.turnoCamaleonte);
        Assert.True(camaleonti.camaleonte.canLick);
        Assert.Equal(0, camaleonti.camaleonte.tentativi);
        Assert.True(camaleonti.joystickRosso.gameObject.activeSelf, "red flies the dragonfly now");
        Assert.False(camaleonti.joystickBlu.gameObject.activeSelf);

        // The field is on blue's half of the screen now: blue's tap there catches the dragonfly.
        Tocca(2, camaleonti.libellulaCamaleonte.transform.position);
        Engine.Run(1);
        Assert.Equal(1, camaleonti.punteggioBlu);
        Assert.Equal(1, controller.vittorieBlu);
    }

    [Fact]
    public void AgainstTheCpuTheDragonflyFliesByItselfAndOnItsTurnTheCpuCatchesIt()
    {
        ControllerCamaleonti camaleonti = Gioca<ControllerCamaleonti>(Difficolta.Hard);
        AspettaCamaleonte(camaleonti);
        Vector3 centro = camaleonti.libellulaCamaleonte.transform.position;
        Engine.Run(1);
        Assert.NotEqual(centro, camaleonti.libellulaCamaleonte.transform.position);
        Assert.False(camaleonti.joystickBlu.gameObject.activeSelf);

        // Red shoots away from the dragonfly until its turn ends.
        for (int tap = 0; tap < 10 && camaleonti.turnoCamaleonte == Giocatore.ROSSO; tap++)
        {
            Tocca(1, LontanoDallaLibellula(camaleonti));
            Engine.Run(0.8f);
        }
        Assert.Equal(Giocatore.BLU, camaleonti.turnoCamaleonte);
        int rosso = camaleonti.punteggioRosso;

        // Red's finger on the field, now on the upper half of the screen, shoots nothing for the
        // CPU; the CPU shoots by itself at the still dragonfly.
        AspettaCamaleonte(camaleonti);
        Tocca(2, LontanoDallaLibellula(camaleonti));
        Assert.Equal(0, camaleonti.camaleonte.tentativi);
        for (int i = 0; i < 600 && camaleonti.punteggioBlu == 0; i++)
            Engine.Step();
        Assert.Equal(1, camaleonti.punteggioBlu);
        Assert.Equal(rosso, camaleonti.punteggioRosso);
        Assert.Equal(1, controller.vittorieBlu);
    }
}
