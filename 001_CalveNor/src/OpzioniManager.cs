/*
 * Holds the player's graphics and audio preferences, applies them to the engine, and saves them as
 * one SaveArray under the key "Opzioni" through PlayerPrefsES. At startup it first merges saved
 * values over the inspector defaults and writes the full set back, then reads that set and applies
 * it. Each setter updates its field, pushes the value to the engine where there is a hook, and
 * saves that one key, so applying all settings also rewrites storage. Listeners on
 * eventoApplicaImpostazioni run after every value has been applied.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using NaughtyAttributes;
using Sphrenic.GameServicesUmbrella.EasySavesTMPRO;
using UnityEngine.Events;
using UnityEngine.Audio;
using Com.ForbiddenByte.OSA.Core;
using UnityEngine.Rendering.Universal;

public class OpzioniManager : Singleton<OpzioniManager>
{
    [SerializeField]
    private UniversalRenderPipelineAsset impostazioniRenderPipeline;

    [Header("Preferenze")]
    public OpzioniGrafiche opzioniGrafiche;

    public OpzioniAudio opzioniAudio;

    public UnityEvent eventoApplicaImpostazioni;

    [Space]
    [SerializeField]
    [ButtonInspector(nameof(ApplicaImpostazioni))]
    private bool inspector_bottone_21;

    IEnumerator Start()
    {
        // Resumes at the end of the first frame, after it has been rendered.
        yield return new WaitForEndOfFrame();

        // Saving must come first, because it makes sure all five keys exist, so loading always
        // reads saved values.
        SalvaImpostazioni();
        CaricaImpostazioni();
    }

    #region Funzioni panel
    public void SetRenderScale(float renderScale)
    {
        opzioniGrafiche.renderScale = renderScale;
        // Changes the shared URP asset, which every camera using that asset reads.
        impostazioniRenderPipeline.renderScale = renderScale;
        SalvaOpzione("renderScale", renderScale);
    }

    public void SetFpsMassimi(int fpsMassimi)
    {
        opzioniGrafiche.fpsMassimi = fpsMassimi;
        Application.targetFrameRate = fpsMassimi;
        SalvaOpzione("fpsMassimi", fpsMassimi);
    }
    /// <summary>
    /// Truncates, so 59.9 becomes 59; this lets float-valued callbacks reach the int setter.
    /// </summary>
    public void SetFpsMassimi(float fpsMassimi) => SetFpsMassimi((int)fpsMassimi);

    public void SetVolumeGlobale(float volume)
    {
        opzioniAudio.volume = volume;
        AudioListener.volume = volume;
        SalvaOpzione("volume", volume);
    }

    public void SetVolumeMusica(float volume)
    {
        opzioniAudio.volumeMusica = volume;
        SalvaOpzione("volumeMusica", volume);
    }

    public void SetVolumeSFX(float volume)
    {
        opzioniAudio.volumeSFX = volume;
        SalvaOpzione("volumeSFX", volume);
    }

    /// <summary>
    /// A value set from the panel takes the place of the one saved, so the next launch has it.
    /// </summary>
    private void SalvaOpzione(string chiave, object valore)
    {
        // Reads the whole saved set and writes it back, so changing one option keeps the others.
        SaveArray opzioni = PlayerPrefsES.HasKey("Opzioni") ? (SaveArray)PlayerPrefsES.GetObject("Opzioni", new SaveArray()) : new SaveArray();
        opzioni.Add(chiave, valore);
        PlayerPrefsES.SetObject("Opzioni", opzioni);
    }
    #endregion

    public void ApplicaImpostazioni()
    {
        // Each setter also saves its key, so this writes all five options to storage too.
        SetRenderScale(opzioniGrafiche.renderScale);

        SetFpsMassimi(opzioniGrafiche.fpsMassimi);

        SetVolumeGlobale(opzioniAudio.volume);
        SetVolumeMusica(opzioniAudio.volumeMusica);
        SetVolumeSFX(opzioniAudio.volumeSFX);

        eventoApplicaImpostazioni.Invoke();
    }

    #region Salvataggio impostazioni
    public void SalvaImpostazioni()
    {
        SaveArray opzioniSalvate = new SaveArray();

        if (PlayerPrefsES.HasKey("Opzioni"))
            opzioniSalvate = (SaveArray)PlayerPrefsES.GetObject("Opzioni", new SaveArray());

        // Flags, in key order, which options already have a saved value.
        bool[] valoriStandardOpzioni = new bool[] { 
            opzioniSalvate.HasKey("renderScale"), 
            opzioniSalvate.HasKey("fpsMassimi"), 
            opzioniSalvate.HasKey("volume"), 
            opzioniSalvate.HasKey("volumeMusica"), 
            opzioniSalvate.HasKey("volumeSFX") };

        // A fresh set, so only these five keys are written back, and any other key stored under
        // Opzioni is dropped.
        SaveArray opzioni = new SaveArray();

        // A saved value wins over the inspector default: a saved volume of 0.8 with no saved
        // fpsMassimi and 60 in the inspector leaves volume 0.8 and fps 60. The casts expect float
        // values, and int for fpsMassimi.
        opzioniGrafiche.renderScale = valoriStandardOpzioni[0] ? (float)opzioniSalvate.Get("renderScale") : opzioniGrafiche.renderScale;
        opzioniGrafiche.fpsMassimi = valoriStandardOpzioni[1] ? (int)opzioniSalvate.Get("fpsMassimi") : opzioniGrafiche.fpsMassimi;
        opzioniAudio.volume = valoriStandardOpzioni[2] ? (float)opzioniSalvate.Get("volume") : opzioniAudio.volume;
        opzioniAudio.volumeMusica = valoriStandardOpzioni[3] ? (float)opzioniSalvate.Get("volumeMusica") : opzioniAudio.volumeMusica;
        opzioniAudio.volumeSFX = valoriStandardOpzioni[4] ? (float)opzioniSalvate.Get("volumeSFX") : opzioniAudio.volumeSFX;

        opzioni.Add("renderScale", opzioniGrafiche.renderScale);

        opzioni.Add("fpsMassimi", opzioniGrafiche.fpsMassimi);

        opzioni.Add("volume", opzioniAudio.volume);
        opzioni.Add("volumeMusica", opzioniAudio.volumeMusica);
        opzioni.Add("volumeSFX", opzioniAudio.volumeSFX);

        PlayerPrefsES.SetObject("Opzioni", opzioni);
    }

    public void CaricaImpostazioni()
    {
        // On a first run with nothing saved, the inspector values are applied, and the setters
        // save them.
        if (!PlayerPrefsES.HasKey("Opzioni"))
        {
            ApplicaImpostazioni();
            return;
        }

        SaveArray opzioni = (SaveArray)PlayerPrefsES.GetObject("Opzioni", new SaveArray());

        // A missing key keeps the current field value.
        opzioniGrafiche.renderScale = opzioni.HasKey("renderScale") ? (float)opzioni.Get("renderScale") : opzioniGrafiche.renderScale;

        opzioniGrafiche.fpsMassimi = opzioni.HasKey("fpsMassimi") ? (int)opzioni.Get("fpsMassimi") : opzioniGrafiche.fpsMassimi;

        opzioniAudio.volume = opzioni.HasKey("volume") ? (float)opzioni.Get("volume") : opzioniAudio.volume;
        opzioniAudio.volumeMusica = opzioni.HasKey("volumeMusica") ? (float)opzioni.Get("volumeMusica") : opzioniAudio.volumeMusica;
        opzioniAudio.volumeSFX = opzioni.HasKey("volumeSFX") ? (float)opzioni.Get("volumeSFX") : opzioniAudio.volumeSFX;

        ApplicaImpostazioni();
    }
    #endregion
}
