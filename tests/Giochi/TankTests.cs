/*
 * Tests the tank game by firing red's shells through its aiming joystick at chosen points and
 * following how many pooled shells are in play. A hit must score for red, cost blue one life and
 * return the shell to the pool. A miss leaves the field without points. A shell aimed at blue's
 * mirror image beyond the side of the world bounces onto blue. On Hard, blue drives and fires
 * alone up to three points.
 */
using UnityEngine;
using Xunit;

public class TankTests : GiocoTest
{
    /// <summary>
    /// Red's finger on red's firing joystick (centre (1.4, -4.45)), pushed toward that point of the
    /// world from red's turret for three tenths of a second, then lifted.
    /// </summary>
    static void RossoSpara(ControllerTank tank, Vector2 bersaglio)
    {
        // The direction from the turret to the target, scaled to 0.4 units, becomes the finger's
        // offset from the joystick's centre. For example, a target straight above the turret gives
        // (0, 0.4), moving the finger to (1.4, -4.05).
        Vector2 mira = (bersaglio - (Vector2)tank.tankRosso.torretta.position).normalized * 0.4f;
        Dito(1, 1.4f, -4.45f);
        // The pushed position is repeated three times before lifting. After each call the tests
        // expect exactly one shell in play.
        for (int i = 0; i < 3; i++)
            Dito(1, 1.4f + mira.x, -4.45f + mira.y);
        Alza(1);
    }

    [Fact]
    public void RedAimsAtBlueAndEveryShellThatHitsIsRedsPointUntilRedWins()
    {
        ControllerTank tank = Gioca<ControllerTank>();
        Tank blu = tank.tankBlu;
        // Blue is moved to a fixed spot so every shot has the same aim and the same distance.
        blu.myRigid.position = new Vector2(1.5f, 2.6f);
        for (int colpo = 1; colpo <= 3; colpo++)
        {
            RossoSpara(tank, blu.myRigid.position);
            Assert.Equal(1, tank.tankRosso.poolProiettili.attiviInGioco);
            AspettaPunto(tank, 2);
            Assert.Equal((colpo, 0), (tank.punteggioRosso, tank.punteggioBlu));
            // Each hit costs exactly one life, so after shot n blue's life is vitaIniziale - n.
            Assert.Equal(blu.vitaIniziale - colpo, blu.vita);
            Assert.Equal(0, tank.tankRosso.poolProiettili.attiviInGioco);
        }
        Assert.Equal(3, controller.vittorieRosse);
        Assert.True(tank.vinto);
        Engine.Run(1.5f);
        Assert.True(controller.vinto);
    }

    [Fact]
    public void AShellThatMissesLeavesTheFieldAndScoresNothing()
    {
        ControllerTank tank = Gioca<ControllerTank>();
        tank.tankBlu.myRigid.position = new Vector2(1.5f, 2.6f);
        // Aimed at x 0, 1.5 units left of blue at blue's height, so the shell passes by.
        RossoSpara(tank, new Vector2(0, 2.6f));
        Assert.Equal(1, tank.tankRosso.poolProiettili.attiviInGioco);
        Engine.Run(2);
        Assert.Equal(0, tank.tankRosso.poolProiettili.attiviInGioco);
        Assert.Equal((0, 0), (tank.punteggioRosso, tank.punteggioBlu));
        Assert.Equal(tank.tankBlu.vitaIniziale, tank.tankBlu.vita);
    }

    [Fact]
    public void AShellBouncesOffTheSideOfTheWorldOntoBlue()
    {
        ControllerTank tank = Gioca<ControllerTank>();
        tank.tankBlu.myRigid.position = new Vector2(1.2f, 2.6f);
        // Blue's image in the right side of the world (x 2.75).
        RossoSpara(tank, new Vector2(2 * 2.75f - 1.2f, 2.6f));
        AspettaPunto(tank, 2.5f);
        Assert.Equal((1, 0), (tank.punteggioRosso, tank.punteggioBlu));
    }

    [Fact]
    public void AgainstTheCpuBlueDrivesAndFiresByItselfAndAFingerOnBluesJoystickDoesNothing()
    {
        ControllerTank tank = Gioca<ControllerTank>(Difficolta.Hard);
        Tank blu = tank.tankBlu;
        Assert.True(blu.CPU);
        Assert.False(tank.tankRosso.CPU);
        // Blue's expected start, used to show the CPU drove more than 0.3 units away from it.
        Vector2 partenza = new Vector2(0, 2.6f);

        AspettaPunto(tank, 3);
        Assert.Equal((0, 1), (tank.punteggioRosso, tank.punteggioBlu));
        Assert.Equal(1, controller.vittorieBlu);
        Assert.True(Vector2.Distance(partenza, blu.myRigid.position) > 0.3f, "blue drove away from its start");

        Dito(2, -1.4f, 4.45f);
        Dito(2, -1.4f, 4.0f);
        Alza(2);
        Assert.False(blu.joystickSparo.gameObject.activeInHierarchy);
        Assert.False(blu.joystickSparo.premuto);
        // Eight more seconds are allowed for the CPU to reach 3 points, which wins the match.
        Engine.Run(8);
        Assert.Equal(3, tank.punteggioBlu);
        Assert.True(tank.vinto);
    }
}
