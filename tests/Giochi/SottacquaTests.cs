using UnityEngine;
using Xunit;

public class SottacquaTests : GiocoTest
{
    static bool Indietro(ControllerSottacqua sottacqua, PesceSottacqua pesce)
        => pesce.transform.position.x < sottacqua.posizioneBordoSinistro.position.x;

    [Fact]
    public void RedSwimsThroughTheGapsBluesIdleFishIsHitAndFallsBehindAndRedWins()
    {
        ControllerSottacqua sottacqua = Gioca<ControllerSottacqua>();
        // From now on every block is the scene's first easy one, open from 1 to 4 in each half:
        // blue's fish, left where it starts (4 up), is in the way of its coral.
        GameObject blocco = sottacqua.prefabBlocchiFacili[0];
        sottacqua.prefabBlocchiFacili = sottacqua.prefabBlocchiMedi = sottacqua.prefabBlocchiDifficili = new[] { blocco };
        foreach (Transform vecchio in sottacqua.containerBlocchi)
            Object.Destroy(vecchio.gameObject);

        // Red's finger held on the screen 1 right of its middle and 2.5 down, in the gaps' line.
        Dito(1, sottacqua.containerCamera.position.x + 1, -2.5f);
        for (float t = 0; t < 15 && sottacqua.canTap; t += 0.1f)
            Engine.Run(0.1f);

        Assert.Equal((1, 0), (sottacqua.punteggioRosso, sottacqua.punteggioBlu));
        Assert.Equal(1, controller.vittorieRosse);
        Assert.True(sottacqua.containerCamera.position.x > 1, "the screen scrolled");
        Assert.Equal(sottacqua.vitaMassima, sottacqua.pesceRosso.vita);
        Assert.False(Indietro(sottacqua, sottacqua.pesceRosso));
        Assert.True(sottacqua.pesceBlu.vita < sottacqua.vitaMassima, "blue's fish was hit");
        Assert.True(sottacqua.pesceBlu.vita == 0 || Indietro(sottacqua, sottacqua.pesceBlu));
        Alza(1);
        Engine.Run(1.5f);
        Assert.True(sottacqua.vinto);
        Assert.True(controller.vinto);
    }

    [Fact]
    public void TheCpuFishSwimsByItselfAndWinsWhenRedsIdleFishIsLeftBehind()
    {
        ControllerSottacqua sottacqua = Gioca<ControllerSottacqua>(Difficolta.Hard);
        Assert.True(sottacqua.CPU);
        Transform blu = sottacqua.pesceBlu.transform;
        // It started in the middle of its half.
        Assert.True(blu.position.x - sottacqua.containerCamera.position.x > 0.3f, "the CPU's fish swam ahead by itself");

        // A finger held on blue's half near the screen's left edge: the CPU's fish does not follow it.
        Dito(2, sottacqua.containerCamera.position.x - 4, 6);
        float bluY = blu.position.y, spostamentoY = 0;
        for (float t = 0; t < 15 && sottacqua.canTap; t += 0.1f)
        {
            Engine.Run(0.1f);
            spostamentoY = Mathf.Max(spostamentoY, Mathf.Abs(blu.position.y - bluY));
        }
        Alza(2);
        Assert.True(spostamentoY > 0.5f, "it swam up or down toward a gap");
        Assert.Equal((0, 1), (sottacqua.punteggioRosso, sottacqua.punteggioBlu));
        Assert.Equal(1, controller.vittorieBlu);
        Assert.True(sottacqua.pesceRosso.vita == 0 || Indietro(sottacqua, sottacqua.pesceRosso));
    }
}
