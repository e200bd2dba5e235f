/*
 * Plays the sumo game by tapping the red and blue buttons and checks who is pushed out of the
 * ring, how the round is scored and how the wrestlers are put back.
 */
using UnityEngine;
using Xunit;

public class SumoTests : GiocoTest
{
    /// <summary>A tap on the button across the bottom (red) or the top (blue) of the screen.</summary>
    static void Tap(Giocatore giocatore)
    {
        // Finger 1 is red's and finger 2 is blue's. Red's button is at y -4.2 and blue's at 4.2.
        int dito = giocatore == Giocatore.ROSSO ? 1 : 2;
        Dito(dito, 0, giocatore == Giocatore.ROSSO ? -4.2f : 4.2f);
        Alza(dito);
    }

    [Fact]
    public void RedTapsFasterAndPushesBlueOutOfTheRingForTheRound()
    {
        ControllerSumo sumo = Gioca<ControllerSumo>();
        Vector3 rosso = sumo.sumokaRosso.transform.position, blu = sumo.sumokaBlu.transform.position;
        // Red taps every turn and blue only when i is a multiple of 3 (0, 3, 6 …), so red pushes
        // three times as often. The loop stops at red's first point or after 60 turns.
        for (int i = 0; i < 60 && sumo.punteggioRosso == 0; i++)
        {
            Tap(Giocatore.ROSSO);
            if (i % 3 == 0)
                Tap(Giocatore.BLU);
        }
        Assert.Equal((1, 0), (sumo.punteggioRosso, sumo.punteggioBlu));
        Assert.Equal(1, controller.vittorieRosse);
        Assert.True(sumo.sumokaBlu.transform.position.y > sumo.limiteNord.position.y);

        // After 1.5 seconds both wrestlers must be back at the positions recorded before play and
        // tapping allowed again.
        Engine.Run(1.5f);
        Assert.Equal(rosso, sumo.sumokaRosso.transform.position);
        Assert.Equal(blu, sumo.sumokaBlu.transform.position);
        Assert.True(sumo.canTap);
    }

    [Fact]
    public void TheCpuPushesBlueByItselfAndPushesAnIdleRedOut()
    {
        ControllerSumo sumo = Gioca<ControllerSumo>(Difficolta.Hard);
        Assert.True(sumo.CPU);
        // No input has been given yet, so any advance below y 1 can only come from the CPU.
        Assert.True(sumo.sumokaBlu.transform.position.y < 1, "the CPU's wrestler came forward by itself");

        Engine.Run(5);
        Assert.Equal((0, 1), (sumo.punteggioRosso, sumo.punteggioBlu));
        Assert.Equal(1, controller.vittorieBlu);
    }
}
