using System.Linq;
using UnityEngine;
using Xunit;

public class FishingTests : GiocoTest
{
    /// <summary>No more fish or jellyfish come, and the fish in the sea go (the one a catch sends in too), so that only the fish a test puts in swims.</summary>
    static void Calma(ControllerFishing fishing)
    {
        fishing.sogliaTimerPesce = fishing.sogliaTimerMedusa = float.MaxValue;
        fishing.poolPesci.DisattivaTutti();
        fishing.medusa.gameObject.SetActive(false);
    }

    /// <summary>The finger swipes from the rod's hook 2 towards the middle, and is lifted.</summary>
    static void Lancio(int dito, CannaDaPesca canna)
    {
        Vector3 amo = canna.amo.position;
        Dito(dito, amo.x, amo.y);
        Dito(dito, amo.x, amo.y - Mathf.Sign(amo.y) * 2);
        Alza(dito);
    }

    /// <summary>A new fish from the pool, put where the rod's hook is now, a moment after.</summary>
    static Pesce PesceSullAmo(ControllerFishing fishing, CannaDaPesca canna)
    {
        var prima = fishing.poolPesci.pezziInGioco;
        fishing.SpawnaPesce();
        Pesce pesce = fishing.poolPesci.pezziInGioco.Except(prima).Single().GetComponent<Pesce>();
        pesce.transform.position = canna.amo.position;
        Engine.Run(0.2f);
        return pesce;
    }

    [Fact]
    public void AFishThatMeetsAPlayersHookIsReeledInAndScoresForThatPlayerAndRedWinsAtTheWinningScore()
    {
        ControllerFishing fishing = Gioca<ControllerFishing>();
        fishing.punteggioPerVincere = 2;
        Calma(fishing);
        Vector3 puntaRossa = fishing.cannaRossa.amo.localPosition;

        Lancio(1, fishing.cannaRossa);
        Assert.True(fishing.cannaRossa.isLanciando);
        Engine.Run(0.5f);
        Pesce pesce = PesceSullAmo(fishing, fishing.cannaRossa);
        Assert.True(pesce.alPuntoDiFuga);
        Assert.Equal(1, pesce.pescatori);

        // Held past the end of the cast, the hook stays out with the fish around it; let go, it is reeled in with the fish.
        Dito(1, 2, -6);
        Engine.Run(4);
        Assert.False(fishing.cannaRossa.isLanciando);
        Assert.True(Vector3.Distance(puntaRossa, fishing.cannaRossa.amo.localPosition) > 2);
        Assert.Equal((0, 0), (fishing.punteggioRosso, fishing.punteggioBlu));
        Alza(1);
        Assert.True(fishing.cannaRossa.rete.activeSelf, "a hook that took a fish shows the net as it is reeled in");
        Engine.Run(4);
        Assert.True(Vector3.Distance(puntaRossa, fishing.cannaRossa.amo.localPosition) < 0.01f);
        Assert.Equal((1, 0), (fishing.punteggioRosso, fishing.punteggioBlu));
        Assert.False(pesce.gameObject.activeSelf);

        // Blue's cast is reeled in by itself at its end, with the fish its hook met.
        Calma(fishing);
        Lancio(2, fishing.cannaBlu);
        Engine.Run(0.5f);
        Assert.True(PesceSullAmo(fishing, fishing.cannaBlu).alPuntoDiFuga);
        Engine.Run(8);
        Assert.Equal((1, 1), (fishing.punteggioRosso, fishing.punteggioBlu));

        Calma(fishing);
        Lancio(1, fishing.cannaRossa);
        Engine.Run(0.5f);
        PesceSullAmo(fishing, fishing.cannaRossa);
        Engine.Run(8);
        Assert.Equal((2, 1), (fishing.punteggioRosso, fishing.punteggioBlu));
        Assert.True(fishing.vinto);
        Assert.True(controller.vinto);
        Assert.Equal(2, controller.vittorieRosse);
    }

    [Fact]
    public void AJellyfishShocksTheHookThatTouchesItSoThatAFishMeetingItIsNotTaken()
    {
        ControllerFishing fishing = Gioca<ControllerFishing>();
        Calma(fishing);

        Lancio(1, fishing.cannaRossa);
        Engine.Run(0.5f);
        Vector3 amo = fishing.cannaRossa.amo.position;
        fishing.medusa.Spawna(amo, Vector3.right, amo);
        Engine.Run(0.1f);
        Pesce pesce = PesceSullAmo(fishing, fishing.cannaRossa);
        Assert.False(pesce.alPuntoDiFuga);
        Assert.Equal(0, pesce.pescatori);

        // Its first push, a second after it came, sets its curve's middle keys to two thirds and a third.
        Engine.Run(1);
        Keyframe[] chiavi = fishing.medusa.curvaAnimazioneSpinta.keys;
        Assert.Equal(2 / 3f, chiavi[1].value, 3);
        Assert.Equal(1 / 3f, chiavi[2].value, 3);
    }

    [Fact]
    public void AgainstTheCpuBluesRodTakesNoFingerAndCatchesAFishByItself()
    {
        ControllerFishing fishing = Gioca<ControllerFishing>(Difficolta.Hard);
        Assert.True(fishing.cannaBlu.CPU);
        Lancio(2, fishing.cannaBlu);
        Assert.False(fishing.cannaBlu.isLanciando);

        for (int secondi = 0; secondi < 60 && fishing.punteggioBlu == 0; secondi++)
            Engine.Run(1);
        Assert.True(fishing.punteggioBlu > 0);
        Assert.Equal(0, fishing.punteggioRosso);
    }
}
