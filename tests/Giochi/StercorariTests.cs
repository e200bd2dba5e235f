/*
 * Plays whole matches of the beetle game through simulated touches and checks the scores, the ball
 * and where the beetles stand between rounds. The first test plays two humans to a two-point
 * target. It checks that the first point resets the ball's size and both beetles' places, and that
 * the second point wins. The second test starts against the CPU on Hard and checks that blue
 * scores on its own while a finger on blue's half is ignored.
 */
using UnityEngine;
using Xunit;

public class StercorariTests : GiocoTest
{
    [Fact]
    public void RedPushesTheBallOverBluesLineScoresTheMatchResetsAndRedWins()
    {
        ControllerStercorari gioco = Gioca<ControllerStercorari>();
        // Lowering the target to 2 keeps the match short: the first point must leave vinto false
        // and the second must set it.
        gioco.punteggioPerVincere = 2;
        PallinaLetame pallina = gioco.letame;
        Stercorario rosso = gioco.stercorarioRosso, blu = gioco.stercorarioBlu;
        Vector3 partenzaRosso = rosso.transform.position, partenzaBlu = blu.transform.position;

        // Red's finger on the middle of red's joystick, then up: the beetle pushes the ball up the field.
        Dito(1, 0, -2.5f);
        Dito(1, 0, -1.8f);
        // Waits, with a limit of 10, for red's first point. The assertions after it fail if the
        // beetle never gets the ball past blue's line.
        Finche(() => gioco.punteggioRosso > 0, 10);
        Assert.Equal((1, 0), (gioco.punteggioRosso, gioco.punteggioBlu));
        Assert.True(pallina.transform.position.y > gioco.lineaTraguardoBlu.position.y, "the ball is over blue's line");
        Assert.True(pallina.colliderCerchio.radius > 0.4f && pallina.myRigidbody.mass > 1.3f, "the ball grew as it rolled");
        // The shared controller counts red's win as soon as the point is scored, while the match
        // itself is not yet won.
        Assert.Equal(1, controller.vittorieRosse);
        Assert.False(gioco.vinto);

        // The match starts again: ball, small again, and beetles back in their places.
        Alza(1);
        // A little over a second after the finger is lifted, the ball and both beetles must be
        // back exactly where they were recorded before play.
        Engine.Run(1.1f);
        Assert.Equal(Vector3.zero, pallina.transform.position);
        Assert.Equal(0.35f, pallina.colliderCerchio.radius);
        Assert.Equal(partenzaBlu, blu.transform.position);
        Assert.Equal(partenzaRosso, rosso.transform.position);

        Dito(1, 0, -2.5f);
        Dito(1, 0, -1.8f);
        Finche(() => gioco.punteggioRosso > 1, 10);
        Alza(1);
        Assert.Equal((2, 0), (gioco.punteggioRosso, gioco.punteggioBlu));
        Assert.True(gioco.vinto);
        Engine.Run(1);
        Assert.True(controller.vinto);
        Assert.Equal(2, controller.vittorieRosse);
    }

    [Fact]
    public void AgainstTheCpuBluesBeetlePushesTheBallOverRedsLineByItselfAndAFingerOnBluesHalfMovesNothing()
    {
        ControllerStercorari gioco = Gioca<ControllerStercorari>(Difficolta.Hard);
        Assert.True(gioco.CPU);
        // Against the CPU, blue's joystick is inactive, so the finger put on blue's half below has
        // nothing to press, and red's joystick must stay unpressed too.
        Assert.False(gioco.stercorarioBlu.joystick.gameObject.activeInHierarchy);

        Dito(2, 0, 2.5f);
        Dito(2, 0.7f, 2.5f);
        Assert.False(gioco.stercorarioRosso.joystick.isPremuto);
        Finche(() => gioco.punteggioBlu > 0, 15);
        Alza(2);
        Assert.Equal((0, 1), (gioco.punteggioRosso, gioco.punteggioBlu));
        Assert.True(gioco.letame.transform.position.y < gioco.lineaTraguardoRossa.position.y, "the ball is over red's line");
        Assert.Equal(1, controller.vittorieBlu);
    }
}
