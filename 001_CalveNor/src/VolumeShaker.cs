/*
 * Defines a spherical effect volume with a centre intensity, a falloff curve and a radius, which
 * this class exposes. It announces itself through EventiObserver: the register or unregister event
 * id is sent with this component as the payload. The inspector settings choose which lifecycle
 * callback sends each event, or leave it to manual calls. Separately, the class draws the radius
 * as an editor gizmo whose opacity reflects attivo.
 */
using System;
using UnityEngine;

public class VolumeShaker : MonoBehaviour
{

    [Tooltip("Indica se il volume è attivo")]
    public bool attivo;
    [Tooltip("L'effetto si misura in percentuale sul programma del bipedal")]
    [Range(0, 1)]
    public float intensitaAlCentro = 1;
    [Tooltip("Curva di attuazione dell'effetto. L'asse orizzontale va da 0 a 1 ed indica la percentuale della distanza di questo oggetto dalla fine del suo raggio. Più x è vicino a zero e più la forza del boost decade")]
    public AnimationCurve curvaFalloff = AnimationCurve.Linear(0, 0, 1, 1);
    [Tooltip("la sfera dentro la quale l'effetto si propaga con intensita massima pari a 1 e poi decada secondo la formula intensitaAlCentro*30 (in 30fps)")]
    public float raggio = 1;

    [Header("Register/Unregister")]
    [Tooltip("Attiva gli eventi OnRegisterCoda e OnUnregisterCoda, utilizzabili al di fuori dello script")]
    public bool mandaEventiObserver = true;
    [EnableIf("mandaEventiObserver")]
    [Tooltip("A cosa deve essere attaccata la registrazione dell'attributo")]
    public TipoNotificaRegister notificaRegister = TipoNotificaRegister.OnStart;
    [EnableIf("mandaEventiObserver")]
    [Tooltip("A cosa deve essere attaccata la rimozione della registrazione")]
    public TipoNotificaUnregister notificaUnregister = TipoNotificaUnregister.OnDestroy;

    [Header("AVVISO: Selezionare Mai comporta in un carico nettamente superiore")]
    public TipoGizmos disegnaGizmo = TipoGizmos.Mai;

    [EnableIf("IsPlaying")] [ButtonInspector(true, "RegistraVolume")]
    [SerializeField] private bool inspector_bottone_62;

    [SerializeField]
    [EnableIf("IsPlaying")] [ButtonInspector(true, "UnregistraVolume")]
    private bool inspector_bottone_61;

    /// <summary>
    /// Each of these checks also requires mandaEventiObserver. Clearing that flag stops every
    /// automatic register and unregister, whatever moment is selected.
    /// </summary>
    public bool IsRegisterOnStart()
    {
        return mandaEventiObserver && notificaRegister == TipoNotificaRegister.OnStart;
    }
    public bool IsRegisterOnAwake()
    {
        return mandaEventiObserver && notificaRegister == TipoNotificaRegister.OnAwake;
    }
    public bool IsRegisterOnEnable()
    {
        return mandaEventiObserver && notificaRegister == TipoNotificaRegister.OnEnable;
    }
    public bool IsRegisterManuale()
    {
        return mandaEventiObserver && notificaRegister == TipoNotificaRegister.Manuale;
    }
    public bool IsUnregisterOnDisable()
    {
        return mandaEventiObserver && notificaUnregister == TipoNotificaUnregister.OnDisable;
    }
    public bool IsUnregisterOnDestroy()
    {
        return mandaEventiObserver && notificaUnregister == TipoNotificaUnregister.OnDestroy;
    }
    public bool IsUnregisterManuale()
    {
        return mandaEventiObserver && notificaUnregister == TipoNotificaUnregister.Manuale;
    }

    private bool IsPlaying()
    {
        return Application.isPlaying;
    }

    /// <summary>
    /// notificaRegister holds one value, so at most one of Awake, OnEnable and Start registers.
    /// OnEnable runs again on every reactivation, so that choice dispatches the register event
    /// again each time.
    /// </summary>
    private void Awake()
    {
        if (IsRegisterOnAwake()) RegistraVolume();
    }

    void Start()
    {
        if (IsRegisterOnStart()) RegistraVolume();
    }

    private void OnEnable()
    {
        if (IsRegisterOnEnable()) RegistraVolume();
    }



    /// <summary>
    /// Unity also calls OnDisable when the object is destroyed, so the OnDisable choice covers
    /// destruction too.
    /// </summary>
    private void OnDisable()
    {

        if (IsUnregisterOnDisable()) UnregistraVolume();
    }
    private void OnDestroy()
    {
        if (IsUnregisterOnDestroy()) UnregistraVolume();
    }

    /// <summary>
    /// Manual calls, including the inspector button, are still gated by mandaEventiObserver. The
    /// enum value cast to int is the event id.
    /// </summary>
    public void RegistraVolume()
    {
        if (mandaEventiObserver) EventiObserver.Dispatch((int)EventiObserver.TipoEventi.ShakerVolume_RegisterCoda, this);
    }
    public void UnregistraVolume()
    {
        if (mandaEventiObserver) EventiObserver.Dispatch((int)EventiObserver.TipoEventi.ShakerVolume_UnregisterCoda, this);
    }

    /// <summary>
    /// With Sempre the gizmo is drawn even when the object is unselected. OnDrawGizmosSelected
    /// draws it for both Sempre and SoloSelected.
    /// </summary>
    private void OnDrawGizmos()
    {
        if (disegnaGizmo == TipoGizmos.Sempre) DisegnaGizmo();
    }
    private void OnDrawGizmosSelected()
    {
        if (disegnaGizmo != TipoGizmos.Mai) DisegnaGizmo();
    }

    private void DisegnaGizmo()
    {
        Color colore;

        // Orange at full alpha when active and at 0.2 alpha when not.
        if (attivo)
            colore = new Color(1f, 0.5f, 0, 1f);
        else
            colore = new Color(1f, 0.5f, 0, 0.2f);

        Utility.DisegnaCapsula(transform.position, Quaternion.identity, raggio, 0.01f, colore);
    }
    #region tipini
    public enum TipoGizmos
    {
        Mai, Sempre, SoloSelected
    }

    public enum TipoNotificaRegister
    {
        OnStart, OnEnable, OnAwake, Manuale
    }
    public enum TipoNotificaUnregister
    {
        OnDestroy, OnDisable, Manuale
    }
    #endregion
}
