using System.Linq;
using UnityEngine;
using Xunit;

public class FireworksTests : GiocoTest
{
    /// <summary>Frames until the pinwheel's slot points straight at the other side (within 3 degrees), at most 5 seconds.</summary>
    static void AspettaMira(GirandolaRazzi girandola, Vector2 direzione)
    {
        for (int i = 0; i < 300 && Vector2.Angle(girandola.incavo.up, direzione) > 3; i++)
            Engine.Step();
    }

    /// <summary>Red's finger taps its half once its rocket points straight up, then the rocket flies.</summary>
    static void LanciaRosso(ControllerFireworks fireworks)
    {
        AspettaMira(fireworks.girandolaRossa, Vector2.up);
        Dito(1, 3, -8);
        Alza(1);
        Engine.Run(3);
    }

    static int RazziInVolo(ControllerFireworks fireworks) => fireworks.girandolaRossa.container.GetComponentsInChildren<Razzo>().Length;

    [Fact]
    public void RedsRocketIntoBluesWallScoresOneIntoBluesDragonExplodesWithoutScoringAndRedWins()
    {
        ControllerFireworks fireworks = Gioca<ControllerFireworks>();
        fireworks.punteggioPerVincere = 2;
        DragoCinese drago = fireworks.girandolaBlu.drago;
        Assert.False(drago.gameObject.activeSelf);

        LanciaRosso(fireworks);
        Assert.Equal((1, 0), (fireworks.punteggioRosso, fireworks.punteggioBlu));
        Assert.Equal(1, controller.vittorieRosse);
        Assert.Equal(0, RazziInVolo(fireworks));

        // Blue's wall, hit, sends out blue's dragon: held across red's line, it takes red's next rocket.
        Assert.True(drago.gameObject.activeSelf);
        drago.velocita = 0;
        drago.transform.position = new Vector3(0, 8);
        LanciaRosso(fireworks);
        Assert.Equal((1, 0), (fireworks.punteggioRosso, fireworks.punteggioBlu));
        Assert.Equal(0, RazziInVolo(fireworks));
        Assert.True(drago.gameObject.activeSelf);

        // Once the dragon has gone, the next rocket reaches the wall and wins.
        drago.durata = 0;
        Engine.Step();
        Assert.False(drago.gameObject.activeSelf);
        LanciaRosso(fireworks);
        Assert.Equal((2, 0), (fireworks.punteggioRosso, fireworks.punteggioBlu));
        Assert.True(fireworks.vinto);
        Engine.Run(1);
        Assert.True(controller.vinto);
    }

    [Fact]
    public void TwoRocketsThatMeetExplodeAndNeitherScores()
    {
        ControllerFireworks fireworks = Gioca<ControllerFireworks>();
        foreach (GirandolaRazzi girandola in new[] { fireworks.girandolaRossa, fireworks.girandolaBlu })
            girandola.velocitaGirandola = 0;
        fireworks.girandolaRossa.girandola.rotation = Quaternion.identity;
        fireworks.girandolaBlu.girandola.rotation = Quaternion.Euler(0, 0, 180);

        Dito(1, 3, -8);
        Dito(2, 3, 8);
        Alza(1);
        Alza(2);
        Engine.Run(3);
        Assert.Equal((0, 0), (fireworks.punteggioRosso, fireworks.punteggioBlu));
        Assert.Equal(0, RazziInVolo(fireworks));
    }

    [Fact]
    public void AgainstTheCpuBluesPinwheelLaunchesIntoRedsWallByItselfAndTakesNoFinger()
    {
        ControllerFireworks fireworks = Gioca<ControllerFireworks>(Difficolta.Hard);
        Assert.True(fireworks.CPU);
        Assert.False(fireworks.girandolaBlu.touchable.activeInHierarchy);

        // A finger on blue's half launches nothing of blue's.
        Dito(2, 3, 8);
        Alza(2);
        Engine.Run(8);
        Assert.Equal(0, fireworks.punteggioRosso);
        Assert.True(fireworks.punteggioBlu >= 1, "blue scored by itself");
        Assert.Equal(fireworks.punteggioBlu, controller.vittorieBlu);
    }
}
