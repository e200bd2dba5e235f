using System.Linq;
using Com.CalveNor.TwoPlayers.Services;
using UnityEngine;
using Xunit;

public class DiscoDanceTests : GiocoTest
{
    /// <summary>
    /// Frames until one of that dancer's notes on its way is within <paramref name="distanza"/>
    /// of the middle of one of its pads, but farther than <paramref name="minimo"/> (and not past
    /// it by more than a fifth of a unit), at most the seconds given: that note and that pad, else
    /// nulls.
    /// </summary>
    static (NotaDiscoDance, PedanaDiscoDance) NotaSullaPedana(GiocatoreDiscoDance ballerino, float distanza, float secondi, float minimo = 0)
    {
        for (float t = 0; t < secondi; t += 1f / 60)
        {
            foreach (PedanaDiscoDance pedana in new[] { ballerino.pedanaSinistra, ballerino.pedanaDestra })
            {
                Vector3 centro = pedana.transform.position;
                NotaDiscoDance nota = Object.FindObjectsOfType<NotaDiscoDance>().FirstOrDefault(n => n.attivo && n.giocatore == ballerino.giocatore
                    && Mathf.Abs(n.transform.position.x - centro.x) < 0.01f
                    && Mathf.Abs(n.transform.position.y) - Mathf.Abs(centro.y) < 0.2f && Mathf.Abs(n.transform.position.y - centro.y) < distanza && Mathf.Abs(n.transform.position.y - centro.y) > minimo);
                if (nota != null)
                    return (nota, pedana);
            }
            Engine.Step();
        }
        return (null, null);
    }

    /// <summary>Finger 1 pressed on the pad and lifted.</summary>
    static void Premi(PedanaDiscoDance pedana)
    {
        Dito(1, pedana.transform.position.x, pedana.transform.position.y);
        Alza(1);
    }

    [Fact]
    public void RedTapsThePadsInTimeAndScoresAndBlueMissesANoteAndTakesATomato()
    {
        ControllerDiscoDance disco = Gioca<ControllerDiscoDance>();
        Assert.False(disco.CPU);
        Assert.True(disco.tuttiPoolInizializzati);
        Assert.True(disco.musica.isPlaying);

        // A tap with no note in reach takes nothing.
        Premi(disco.giocatoreRosso.pedanaSinistra);
        Assert.Equal((0, 0), (disco.punteggioRosso, disco.punteggioBlu));

        PedanaDiscoDance pedana = NotaSullaPedana(disco.giocatoreRosso, 0.2f, 5).Item2;
        Assert.NotNull(pedana);
        Premi(pedana);
        Assert.Equal(1, disco.punteggioRosso);
        Assert.Equal(1, controller.vittorieRosse);

        // The note taken shrinks away, and the floor pulses as it vanishes.
        Engine.Run(0.2f);
        Assert.True(disco.scriptPulsazioni.transform.localScale.x > 0, "the floor pulses");

        // Blue lets its notes go by: the first one past its pad brings a tomato flying at blue.
        PoolSystem pomodori = disco.giocatoreBlu.poolPomodori;
        for (float t = 0; t < 5 && pomodori.attiviInGioco == 0; t += 1f / 60)
            Engine.Step();
        Assert.Equal(1, pomodori.attiviInGioco);
        Assert.Equal(0, disco.punteggioBlu);
        Assert.Equal(0, disco.giocatoreRosso.poolPomodori.attiviInGioco);
        Transform pomodoro = pomodori.pezziInGioco[0].transform;
        float distanza = Vector3.Distance(pomodoro.position, disco.giocatoreBlu.transform.position);
        Engine.Run(0.1f);
        Assert.True(Vector3.Distance(pomodoro.position, disco.giocatoreBlu.transform.position) < distanza, "the tomato flies at blue's dancer");
        Engine.Run(0.5f);
        Assert.False(pomodoro.gameObject.activeSelf);
    }

    [Fact]
    public void AtTheSongsEndRedWhoTookEveryNoteWins()
    {
        ControllerDiscoDance disco = Gioca<ControllerDiscoDance>();
        for (float t = 0; t < 40 && !disco.vinto; t += 0.2f)
        {
            PedanaDiscoDance pedana = NotaSullaPedana(disco.giocatoreRosso, 0.2f, 0.2f).Item2;
            if (pedana != null)
                Premi(pedana);
        }
        Assert.True(disco.vinto);
        Assert.False(disco.musica.isPlaying);
        Assert.True(disco.punteggioRosso >= 15, $"red took {disco.punteggioRosso} notes");
        Assert.Equal(0, disco.punteggioBlu);
        Engine.Run(1.1f);
        Assert.True(controller.vinto);
        Assert.Contains(EventManager.Instance.inviati, e => e.nome == "game_winner" && (string)e.parametri["winner"] == "ROSSO");
    }

    [Fact]
    public void AgainstTheCpuBlueDancesByItselfAndAFingerOnBluesPadTakesNothing()
    {
        ControllerDiscoDance disco = Gioca<ControllerDiscoDance>(Difficolta.Hard);
        Assert.True(disco.CPU);
        Engine.Run(10);
        Assert.True(disco.punteggioBlu >= 5, $"the CPU took {disco.punteggioBlu} notes");
        Assert.Equal(0, disco.punteggioRosso);

        // A note within reach of blue's pad, not yet where the CPU presses: a finger there does not take it.
        (NotaDiscoDance nota, PedanaDiscoDance pedana) = NotaSullaPedana(disco.giocatoreBlu, 0.45f, 5, 0.35f);
        Assert.NotNull(nota);
        int punteggioBlu = disco.punteggioBlu;
        Input.SetFinger(2, Camera.main.WorldToScreenPoint(pedana.transform.position));
        Engine.Step();
        Assert.True(nota.attivo);
        Assert.Equal(punteggioBlu, disco.punteggioBlu);
        Alza(2);
    }
}
