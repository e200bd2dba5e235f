using System.Linq;
using UnityEngine;
using Xunit;

public class ShurikenTests : GiocoTest
{
    /// <summary>
    /// A swipe from the shuriken, where it rests, towards that point: the finger lifts a fifth of
    /// the way there, and the shuriken is thrown along the swipe.
    /// </summary>
    static void Lancia(int dito, ControllerShuriken shuriken, Vector2 bersaglio)
    {
        Vector2 da = shuriken.shuriken.transform.position;
        Dito(dito, da.x, da.y);
        Vector2 a = Vector2.Lerp(da, bersaglio, 0.2f);
        Dito(dito, a.x, a.y);
        Alza(dito);
        Engine.Run(1.5f);
    }

    [Fact]
    public void RedsSwipeCutsBluesCanesForRedABluSwipeWideCutsNothingAndRedWinsWithTheNextCut()
    {
        ControllerShuriken shuriken = Gioca<ControllerShuriken>();
        int canneBlu = shuriken.listaCanneBlu.Count;
        Assert.True(canneBlu >= 1 && shuriken.canTap);

        // Through red's own canes, which stand, and blue's, each cut for a point of red's.
        Lancia(1, shuriken, shuriken.coordinataCanneBlu.position);
        Assert.Equal((canneBlu, 0), (shuriken.punteggioRosso, shuriken.punteggioBlu));
        Assert.Equal(canneBlu, controller.vittorieRosse);
        Assert.True(shuriken.shuriken.isRaccolto);
        Assert.Equal(Giocatore.BLU, shuriken.shuriken.giocatore);
        Assert.True(shuriken.listaCanneBlu.Count >= 1 && shuriken.listaCanneBlu.All(canna => !canna.tagliata), "a new set of canes");
        Assert.True(shuriken.listaCanneRosse.All(canna => !canna.tagliata));

        // Blue throws wide of red's canes: nothing is cut and red catches the shuriken.
        int canneRosseOra = shuriken.listaCanneRosse.Count;
        Lancia(2, shuriken, new Vector2(8, shuriken.coordinataCanneRosse.position.y));
        Assert.Equal((canneBlu, 0), (shuriken.punteggioRosso, shuriken.punteggioBlu));
        Assert.Equal(canneRosseOra, shuriken.listaCanneRosse.Count);
        Assert.True(shuriken.listaCanneRosse.All(canna => canna != null && !canna.tagliata));
        Assert.Equal(Giocatore.ROSSO, shuriken.shuriken.giocatore);

        shuriken.punteggioPerVincere = canneBlu + 1;
        Lancia(1, shuriken, shuriken.coordinataCanneBlu.position);
        Assert.Equal(canneBlu + 1, shuriken.punteggioRosso);
        Assert.True(shuriken.vinto);
        Engine.Run(1);
        Assert.True(controller.vinto);
    }

    [Fact]
    public void AgainstTheCpuBlueCatchesRedsMissAndThrowsItThroughRedsCanesByItself()
    {
        ControllerShuriken shuriken = Gioca<ControllerShuriken>(Difficolta.Hard);
        Assert.True(shuriken.CPU);
        Assert.True(shuriken.scriptCPU.gameObject.activeInHierarchy);
        Assert.Equal(shuriken.difficoltaCalcolata, shuriken.scriptCPU.difficolta);
        int canneRosse = shuriken.listaCanneRosse.Count;

        Lancia(1, shuriken, new Vector2(8, shuriken.coordinataCanneBlu.position.y));
        Engine.Run(2);
        Assert.Equal((0, canneRosse), (shuriken.punteggioRosso, shuriken.punteggioBlu));
        Assert.Equal(canneRosse, controller.vittorieBlu);
        Assert.True(shuriken.shuriken.isRaccolto);
        Assert.Equal(Giocatore.ROSSO, shuriken.shuriken.giocatore);
    }
}
