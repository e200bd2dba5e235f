using UnityEngine;

/// <summary>
/// A cat paw's slot over the mice's track, as the mice read it to dodge: the cat (giocatore, the
/// level), whose sleeve manicaId holds the paw, where the paw is, the way it comes in and where it
/// means to strike (intenzione).
/// </summary>
public class CasellaZampa
{
    public ControllerTopolini giocatore;
    public int manicaId;
    public ZampaGatto zampaGatto;

    /// <summary>The paw that means to strike here.</summary>
    public ZampaGatto intenzione => zampaGatto;

    public Transform posizioneZampa => zampaGatto.zampa;

    /// <summary>The way the paw comes in, from out of the track to its middle.</summary>
    public Vector2 direzioneZampa => ((Vector2)(zampaGatto.posizioneCentrale.position - zampaGatto.posizioneFuori.position)).normalized;
}
