using UnityEngine;
using Xunit;

public class MacchinineTests : GiocoTest
{
    /// <summary>The lane's corners, bottom right first: the race goes round them anticlockwise.</summary>
    static readonly Vector2[] curve = { new Vector2(1.55f, -2.55f), new Vector2(1.55f, 2.55f), new Vector2(-1.55f, 2.55f), new Vector2(-1.55f, -2.55f) };

    /// <summary>
    /// Red's finger holds red's stick (centre (0, -4.4), reach 0.45) pushed forward and sideways
    /// toward each of those points in turn, a tenth of a second at a time, the next once red's car
    /// is within 0.6 of it, until <paramref name="fine"/> holds or the seconds run out.
    /// </summary>
    static void RossoGuida(ControllerMacchinine gioco, Vector2[] punti, System.Func<int, bool> fine, float secondi)
    {
        Macchinina rossa = gioco.macchininaRossa;
        int punto = 0;
        Dito(1, 0, -4.4f);
        for (float t = 0; t < secondi && !fine(punto); t += 0.1f)
        {
            if (Vector2.Distance(rossa.myRigid.position, punti[punto % punti.Length]) < 0.6f)
                punto++;
            float angolo = Vector2.SignedAngle(rossa.myTransform.up, punti[punto % punti.Length] - rossa.myRigid.position);
            Dito(1, Mathf.Clamp(-angolo / 30f, -1, 1) * 0.45f, -4.4f + 0.45f);
        }
        Alza(1);
    }

    [Fact]
    public void RedDrivesThroughTheCheckpointsInOrderCompletesTheLapsFirstAndWins()
    {
        ControllerMacchinine gioco = Gioca<ControllerMacchinine>();
        Macchinina rossa = gioco.macchininaRossa;
        Assert.Equal(3, gioco.numeroCheckPoint);
        Assert.False(gioco.macchininaBlu.CPU);

        RossoGuida(gioco, curve, punto => gioco.punteggioRosso > 0, 15);
        Assert.Equal((1, 0), (gioco.punteggioRosso, gioco.punteggioBlu));
        Assert.Equal(0, rossa.ultimoCheckPointToccato);
        Assert.False(gioco.vinto);

        RossoGuida(gioco, curve, punto => gioco.vinto, 15);
        Assert.Equal((2, 0), (gioco.punteggioRosso, gioco.punteggioBlu));
        Assert.Equal(2, controller.vittorieRosse);
        Assert.Equal(new Vector2(-0.5f, -2.85f), gioco.macchininaBlu.myRigid.position);
        Engine.Run(1.5f);
        Assert.True(controller.vinto);
    }

    [Fact]
    public void RedSkippingTheSecondCheckpointCrossesTheLineWithoutALap()
    {
        ControllerMacchinine gioco = Gioca<ControllerMacchinine>();
        Macchinina rossa = gioco.macchininaRossa;

        // Up the right side through the first checkpoint; then red's car is set down on the top
        // lane past the second one, as if it had cut across, heading on round.
        RossoGuida(gioco, curve, punto => punto == 1 && rossa.myRigid.position.y > 0.5f, 10);
        Assert.Equal(1, rossa.ultimoCheckPointToccato);
        rossa.myRigid.position = new Vector2(-0.8f, 2.55f);
        rossa.myRigid.velocity = Vector2.zero;
        rossa.myTransform.rotation = Quaternion.Euler(0, 0, 90);

        // Down the left side through the third checkpoint and over the line: no lap, and the car
        // starts its lap again from the first checkpoint.
        Vector2[] percorso = { new Vector2(-1.55f, 2.55f), new Vector2(-1.55f, -2.55f), new Vector2(1.55f, -2.55f) };
        RossoGuida(gioco, percorso, punto => rossa.myRigid.position.x > 0.5f, 10);
        Assert.True(rossa.myRigid.position.x > 0.5f, "red crossed the line");
        Assert.Equal((0, 0), (gioco.punteggioRosso, gioco.punteggioBlu));
        Assert.Equal(0, rossa.ultimoCheckPointToccato);
    }

    [Fact]
    public void AgainstTheCpuBluesCarLapsByItselfAndWins()
    {
        ControllerMacchinine gioco = Gioca<ControllerMacchinine>(Difficolta.Hard);
        Macchinina blu = gioco.macchininaBlu;
        Assert.True(blu.CPU);
        Assert.False(gioco.macchininaRossa.CPU);

        for (float t = 0; t < 12 && gioco.punteggioBlu == 0; t += 0.1f)
            Engine.Run(0.1f);
        Assert.Equal((0, 1), (gioco.punteggioRosso, gioco.punteggioBlu));
        Assert.Equal(new Vector2(-0.5f, -2.25f), gioco.macchininaRossa.myRigid.position);

        for (float t = 0; t < 12 && !gioco.vinto; t += 0.1f)
            Engine.Run(0.1f);
        Assert.Equal((0, 2), (gioco.punteggioRosso, gioco.punteggioBlu));
        Assert.True(gioco.vinto);
        Assert.Equal(2, controller.vittorieBlu);
    }
}
