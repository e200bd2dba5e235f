/*
 * Plays the robot arena with a finger that steers red's robot. The tests check the hazards, the
 * safe zones, scoring and the CPU robot. Rounds start on their own; AttendiRound polls
 * roundAttivo, and each test acts only while a round is on. Hazards are found by type among the
 * scene's objects and can be switched off one by one.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RobotArenaTests : GiocoTest
{
    /// <summary>Frames until the next round is on, ten seconds at most.</summary>
    static void AttendiRound(ControllerRobotArena arena)
    {
        // 100 steps of 0.1 s; if no round starts in that time, the assertion fails.
        for (int i = 0; i < 100 && !arena.roundAttivo; i++)
            Engine.Run(0.1f);
        Assert.True(arena.roundAttivo);
    }

    [Fact]
    public void RedDrivenOntoABladeIsHurtAndBlueWhoSurvivesTheRoundScoresAndWins()
    {
        ControllerRobotArena arena = Gioca<ControllerRobotArena>();
        arena.punteggioPerVincere = 1;
        Robot rosso = arena.robotRosso, blu = arena.robotBlu;
        AttendiRound(arena);
        // During a round at least one zone is safe and at least one is not.
        Assert.Contains(arena.listaSafeZone, zona => zona.sicura);
        Assert.Contains(arena.listaSafeZone, zona => !zona.sicura);
        // Takes the blade nearest red's robot when the round starts.
        LamaRotante lama = Object.FindObjectsOfType<LamaRotante>().OrderBy(l => Vector2.Distance(l.transform.position, rosso.transform.position)).First();

        // Red's finger, pressed low on the screen, is drawn from there toward the blade; blue stays
        // where it starts, which no hazard reaches.
        Dito(1, 0, -3);
        // Up to 60 moves, stopping once the round ends. Each move puts the finger at the blade's
        // offset from red's robot, measured from the press point (0, -3).
        for (int i = 0; i < 60 && arena.roundAttivo; i++)
        {
            Vector3 scarto = lama.transform.position - rosso.transform.position;
            Dito(1, scarto.x, -3 + scarto.y);
        }
        Alza(1);
        // Red's life is down to 0 while blue still has 3.
        Assert.Equal((0, 3), (rosso.vita, blu.vita));
        Assert.True(Vector2.Distance(rosso.transform.position, lama.transform.position) < 0.7f, "red ended on the blade");
        Assert.Equal((0, 1), (arena.punteggioRosso, arena.punteggioBlu));
        Assert.Equal(1, controller.vittorieBlu);
        Assert.True(arena.vinto);
        Engine.Run(1.5f);
        Assert.True(controller.vinto);
    }

    [Fact]
    public void AgainstTheCpuBlueRunsToASafeZoneByItself()
    {
        ControllerRobotArena arena = Gioca<ControllerRobotArena>(Difficolta.Hard);
        Assert.True(arena.robotBlu.CPU);
        Assert.False(arena.robotRosso.CPU);
        // Between rounds every zone is safe: blue heads for the nearest, (1.4, 2.4), from (1.4, 1).
        Assert.True(arena.robotBlu.transform.position.y > 1.3f);
        AttendiRound(arena);

        bool alSicuro = false;
        for (int i = 0; i < 30 && arena.roundAttivo && !alSicuro; i++)
        {
            Engine.Run(0.1f);
            // Blue counts as safe only while a safe zone is within 0.4 of its robot.
            alSicuro = arena.listaSafeZone.Exists(zona => zona.sicura && Vector2.Distance(zona.posizione.position, arena.robotBlu.transform.position) < 0.4f);
        }
        Assert.True(alSicuro, "blue reached a safe zone while the round was on");
    }

    [Fact]
    public void ACannonFiresAShellThatHurtsTheRobotInItsLineAndIsGone()
    {
        ControllerRobotArena arena = Gioca<ControllerRobotArena>();
        TorrettaCannone cannone = null;
        // Tries up to ten rounds, polling each for up to ten seconds, until a cannon turret
        // appears.
        for (int round = 0; round < 10 && cannone == null; round++)
        {
            AttendiRound(arena);
            cannone = Object.FindObjectsOfType<TorrettaCannone>().FirstOrDefault();
            for (int i = 0; i < 100 && cannone == null && arena.roundAttivo; i++)
                Engine.Run(0.1f);
        }
        Assert.NotNull(cannone);
        // Only the cannon is left, and red's robot set 2 ahead of it, in its line.
        foreach (LamaRotante lama in Object.FindObjectsOfType<LamaRotante>())
            lama.gameObject.SetActive(false);
        foreach (TorrettaLaser laser in Object.FindObjectsOfType<TorrettaLaser>())
            laser.gameObject.SetActive(false);
        foreach (TorrettaCannone altro in Object.FindObjectsOfType<TorrettaCannone>())
            altro.gameObject.SetActive(altro == cannone);
        Robot rosso = arena.robotRosso;
        // Red's robot is placed through its rigidbody, 2 along the cannon's forward axis.
        rosso.myRigid.position = cannone.transform.position + cannone.transform.forward * 2;

        bool sparato = false;
        // Stops once red loses life or after 25 steps of 0.1 s. sparato records whether a shell
        // existed at any step, because the shell is gone by the end.
        for (int i = 0; i < 25 && rosso.vita == 3; i++)
        {
            Engine.Run(0.1f);
            sparato |= Object.FindObjectsOfType<ProiettileTorrettaCannone>().Length > 0;
        }
        Assert.True(sparato);
        // One hit takes red from 3 life to 2.
        Assert.Equal(2, rosso.vita);
        Assert.Empty(Object.FindObjectsOfType<ProiettileTorrettaCannone>());
    }
}
