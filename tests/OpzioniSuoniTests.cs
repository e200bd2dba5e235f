/*
 * Boots the whole app through BootScene.Crea and checks several things: the option menu's effects
 * and their persistence, SaveManager's round trip in both encrypted and plain form, two sounds on
 * separate AudioManager channels, MusicManager fades and track changes, and a Traduzione_UI text
 * following the system language. Avvia waits one second after boot, and each test relies on that
 * wait before reaching the managers' instances.
 */
using System;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.Rendering.Universal;
using UnityEngine.UI;
using Xunit;

public class OpzioniSuoniTests : EngineTest
{
    /// <summary>
    /// Only public fields of value types and an array, the shape SaveManager is asked to write and
    /// read back.
    /// </summary>
    [Serializable]
    public class Salvataggio
    {
        public string nome;
        public int punti;
        public float[] tempi;
    }

    Controller Avvia()
    {
        Controller controller = BootScene.Crea();
        Engine.Run(1);
        return controller;
    }

    [Fact]
    public void OptionsSetInTheMenuAreAppliedSavedAndReadBackByTheNextLaunch()
    {
        Controller controller = Avvia();
        var opzioni = (MenuOpzioni)controller.controllerMenu.menuOpzioni;
        controller.controllerMenu.ApriMenuOpzioni();
        opzioni.sliderRisoluzione.value = 0.75f;
        opzioni.sliderFPSmassimi.value = 30;
        opzioni.sliderVolume.value = 0.2f;
        OpzioniManager.Instance.SetVolumeMusica(0.4f);
        OpzioniManager.Instance.SetVolumeSFX(0.6f);
        Assert.Equal(30, Application.targetFrameRate);
        Assert.Equal(0.2f, AudioListener.volume);

        // Reset and boot again, so the second half can only see what the first half saved.
        Engine.Reset();
        Avvia();
        OpzioniManager gestore = OpzioniManager.Instance;
        Assert.Equal(0.75f, gestore.opzioniGrafiche.renderScale);
        Assert.Equal(30, Application.targetFrameRate);
        Assert.Equal((0.2f, 0.4f, 0.6f), (gestore.opzioniAudio.volume, gestore.opzioniAudio.volumeMusica, gestore.opzioniAudio.volumeSFX));
        Assert.Equal(0.2f, AudioListener.volume);
    }

    [Fact]
    public void SaveManagerSavesLoadsReportsAndDeletesInTheSaveFolder()
    {
        SaveManager.Inizializza();
        var dati = new Salvataggio { nome = "rosso", punti = 7, tempi = new[] { 1.5f, 2f } };
        foreach (bool criptato in new[] { true, false })
        {
            string scritto = SaveManager.Salva("partita", dati, criptato);
            // The encrypted form must not contain the plain name, while the plain form must.
            Assert.Equal(criptato, !scritto.Contains("rosso"));
            Salvataggio letto = SaveManager.Carica<Salvataggio>("partita", criptato);
            Assert.Equal((dati.nome, dati.punti), (letto.nome, letto.punti));
            Assert.Equal(dati.tempi, letto.tempi);
        }
        Assert.True(SaveManager.Esiste("partita", false));
        // A plain save lands in dataPath as a file named exactly as its key.
        Assert.True(File.Exists(Path.Combine(dataPath, "partita")));
        Assert.True(SaveManager.Cancella("partita", false));
        Assert.False(SaveManager.Esiste("partita", false));

        SaveManager.Salva("altro", dati);
        SaveManager.CancellaTutto();
        Assert.Empty(Directory.GetFiles(dataPath));
        // A key never saved makes Carica throw some IOException rather than return a default.
        Assert.ThrowsAny<IOException>(() => SaveManager.Carica<Salvataggio>("mai"));
    }

    [Fact]
    public void TwoSoundsAtOncePlayOnTwoChannelsWithTheirPitchAndVolume()
    {
        Avvia();
        AudioClip uno = AudioClip.Create("uno", 44100, 1, 44100, false), due = AudioClip.Create("due", 44100, 1, 44100, false);
        // The test reads the second and fourth arguments back as pitch and volume on the channel.
        AudioManager.Instance.Play(uno, 1.2f, 0, 0.5f, -1);
        AudioManager.Instance.Play(due, 1, 0, 0.8f, -1);
        AudioSource[] canali = AudioManager.Instance.GetComponentsInChildren<AudioSource>();
        AudioSource primo = Array.Find(canali, c => c.clip == uno), secondo = Array.Find(canali, c => c.clip == due);
        Assert.NotSame(primo, secondo);
        Assert.True(primo.isPlaying && secondo.isPlaying);
        Assert.Equal((1.2f, 0.5f, 0.8f), (primo.pitch, primo.volume, secondo.volume));
    }

    [Fact]
    public void MusicFadesInPausesResumesChangesTrackAndStops()
    {
        Avvia();
        MusicManager musica = MusicManager.Istanza;
        AudioSource sorgente = musica.audioSource;
        musica.Play("Tema", 1);
        Engine.Run(0.5f);
        Assert.Equal("Tema", sorgente.clip.name);
        // Halfway through a one-second fade in, the volume is somewhere between its ends.
        Assert.InRange(sorgente.volume, 0.2f, 0.8f);
        Engine.Run(1);
        Assert.Equal(1f, sorgente.volume, 2);

        musica.Pausa(0.5f);
        Engine.Run(1);
        Assert.False(sorgente.isPlaying);
        musica.Riprendi(0.5f);
        Engine.Run(1);
        Assert.True(sorgente.isPlaying);

        bool cambiata = false;
        musica.CambiaTraccia("Finale", 0.5f, 0.5f, false, () => cambiata = true);
        Engine.Run(0.3f);
        // After 0.3 seconds the old clip is still on; the callback and the new clip come only
        // later.
        Assert.Equal("Tema", sorgente.clip.name);
        Engine.Run(2);
        Assert.True(cambiata);
        Assert.Equal("Finale", sorgente.clip.name);

        musica.ImpostaVolumeMassimo(80);
        Engine.Step();
        // The maximum is given as a percentage: 80 becomes a volume of 0.8 after one frame.
        Assert.Equal(0.8f, sorgente.volume, 3);
        musica.Stop();
        Engine.Run(0.5f);
        Assert.False(sorgente.isPlaying);
    }

    [Fact]
    public void ATranslatedTextFollowsTheLanguageAndFallsBackToEnglish()
    {
        var oggetto = new GameObject("Testo");
        // Kept inactive while the component and its list are set, so the list is in place when it
        // is enabled.
        oggetto.SetActive(false);
        TMP_Text testo = oggetto.AddComponent<TextMeshProUGUI>();
        Traduzione_UI traduzione = oggetto.AddComponent<Traduzione_UI>();
        traduzione.listaTraduzioni.listaElementi = new[]
        {
            new Traduzione { lingua = SystemLanguage.Italian, stringaTradotta = "Gioca" },
            new Traduzione { lingua = SystemLanguage.English, stringaTradotta = "Play" },
        };
        Application.systemLanguage = SystemLanguage.Italian;
        oggetto.SetActive(true);
        Engine.Step();
        Assert.Equal("Gioca", testo.text);

        // There is no Spanish entry, so the English one is used, and the change is picked up on
        // the next frame without re-enabling.
        Application.systemLanguage = SystemLanguage.Spanish;
        Engine.Step();
        Assert.Equal("Play", testo.text);

        StringaTradotta vuota = ScriptableObject.CreateInstance<StringaTradotta>();
        // A translated string with no entries answers the literal ERROR.
        Assert.Equal("ERROR", vuota.GetStringaTradotta());
    }
}
