using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// A launch of the program, then a mini-game's scene loaded as the start loads it, through the
/// scene builders of the start, and fingers played in world units of the game's camera.
/// </summary>
public abstract class GiocoTest : EngineTest
{
    protected Controller controller;

    protected void Avvia()
    {
        ScenaGioco.RegistraTutte();
        controller = BootScene.Crea();
        Engine.Run(1);
    }

    /// <summary>The mode (against the CPU at that difficulty, else two players), then the game's scene by its controller's name.</summary>
    protected T Gioca<T>(Difficolta? cpu = null) where T : ControllerLivello
    {
        Avvia();
        if (cpu.HasValue)
        {
            GlobalData.instance.DifficoltaScelta(cpu.Value);
            controller.GiocoPlayerVSCPU(cpu.Value);
        }
        else
            controller.GiocoPlayerVSPlayer();
        Engine.Step();
        SceneManager.LoadScene(typeof(T).Name);
        Engine.Run(0.5f);
        return Object.FindObjectOfType<T>();
    }

    /// <summary>Frames until the condition holds, at most the seconds given.</summary>
    protected static void Finche(System.Func<bool> condizione, float secondi)
    {
        for (float t = 0; t < secondi && !condizione(); t += 0.1f)
            Engine.Run(0.1f);
    }

    /// <summary>Frames until the condition holds, which it must within the seconds given.</summary>
    protected static void Attendi(System.Func<bool> condizione, float secondi)
    {
        Finche(condizione, secondi);
        Xunit.Assert.True(condizione());
    }

    /// <summary>Frames until a point is scored, at most <paramref name="secondi"/>.</summary>
    protected static void AspettaPunto(ControllerLivello livello, float secondi)
    {
        int punti = livello.punteggioRosso + livello.punteggioBlu;
        for (float t = 0; t < secondi && livello.punteggioRosso + livello.punteggioBlu == punti; t += 1f / 60)
            Engine.Step();
    }

    /// <summary>Finger <paramref name="dito"/> down at, or moved to, that point of the world, then a tenth of a second.</summary>
    protected static void Dito(int dito, float x, float y)
    {
        Input.SetFinger(dito, Camera.main.WorldToScreenPoint(new Vector3(x, y, 0)));
        Engine.Run(0.1f);
    }

    /// <summary>Finger <paramref name="dito"/> taps that point of the world: down, then lifted.</summary>
    protected static void Tocca(int dito, float x, float y)
    {
        Dito(dito, x, y);
        Alza(dito);
    }

    protected static void Alza(int dito)
    {
        Input.LiftFinger(dito);
        Engine.Run(0.1f);
    }
}
