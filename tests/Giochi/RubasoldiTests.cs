/*
 * Plays the money-grab game by hooking pieces with fingers and dragging them. The tests check
 * banking into the safes, tearing banknotes and the CPU's play. Each finger on a piece puts a
 * grabber from the pool into play, counted by RampiniFuori. The count returns to zero once the
 * piece is banked or torn. The score, the controller's wins and the player's euro count all grow
 * by the value of each banked coin.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RubasoldiTests : GiocoTest
{
    /// <summary>The pieces on the table: coins, or the banknotes.</summary>
    static Trascinabile[] Pezzi(bool banconote) => Object.FindObjectsOfType<Trascinabile>().Where(p => p.isBanconota == banconote && !p.inCassaforte).ToArray();

    static int RampiniFuori(ControllerRubasoldi gioco) => gioco.poolRampini.pezziInGioco.Count;

    [Fact]
    public void RedDragsACoinIntoRedsSafeAndBanksItsValue()
    {
        ControllerRubasoldi gioco = Gioca<ControllerRubasoldi>();
        Engine.Run(0.5f);
        Trascinabile moneta = Pezzi(false).First();
        // The coin is moved to (0, -0.6) so that finger 1 presses right on it.
        moneta.transform.position = new Vector3(0, -0.6f, 0);

        Dito(1, 0, -0.6f);
        Assert.True(moneta.preso);
        Assert.Equal(1, RampiniFuori(gioco));
        // Dragged down in steps of 1 to y -3.6, into red's safe.
        Dito(1, 0, -1.6f);
        Dito(1, 0, -2.6f);
        Dito(1, 0, -3.6f);
        Engine.Run(0.5f);
        Alza(1);

        int valore = moneta.GetComponent<Moneta>().valore;
        Assert.True(moneta.inCassaforte);
        Assert.Equal((valore, 0), (gioco.punteggioRosso, gioco.punteggioBlu));
        Assert.Equal(valore, controller.vittorieRosse);
        Assert.Equal(valore, gioco.giocatore.monete[(int)Nazioni.EURO]);
        // The euro label in containerSoldi shows the same value as text.
        Assert.Equal(valore.ToString(), gioco.containerSoldi.GetChild((int)Nazioni.EURO).GetComponent<TMPro.TextMeshProUGUI>().text);
        Assert.Equal(0, RampiniFuori(gioco));
        Engine.Run(2);
        Assert.False(moneta.gameObject.activeSelf);
    }

    [Fact]
    public void ABanknotePulledApartByBothPlayersTearsAndNobodyBanksIt()
    {
        ControllerRubasoldi gioco = Gioca<ControllerRubasoldi>();
        Trascinabile banconota = Pezzi(true).First();
        float x = banconota.transform.position.x;

        // Both fingers take the same banknote, red just below the middle line and blue just above.
        // They then pull apart to -1.8 and 1.8. The note tears, both grabbers go back and nothing
        // is banked.
        Dito(1, x, -0.1f);
        Dito(2, x, 0.1f);
        Assert.Equal(2, RampiniFuori(gioco));
        Dito(1, x, -1);
        Dito(2, x, 1);
        Dito(1, x, -1.8f);
        Dito(2, x, 1.8f);

        Assert.False(banconota.gameObject.activeSelf);
        Assert.NotNull(Object.FindObjectOfType<BanconotaStrappata>());
        Assert.Equal(0, RampiniFuori(gioco));
        Alza(1);
        Alza(2);
        Engine.Run(3);
        // The torn pieces are gone within three seconds.
        Assert.Null(Object.FindObjectOfType<BanconotaStrappata>());
        Assert.Equal((0, 0), (gioco.punteggioRosso, gioco.punteggioBlu));
    }

    [Fact]
    public void TheCpuBanksForBlueByItselfUntilItWinsAndAFingerOnItsHalfTakesNothing()
    {
        ControllerRubasoldi gioco = Gioca<ControllerRubasoldi>(Difficolta.Hard);
        Assert.True(gioco.CPU);
        Trascinabile banconota = Pezzi(true).First();
        // In a CPU game, finger 1 pressing at y 0.2 on blue's side adds no touch to the banknote.
        Dito(1, banconota.transform.position.x, 0.2f);
        Assert.Empty(banconota.listaTocchiSuOggetto);
        Alza(1);

        // Twelve seconds are enough for the CPU to reach the winning score, and blue's euro count
        // equals that score.
        Engine.Run(12);
        Assert.Equal(0, gioco.punteggioRosso);
        Assert.Equal(gioco.punteggioPerVincere, gioco.punteggioBlu);
        Assert.Equal(gioco.punteggioBlu, gioco.giocatores[1].monete[(int)Nazioni.EURO]);
        Assert.True(gioco.vinto);
        Assert.True(controller.vinto);
        Assert.Equal(gioco.punteggioBlu, controller.vittorieBlu);
    }
}
