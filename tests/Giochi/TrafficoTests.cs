using UnityEngine;
using Xunit;

public class TrafficoTests : GiocoTest
{
    [Fact]
    public void BluesCarDrivesOffTheEdgeFallsAndRedScoresAndWins()
    {
        ControllerTraffico gioco = Gioca<ControllerTraffico>();
        gioco.punteggioPerVincere = 1;
        MacchininaTraffico blu = gioco.macchinine[1];

        // Blue's finger on the middle of blue's stick, then to the left: the car leaves the road.
        Dito(2, 0, 4.3f);
        Dito(2, -0.6f, 4.3f);
        for (float t = 0; t < 1 && !blu.IsCadendo(); t += 1 / 60f)
            Engine.Step();
        Assert.True(blu.IsCadendo(), "blue's car falls");
        Assert.True(blu.transform.position.x < gioco.minX, "off the left edge");
        Assert.Equal((0, 0), (gioco.punteggioRosso, gioco.punteggioBlu));

        // The fall takes a second; then red has the point, and with it the game.
        Engine.Run(1.1f);
        Alza(2);
        Assert.Equal((1, 0), (gioco.punteggioRosso, gioco.punteggioBlu));
        Assert.True(gioco.vinto);
        Assert.Equal(1, controller.vittorieRosse);

        // The road scrolls under the cars and comes round again, never leaving the screen.
        Engine.Run(3);
        Assert.InRange(gioco.strada.localPosition.y, -gioco.sogliaResetStrada, 0);
    }

    [Fact]
    public void ABumpDamagesBothCarsAndThenTheyDriveOn()
    {
        ControllerTraffico gioco = Gioca<ControllerTraffico>();
        MacchininaTraffico rossa = gioco.macchinine[0], blu = gioco.macchinine[1];

        // Red steers left into blue, side by side in the other lane.
        Dito(1, 0, -4.3f);
        Dito(1, -0.6f, -4.3f);
        for (float t = 0; t < 1.5f && !rossa.particelleDanno.isPlaying; t += 0.1f)
            Engine.Run(0.1f);
        Assert.True(rossa.particelleDanno.isPlaying, "red's car is damaged");
        Assert.True(blu.particelleDanno.isPlaying, "blue's car is damaged");
        Assert.True(EffettoVisivo.bw.intensita > 0, "the screen rings");
        Alza(1);

        // The impact over, nobody fell and red drives again.
        Engine.Run(1);
        Assert.Equal((0, 0), (gioco.punteggioRosso, gioco.punteggioBlu));
        Assert.False(rossa.IsCadendo() || blu.IsCadendo());
        Vector3 prima = rossa.transform.position;
        Dito(1, 0, -4.3f);
        Dito(1, 0.6f, -4.3f);
        Engine.Run(0.2f);
        Assert.True(rossa.transform.position.x > prima.x + 0.3f, "red steers right again");
    }

    [Fact]
    public void AgainstTheCpuBluesCarDrivesByItself()
    {
        ControllerTraffico gioco = Gioca<ControllerTraffico>(Difficolta.Hard);
        MacchininaTraffico rossa = gioco.macchinine[0], blu = gioco.macchinine[1];
        Assert.True(gioco.CPU);
        Assert.True(blu.CPU);
        Assert.False(rossa.CPU);

        // Blue's car drives from point to point of the road with nobody's finger on it.
        Vector3 partenza = blu.transform.position;
        float lontano = 0;
        for (float t = 0; t < 3 && lontano < 0.5f; t += 1 / 60f)
        {
            Engine.Step();
            lontano = Mathf.Max(lontano, Vector3.Distance(blu.transform.position, partenza));
        }
        Assert.True(lontano >= 0.5f, "blue's car drove off its start");
    }
}
