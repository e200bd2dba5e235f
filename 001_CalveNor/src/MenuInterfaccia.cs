/*
 * Base for every menu screen: it holds the screen's Transizione and CanvasGroup and sends Entra,
 * Esci and Chiudi through the transition, where Chiudi does nothing unless a subclass overrides
 * it. The gioco property searches the scene for the ControllerMenu on every read.
 */
using Pelsanex.Servicios.Ficheros;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MenuInterfaccia : MonoBehaviour
{
    public TipoMenu tipoMenu;
    public bool canUseBackButton = false;
    public Transizione transizione;
    public CanvasGroup canvasGroup;

    /// <summary>
    /// The inspector button runs PrendiReferences, which fills canvasGroup and adds this screen to
    /// the controller's menu list if it is not already there.
    /// </summary>
    [SerializeField, ButtonInspector(nameof(PrendiReferences), "Get References", "Prendi Reference")]
    bool inspector_bottone_13;
    [SerializeField, SpaceStackable(-10f)]
    bool inspector_spaceAttribute_14;

    private ControllerMenu controllerMenu;

    /// <summary>
    /// What the screens reach of the game: its menus, its ads, its mode.
    /// </summary>
    protected ControllerMenu gioco => PrendiControllerMenu();
    /// <summary>
    /// Unity calls Reset when the component is added or reset in the editor.
    /// </summary>
    private void Reset()
    {
        canvasGroup = this.GetComponent<CanvasGroup>();
    }

    private void PrendiReferences()
    {
        canvasGroup = this.GetComponent<CanvasGroup>();

        if (controllerMenu == null)
        {
            controllerMenu = FindObjectOfType<ControllerMenu>();
        }

        print("ciao sto impostando: " + gameObject.name);
        if (controllerMenu.menu.Contains(this) == false)
        {
            controllerMenu.menu.Add(this);
        }
    }

    /// <summary>
    /// Searches the scene on every call rather than using the cached controllerMenu field.
    /// </summary>
    public ControllerMenu PrendiControllerMenu()
    {
        return FindObjectOfType<ControllerMenu>();
    }

    public void Esci(Action callback = default)
    {
        transizione.IniziaEsci(this, callback);
    }

    public virtual void Entra(Action callback = default)
    {
        transizione.IniziaEntra(gameObject, callback);
    }

    public virtual void Chiudi()
    {

    }

    /// <summary>
    /// Shows or hides the screen through its CanvasGroup and turns the scene's EventSystem on or
    /// off with it, so hiding any one screen stops UI input everywhere until a screen is shown
    /// again.
    /// </summary>
    public void SetInterazione(bool valore)
    {
        canvasGroup.interactable = valore;
        canvasGroup.alpha = valore ? 1 : 0;
        canvasGroup.blocksRaycasts = valore;
        EventSystem sistemaEventi = FindObjectOfType<EventSystem>();

        // With no EventSystem in the scene, only the CanvasGroup changes.
        if (sistemaEventi == null)
            return;

        sistemaEventi.enabled = valore;
    }
}
