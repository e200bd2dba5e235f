using UnityEngine;
using Xunit;

public class PitturaTests : GiocoTest
{
    /// <summary>Red's joystick's centre, in red's strip below the floor.</summary>
    static readonly Vector2 joystickRosso = new Vector2(0, -4.55f);

    static GiocatorePittura Rosso(ControllerPittura pittura) => pittura.rulloRosso.GetComponent<GiocatorePittura>();
    static GiocatorePittura Blu(ControllerPittura pittura) => pittura.rulloBlu.GetComponent<GiocatorePittura>();

    /// <summary>Red's finger on red's stick, pushed that way for those seconds (a tenth at a time).</summary>
    static void SpingiRosso(Vector2 direzione, float secondi)
    {
        Vector2 punto = joystickRosso + direzione.normalized * 0.4f;
        for (float t = 0; t < secondi; t += 0.1f)
            Dito(1, punto.x, punto.y);
    }

    /// <summary>
    /// Frames until the power-up is over, which is after the time it has left (later if one more
    /// of the kind comes up under the roller meanwhile, which starts its time over).
    /// </summary>
    static void AspettaFinePowerUp(System.Func<bool> attivo, float rimanente)
    {
        Engine.Run(rimanente - 0.3f);
        Assert.True(attivo());
        for (float t = 0; t < 5 && attivo(); t += 0.1f)
            Engine.Run(0.1f);
        Assert.False(attivo());
    }

    static void AspettaFine(ControllerPittura pittura)
    {
        for (float t = 0; t < 25 && !pittura.vinto; t += 0.1f)
            Engine.Run(0.1f);
    }

    [Fact]
    public void RedPaintsMoreOfTheFloorThanBlueBeforeTheTimeIsUpAndWins()
    {
        ControllerPittura pittura = Gioca<ControllerPittura>();
        GiocatorePittura rosso = Rosso(pittura), blu = Blu(pittura);
        Assert.False(pittura.CPU);
        Assert.True(pittura.matchInCorso);

        // Red rolls up, across and back down the floor; blue leaves their roller where it is.
        Dito(1, joystickRosso.x, joystickRosso.y);
        foreach (Vector2 direzione in new[] { Vector2.up, Vector2.right, Vector2.down, Vector2.left, Vector2.left, Vector2.up, Vector2.right })
            SpingiRosso(direzione, 1);
        Alza(1);
        Engine.Run(0.2f);
        Assert.True(rosso.PunteggioInGame > 500 && rosso.PunteggioInGame > blu.PunteggioInGame, $"red {rosso.PunteggioInGame}, blue {blu.PunteggioInGame}");
        Assert.True(rosso.InPossesso);
        Assert.Equal(1.2f, pittura.rulloRosso.localScale.x, 3);
        Assert.Equal((0, 0), (pittura.punteggioRosso, pittura.punteggioBlu));
        Assert.False(pittura.vinto);

        AspettaFine(pittura);
        Assert.True(pittura.timer >= pittura.durataPartita);
        Assert.False(pittura.matchInCorso);
        Assert.True(rosso.PunteggioInGame > blu.PunteggioInGame);
        Assert.Equal((1, 0), (pittura.punteggioRosso, pittura.punteggioBlu));
        Assert.Equal(1, controller.vittorieRosse);
        Engine.Run(1.5f);
        Assert.True(controller.vinto);

        // Once the time is up the rollers paint no more.
        int pixelRossi = rosso.PunteggioInGame;
        Dito(1, joystickRosso.x, joystickRosso.y + 0.4f);
        Engine.Run(1);
        Assert.Equal(pixelRossi, rosso.PunteggioInGame);
    }

