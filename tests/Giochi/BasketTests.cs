using UnityEngine;
using Xunit;

public class BasketTests : GiocoTest
{
    /// <summary>The ball taken at (0, da) and carried to (0, a), held there past a swipe's time and let go.</summary>
    static void Posa(int dito, float da, float a)
    {
        Dito(dito, 0, da);
        Dito(dito, 0, a);
        Engine.Run(0.5f);
        Alza(dito);
        Engine.Run(0.5f);
    }

    /// <summary>The ball taken at (0, da) and swept to (0, a) within a fifth of a second: a throw that way.</summary>
    static void Tiro(int dito, float da, float a)
    {
        Dito(dito, 0, da);
        Dito(dito, 0, a);
        Alza(dito);
    }

    [Fact]
    public void RedThrowsTheBallThroughBluesHoopScoresAndWins()
    {
        ControllerBasket basket = Gioca<ControllerBasket>();
        basket.punteggioPerVincere = 1;
        Assert.Equal(ControllerBasket.PossessoPalla.Nessuno, basket.possessoPalla);

        Posa(1, -0.2f, -3);
        Assert.Equal(ControllerBasket.PossessoPalla.Rosso, basket.possessoPalla);
        Assert.Equal(-3, basket.pallaTrans.position.y, 2);
        Assert.Equal((0, 0), (basket.punteggioRosso, basket.punteggioBlu));

        Tiro(1, -3, -1.7f);
        Assert.Equal(ControllerBasket.LancioPalla.PallaLanciataDalRosso, basket.lancioPalla);
        Engine.Run(1);
        Assert.Equal((1, 0), (basket.punteggioRosso, basket.punteggioBlu));
        Assert.Equal(1, controller.vittorieRosse);
        Assert.True(basket.vinto);
        Engine.Run(1.5f);
        Assert.True(controller.vinto);
        Assert.False(basket.pallaTrans.gameObject.activeSelf);
    }

    [Fact]
    public void AShortThrowFallsInBluesHalfForBlueWhoseBasketGivesTheBallBackToRedOnly()
    {
        ControllerBasket basket = Gioca<ControllerBasket>();
        Posa(1, -0.2f, -3);
        Tiro(1, -3, -2);
        Engine.Run(1.5f);
        Assert.Equal((0, 0), (basket.punteggioRosso, basket.punteggioBlu));
        Assert.Equal(ControllerBasket.LancioPalla.NonLanciata, basket.lancioPalla);
        Assert.Equal(ControllerBasket.PossessoPalla.Blu, basket.possessoPalla);
        Assert.Equal(3, basket.pallaTrans.position.y, 2);

        Tiro(2, 3, 1.7f);
        Engine.Run(1);
        Assert.Equal((0, 1), (basket.punteggioRosso, basket.punteggioBlu));
        Engine.Run(1.5f);
        Assert.Equal(basket.centro.position, basket.pallaTrans.position);
        Assert.Equal(ControllerBasket.PossessoPalla.Rosso, basket.possessoPalla);

        // The ball at the centre is red's: blue's finger on it takes nothing, red's takes it.
        Dito(2, 0, 0.2f);
        Assert.False(basket.pallaInMano);
        Alza(2);
        Dito(1, 0, -0.2f);
        Assert.True(basket.pallaInMano);
    }

    [Fact]
    public void TheCpuTakesTheBallAtTheCentreAndScoresThroughRedsHoopByItself()
    {
        ControllerBasket basket = Gioca<ControllerBasket>(Difficolta.Hard);
        Assert.True(basket.CPU);
        Engine.Run(4);
        Assert.Equal((0, 1), (basket.punteggioRosso, basket.punteggioBlu));
        Assert.Equal(1, controller.vittorieBlu);

        // The ball back at the centre is red's: the CPU leaves it there.
        Engine.Run(3);
        Assert.Equal(ControllerBasket.PossessoPalla.Rosso, basket.possessoPalla);
        Assert.Equal(basket.centro.position, basket.pallaTrans.position);
    }
}
