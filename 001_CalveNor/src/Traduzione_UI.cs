using UnityEngine;

using SKUnityToolkit;

using System;

using UnityEngine.UI;

using TMPro;



public class Traduzione_UI : MonoBehaviour

{

    [OnValueChanged("CambiaValoreDebug")]

    [Header("Debug")]

    public bool debug;



    /// <summary>
    /// Can be changed only in edit mode.
    /// </summary>
    [Tooltip("Il valore nella stringa corrispondente alla lingua verrà usato per il testo")]

    [EnableIf(EnableIfConditions.IsEditMode)]

    public SystemLanguage lingua;





    [ButtonInspector("inspector_bottone_44", "InspectorInput", "Carica Traduzioni", "CaricalistaTraduzioniDaAsset", true)]

    [SerializeField]

    private bool inspector_bottone_44;



    [Header("Toggle Sinistra 50", order = 50)]

    [ToggleSinistra]

    public bool usaStringaGlobale;



    /// <summary>
    /// Editable only when usaStringaGlobale is on, while listaTraduzioni is editable only when it
    /// is off, so the inspector offers one translation source at a time.
    /// </summary>
    [EnableIf("usaStringaGlobale")]

    [NoLabel]

    public StringaTradotta assetTraduzione;



    [HeaderStackable]

    [EnableIf("usaStringaGlobale", false)]

    [SerializeField, Space(18)]

    private bool inspector_header_52;



    [EnableIf("usaStringaGlobale", false)]

    public ListaTraduzioni listaTraduzioni;



    private Scritta scritta;

    /// <summary>
    /// The key of the text, as the menus set it.
    /// </summary>
    public string chiave;

    /// <summary>
    /// A translated string given at run time, in place of assetTraduzione.
    /// </summary>
    public StringaTradotta stringaTradottaInput;

    /// <summary>
    /// The language of the text shown; a change of language translates it again.
    /// </summary>
    private SystemLanguage? linguaTradotta;

    private SystemLanguage LinguaCorrente => debug ? lingua : Application.systemLanguage;

    private void Start()
    {
        Traduci();
    }

    private void Update()
    {
        if (linguaTradotta != LinguaCorrente)
            Traduci();
    }

    /// <summary>
    /// Writes into the object's text the translation for the language: from the string given at
    /// run time or the asset when one is set, else from the list.
    /// </summary>
    public void Traduci()
    {
        linguaTradotta = LinguaCorrente;
        if (scritta == null)
        {
            scritta = new Scritta { gameObject = gameObject, componenti = new Scritta.Componenti() };
            scritta.AggiornaComponenti();
        }

        StringaTradotta stringa = stringaTradottaInput != null ? stringaTradottaInput : (usaStringaGlobale ? assetTraduzione : null);
        if (stringa != null)
        {
            scritta.text = stringa.GetStringaTradotta();
            return;
        }

        Traduzione scelta = null;
        foreach (Traduzione traduzione in listaTraduzioni.listaElementi)
        {
            if (traduzione.lingua == linguaTradotta)
            {
                scelta = traduzione;
                break;
            }
            if (traduzione.lingua == SystemLanguage.English)
                scelta = traduzione;
        }
        if (scelta != null)
            scritta.text = scelta.stringaTradotta;
    }



    /// <summary>
    /// Serializable so Unity saves this nested list and shows it in the inspector.
    /// </summary>
    [Serializable]

    public class ListaTraduzioni

    {

        [Reordable]

        public Traduzione[] listaElementi;

    }

}
