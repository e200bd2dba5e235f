/*
 * Plays pinball with finger presses, stepping the engine frame by frame. The tests check the
 * flipper arms, points, the bumpers and the CPU's arms. Helpers wait for the ball or place it at
 * known spots, so that a press lands at the right moment. Each point is checked after
 * AspettaPunto, and the controller's win counts follow each point.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PinballTests : GiocoTest
{
    /// <summary>Frames until the ball, falling from its start, is 0.6 above red's left arm.</summary>
    static void AspettaPallaSulBraccio(ControllerPinball pinball)
    {
        // Steps one frame at a time, 600 frames at most, until the ball is at or below y -2 and no
        // longer rising. The velocity check keeps a ball that is still climbing from counting.
        for (int i = 0; i < 600 && (pinball.pallina.position.y > -2 || pinball.pallina.velocity.y > 0); i++)
            Engine.Step();
    }

    /// <summary>The ball put between blue's arms, on its way up.</summary>
    static void PallaTraIBracciBlu(ControllerPinball pinball)
    {
        // At y 2.6 with an upward speed of 4, the ball is already past blue's arms, so the point
        // it leads to goes to red.
        pinball.pallina.position = new Vector2(0, 2.6f);
        pinball.pallina.velocity = new Vector2(0, 4);
    }

    [Fact]
    public void RedsArmsSendTheBallUpAndABallPastAPlayersArmsIsTheOthersPointUntilRedWins()
    {
        ControllerPinball pinball = Gioca<ControllerPinball>();
        pinball.punteggioPerVincere = 2;
        Vector2 partenza = pinball.pallina.position;

        AspettaPallaSulBraccio(pinball);
        Dito(1, 0, -3);
        // A press on red's half raises the first two arms, which are red's, and leaves blue's two
        // down. The array holds red's pair first, then blue's.
        Assert.Equal(new[] { true, true, false, false }, pinball.bracciPinball.Select(b => b.alzato));
        Assert.True(pinball.pallina.velocity.y > 5, "red's arm sent the ball up");
        Alza(1);
        Assert.DoesNotContain(pinball.bracciPinball, b => b.alzato);

        PallaTraIBracciBlu(pinball);
        AspettaPunto(pinball, 1);
        Assert.Equal((1, 0), (pinball.punteggioRosso, pinball.punteggioBlu));
        Assert.Equal(1, controller.vittorieRosse);
        // The new ball starts at the same x as the first ball and above y 0.
        Assert.Equal(partenza.x, pinball.pallina.position.x);
        Assert.True(pinball.pallina.position.y > 0, "a new ball from the start");

        // Left alone, the new ball falls past red's arms.
        AspettaPunto(pinball, 4);
        Assert.Equal((1, 1), (pinball.punteggioRosso, pinball.punteggioBlu));
        Assert.Equal(1, controller.vittorieBlu);

        PallaTraIBracciBlu(pinball);
        AspettaPunto(pinball, 1);
        Assert.Equal((2, 1), (pinball.punteggioRosso, pinball.punteggioBlu));
        Assert.True(pinball.vinto);
        Engine.Run(1.5f);
        Assert.True(controller.vinto);
    }

    [Fact]
    public void ABumperAndThePopUpLadybugKickTheBallAway()
    {
        ControllerPinball pinball = Gioca<ControllerPinball>();
        // The ball floats where it is put, so that no point hides the ladybug again.
        pinball.pallina.gravityScale = 0;
        // Takes the first bumper found above y 0.
        BumperPinball bumper = Object.FindObjectsOfType<BumperPinball>().First(b => b.transform.position.y > 0);
        pinball.pallina.position = (Vector2)bumper.transform.position + new Vector2(0, 1);
        pinball.pallina.velocity = new Vector2(0, -3);
        Engine.Run(0.3f);
        Assert.True(pinball.pallina.velocity.y > 3, "the bumper sent the ball back up faster than it came");

        // After the bumper timer threshold plus one second, the ladybug is out, with an x scale of
        // 0.45.
        Engine.Run(pinball.sogliaTimerBumper + 1);
        GameObject coccinella = pinball.bumper;
        Assert.Equal(0.45f, coccinella.transform.localScale.x, 3);
        CoccinellaBumper scriptCoccinella = coccinella.GetComponent<CoccinellaBumper>();
        // The right wing's closed rotation is recorded, so the test can show it turns while
        // kicking and returns to this rotation a second later.
        Quaternion chiusa = scriptCoccinella.alaDestra.transform.localRotation;
        pinball.pallina.position = (Vector2)coccinella.transform.position + new Vector2(0, 0.8f);
        pinball.pallina.velocity = new Vector2(0, -3);
        Engine.Run(0.25f);
        Assert.True(pinball.pallina.velocity.y > 3, "the ladybug kicked the ball away");
        Assert.NotEqual(chiusa, scriptCoccinella.alaDestra.transform.localRotation);
        Engine.Run(1);
        Assert.Equal(chiusa, scriptCoccinella.alaDestra.transform.localRotation);
    }

    [Fact]
    public void AgainstTheCpuBluesArmsGoUpByThemselvesWhenTheBallComesAndNotForAFinger()
    {
        ControllerPinball pinball = Gioca<ControllerPinball>(Difficolta.Hard);
        Assert.True(pinball.CPU);
        // Skip(2) keeps blue's pair, the arms at indexes 2 and 3.
        BraccioPinball[] blu = pinball.bracciPinball.Skip(2).ToArray();
        float riposo = blu[0].transform.eulerAngles.z;

        Dito(2, 0, 3);
        Engine.Run(0.2f);
        Alza(2);
        Assert.DoesNotContain(blu, b => b.alzato);
        // A finger on blue's half neither raises blue's arms nor turns the first one from rest,
        // compared to one decimal.
        Assert.Equal(riposo, blu[0].transform.eulerAngles.z, 1);

        AspettaPallaSulBraccio(pinball);
        Dito(1, 0, -3);
        Alza(1);
        // Steps until the ball climbs to limiteCPU, 120 frames at most. The extra 0.2 s then gives
        // the CPU time to raise the arms.
        for (int i = 0; i < 120 && pinball.pallina.position.y < pinball.limiteCPU.position.y; i++)
            Engine.Step();
        Engine.Run(0.2f);
        Assert.All(blu, b => Assert.True(b.alzato));
        Assert.NotEqual(riposo, blu[0].transform.eulerAngles.z, 1);
        Engine.Run(1);
        // A second later the ball is back below limiteCPU and blue's arms are down again.
        Assert.True(pinball.pallina.position.y < pinball.limiteCPU.position.y, "blue's arms sent the ball back down");
        Assert.DoesNotContain(blu, b => b.alzato);
    }
}
