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
    /// Serializable so Unity saves this nested list and shows it in the inspector.
    /// </summary>
    [Serializable]

    public class ListaTraduzioni

    {

        [Reordable]

        public Traduzione[] listaElementi;

    }

}
