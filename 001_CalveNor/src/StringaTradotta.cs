/*
 * A ScriptableObject asset that holds one text in several languages and returns the entry for the
 * system language, or for the inspector-chosen language when debug is on, with English as the
 * fallback.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "LanlaTro/Stringa tradotta", fileName = "stringa")]
public class StringaTradotta : ScriptableObject
{
    [Header("DEBUG")]
    public bool debug;

    [EnableIf(nameof(debug))]
    [Tooltip("Seleziona una lingua troppo visibile per effettuare il test, poi cambia lingua")]

    public SystemLanguage lingua;

    [Reordable]
    [Header("TRADUZIONI DISPONIBILI")]
    public Traduzione[] listaTraduzioni;


    public string GetStringaTradotta()
    {
        int indice = -1;
        SystemLanguage linguaCorrente = debug ? lingua : Application.systemLanguage;

        // An exact language match ends the search. An English entry is only remembered as a
        // fallback, and a later English entry replaces an earlier one. With neither, the result is
        // ERROR.
        for (int i = 0; i < listaTraduzioni.Length; i++)
        {
            if (listaTraduzioni[i].lingua == linguaCorrente)
            {
                indice = i;
                break;
            }
            else if (listaTraduzioni[i].lingua == SystemLanguage.English)
            {
                indice = i;
            }
        }

        return indice == -1 ? "ERROR" : listaTraduzioni[indice].stringaTradotta;
    }

    public int GetResize()
    {
        if (listaTraduzioni.Length == 0) return 0;

        int indice = -1;
        SystemLanguage linguaCorrente = debug ? lingua : Application.systemLanguage;

        for (int i = 0; i < listaTraduzioni.Length; i++)
        {
            if (listaTraduzioni[i].lingua == linguaCorrente)
            {
                indice = i;
                break;
            }
            else if (listaTraduzioni[i].lingua == SystemLanguage.English)
            {
                indice = i;
            }
        }

        // Same lookup, except that with no match and no English it falls back to the first entry,
        // and an empty list returns 0.
        return indice >= 0 ? listaTraduzioni[indice].resize : listaTraduzioni[0].resize;
    }


}
