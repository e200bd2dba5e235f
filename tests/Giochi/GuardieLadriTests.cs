using System.Linq;
using UnityEngine;
using Xunit;
using Ruolo = PersonaggioGuardieLadri.TipoGuardieLadri;

public class GuardieLadriTests : GiocoTest
{
    /// <summary>The guard's finger goes down on its half and drags towards the thief until the guard has scored.</summary>
    void Cattura(ControllerGuardieLadri gioco, int dito, float y)
    {
        int punti = gioco.punteggioRosso + gioco.punteggioBlu;
        Dito(dito, 0, y);
        Dito(dito, 0, y - Mathf.Sign(y));
        Finche(() => gioco.punteggioRosso + gioco.punteggioBlu > punti, 8);
        Alza(dito);
    }

    [Fact]
    public void TheGuardCatchesTheThiefScoresTheRolesSwapAndTheGuardWins()
    {
        ControllerGuardieLadri gioco = Gioca<ControllerGuardieLadri>();
        gioco.punteggioPerVincere = 2;
        gioco.sogliaSpawnMoneta = 1000; // no coins: only the catches score here
        PersonaggioGuardieLadri rosso = gioco.personaggioRosso, blu = gioco.personaggioBlu;
        Vector3 partenzaRosso = rosso.transform.position, partenzaBlu = blu.transform.position;
        Engine.Run(0.5f);
        Assert.Equal((Ruolo.Guardia, Ruolo.Ladro), (rosso.ruolo, blu.ruolo));

        // Red, the guard, runs up into blue: red scores and the match ends.
        Cattura(gioco, 1, -3);
        Assert.Equal((1, 0), (gioco.punteggioRosso, gioco.punteggioBlu));
        Assert.Equal(1, controller.vittorieRosse);
        Assert.False(gioco.vinto);

        // After the fade the roles are swapped and both are back in their places; blue, now the guard, runs down into red.
        Engine.Run(1.5f);
        Assert.Equal((Ruolo.Ladro, Ruolo.Guardia), (rosso.ruolo, blu.ruolo));
        Assert.Equal(partenzaRosso, rosso.transform.position);
        Assert.Equal(partenzaBlu, blu.transform.position);
        Cattura(gioco, 2, 3);
        Assert.Equal((1, 1), (gioco.punteggioRosso, gioco.punteggioBlu));

        // Red is the guard again, and its second catch wins.
        Engine.Run(1.5f);
        Assert.Equal((Ruolo.Guardia, Ruolo.Ladro), (rosso.ruolo, blu.ruolo));
        Cattura(gioco, 1, -3);
        Assert.Equal((2, 1), (gioco.punteggioRosso, gioco.punteggioBlu));
        Assert.True(gioco.vinto);
        Engine.Run(1);
        Assert.True(controller.vinto);
        Assert.Equal(2, controller.vittorieRosse);
    }

    [Fact]
    public void TheThiefCollectingACoinScoresAndWins()
    {
        ControllerGuardieLadri gioco = Gioca<ControllerGuardieLadri>();
        gioco.punteggioPerVincere = 1;
        PersonaggioGuardieLadri rosso = gioco.personaggioRosso, blu = gioco.personaggioBlu;

        // A coin comes out at a spot away from red, the guard standing still.
        Transform moneta = null;
        Finche(() => (moneta = gioco.poolMonete.Posizioni.FirstOrDefault(m => Vector3.Distance(m.position, rosso.transform.position) > 1)) != null, 8);
        Assert.NotNull(moneta);

        // Blue's finger goes down on blue's half and drags towards the coin until blue runs over it.
        Dito(2, 0, 2.5f);
        for (float t = 0; t < 8 && gioco.punteggioBlu == 0; t += 0.1f)
        {
            Vector2 verso = (moneta.position - blu.transform.position).normalized;
            Dito(2, verso.x, 2.5f + verso.y);
        }
        Alza(2);
        Assert.Equal((0, 1), (gioco.punteggioRosso, gioco.punteggioBlu));
        Assert.True(gioco.vinto);
        Engine.Run(1);
        Assert.True(controller.vinto);
        Assert.Equal(1, controller.vittorieBlu);
    }

    [Fact]
    public void AgainstTheCpuBlueTheThiefCollectsCoinsByItselfAndAFingerOnBluesHalfMovesNothing()
    {
        ControllerGuardieLadri gioco = Gioca<ControllerGuardieLadri>(Difficolta.Hard);
        PersonaggioGuardieLadri rosso = gioco.personaggioRosso, blu = gioco.personaggioBlu;
        Engine.Run(0.5f);
        Assert.True(gioco.CPU);
        Assert.True(blu.CPU);
        Assert.False(rosso.CPU);

        Vector3 partenzaRosso = rosso.transform.position;
        Dito(1, 0, 2.5f);
        Dito(1, 1, 2.5f);
        Assert.Equal(partenzaRosso, rosso.transform.position);
        // Within the 30-second match: an idle guard and its torch can keep the thief off a coin for a while.
        Finche(() => gioco.punteggioBlu > 0, 28);
        Alza(1);
        Assert.Equal(partenzaRosso, rosso.transform.position);
        Assert.Equal(0, gioco.punteggioRosso);
        Assert.True(gioco.punteggioBlu > 0, "blue's thief took a coin");
        Assert.Equal(gioco.punteggioBlu, controller.vittorieBlu);
    }

    [Fact]
    public void TheThiefShowsInTheGuardsBeamAndFadesOutOfIt()
    {
        ControllerGuardieLadri gioco = Gioca<ControllerGuardieLadri>();
        gioco.sogliaSpawnMoneta = 1000;
        PersonaggioGuardieLadri blu = gioco.personaggioBlu;
        Engine.Run(0.5f);
        Assert.Equal(0.25f, blu.rendererBusto.color.a);

        // Blue, the thief, runs down into the beam of red's torch, which points up at it.
        Dito(2, 0, 2.5f);
        Dito(2, 0, 1.5f);
        Finche(() => blu.isColpitoDalFascio, 5);
        Alza(2);
        Assert.True(blu.isColpitoDalFascio && !blu.isInOmbra);
        Assert.Equal(1f, blu.rendererBusto.color.a);
        Assert.True(blu.gocceSudore.isPlaying);

        // Back up out of it, the thief fades into the dark again.
        Dito(2, 0, 2.5f);
        Dito(2, 0, 3.5f);
        Finche(() => !blu.isColpitoDalFascio, 5);
        Alza(2);
        Assert.Equal(0.25f, blu.rendererBusto.color.a);
        Assert.False(blu.gocceSudore.isPlaying);
        Assert.Equal((0, 0), (gioco.punteggioRosso, gioco.punteggioBlu));
    }
}