    /// <summary>
    /// Red drives at each power-up that comes, each of the type given, until red has one (a box
    /// that comes up under blue's roller is blue's); the power-up taken changes red's roller as its
    /// type says, for its time.
    /// </summary>
    [Theory]
    [InlineData(PitturaPowerUp.TipoPowerUp.Velocita)]
    [InlineData(PitturaPowerUp.TipoPowerUp.Ingrandimento)]
    [InlineData(PitturaPowerUp.TipoPowerUp.Bomba)]
    public void APowerUpRedsRollerRunsIntoChangesTheRoller(PitturaPowerUp.TipoPowerUp tipoDato)
    {
        ControllerPittura pittura = Gioca<ControllerPittura>();
        GiocatorePittura rosso = Rosso(pittura);
        RulloPittura rullo = rosso.rullo;
        Transform elementi = Livello.Istanza.elementi;
        Assert.False(pittura.boxPowerUp.gameObject.activeSelf);

        // Blue parks their roller in the floor's upper left corner, out of red's way.
        Dito(2, 0, 4.55f);
        for (int i = 0; i < 20; i++)
            Dito(2, -0.3f, 4.85f);
        Alza(2);
        // The first power-up comes now, of the type given, as the controller brings one.
        pittura.powerUp = new GameObject("PowerUp").AddComponent<PitturaPowerUp>();
        pittura.powerUp.transform.SetParent(elementi);
        pittura.powerUp.Crea(tipoDato);
        Dito(1, joystickRosso.x, joystickRosso.y);

        // Red's roller's power-up, told by what it does: faster, bigger, or one more explosion of
        // red's among the level's elements.
        int EsplosioniRosse()
        {
            int n = 0;
            for (int i = 0; i < elementi.childCount; i++)
                if (elementi.GetChild(i).name.StartsWith("EsplosioneROSSO")) n++;
            return n;
        }
        PitturaPowerUp.TipoPowerUp? Preso(int esplosioni) => rullo.powerUpVelocita ? PitturaPowerUp.TipoPowerUp.Velocita
            : rullo.powerUpIngrandimento ? PitturaPowerUp.TipoPowerUp.Ingrandimento
            : EsplosioniRosse() > esplosioni ? PitturaPowerUp.TipoPowerUp.Bomba
            : null;
        PitturaPowerUp.TipoPowerUp? tipo = null;
        int pixelPrima = 0;
        for (float t = 0; t < 12 && tipo == null; t += 0.1f)
        {
            pixelPrima = rosso.PunteggioInGame;
            int esplosioni = EsplosioniRosse();
            if (pittura.powerUpInCampo)
            {
                Assert.True(pittura.boxPowerUp.gameObject.activeSelf);
                pittura.powerUp.tipoPowerUp = tipoDato;
                SpingiRosso((Vector2)(pittura.boxPowerUp.transform.position - rullo.meshRullo.position), 0.1f);
            }
            else
                Dito(1, joystickRosso.x, joystickRosso.y);
            tipo = Preso(esplosioni);
        }
        Assert.Equal(tipoDato, tipo);
        Alza(1);
        Assert.False(pittura.powerUpInCampo);
        Assert.False(pittura.boxPowerUp.gameObject.activeSelf);

        switch (tipo)
        {
            case PitturaPowerUp.TipoPowerUp.Velocita:
                // Pushed harder, red's roller, at rest, picks up speed toward the floor's middle
                // faster than without it (some 1.8 after three tenths of a second).
                Dito(1, joystickRosso.x, joystickRosso.y);
                Engine.Run(1.5f);
                SpingiRosso(-rullo.myRigid.position, 0.3f);
                Assert.True(rullo.myRigid.velocity.magnitude > 2.5f, $"speed {rullo.myRigid.velocity.magnitude}");
                Alza(1);
                AspettaFinePowerUp(() => rullo.powerUpVelocita, rullo.durataVelocita - rullo.timerVelocita);
                break;
            case PitturaPowerUp.TipoPowerUp.Ingrandimento:
                // Bigger, red's roller paints a stroke as much wider.
                Assert.Equal(1.8f, rullo.meshRullo.localScale.x, 3);
                Assert.Equal(0.6f * 1.8f, rullo.trail.startWidth, 3);
                AspettaFinePowerUp(() => rullo.powerUpIngrandimento, rullo.durataIngrandimento - rullo.timerIngrandimento);
                Assert.Equal(1, rullo.meshRullo.localScale.x, 3);
                Assert.Equal(0.6f, rullo.trail.startWidth, 3);
                break;
            case PitturaPowerUp.TipoPowerUp.Bomba:
                // The bomb splashes red all round red's roller (a disc of 1.2, some 450 counted
                // pixels, part of it red already, less where the floor's edge cuts it).
                Engine.Run(0.2f);
                Assert.True(rosso.PunteggioInGame - pixelPrima > 50, $"red {pixelPrima} then {rosso.PunteggioInGame}");
                break;
        }
    }

    [Fact]
    public void AgainstTheCpuBluesRollerPaintsByItselfAndWinsOverAnIdleRed()
    {
        ControllerPittura pittura = Gioca<ControllerPittura>(Difficolta.Hard);
        GiocatorePittura rosso = Rosso(pittura), blu = Blu(pittura);
        Assert.True(pittura.CPU);
        Assert.True(blu.CPU);
        Assert.False(rosso.CPU);
        Vector2 partenza = blu.rullo.myRigid.position;

        float distanza = 0;
        for (float t = 0; t < 5; t += 0.1f)
        {
            Engine.Run(0.1f);
            distanza = Mathf.Max(distanza, Vector2.Distance(partenza, blu.rullo.myRigid.position));
        }
        Assert.True(distanza > 1, "blue's roller went away from its start");
        Assert.True(blu.PunteggioInGame > 300, $"blue {blu.PunteggioInGame}");
        // Red's roller paints only its place, where blue's pushes it and what a power-up under it
        // gives.
        Assert.True(rosso.PunteggioInGame < blu.PunteggioInGame, $"red {rosso.PunteggioInGame}, blue {blu.PunteggioInGame}");

        AspettaFine(pittura);
        Assert.Equal((0, 1), (pittura.punteggioRosso, pittura.punteggioBlu));
        Assert.Equal(1, controller.vittorieBlu);
    }
}
