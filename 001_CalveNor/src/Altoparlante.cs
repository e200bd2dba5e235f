/*
 * Drives the notes one speaker emits, drawn from two object pools, a red one and a blue one. When
 * a pool reports itself ready, its notes are gathered into an array and each note is told which
 * pool it belongs to. From then on, Update walks both arrays every frame. For each active note
 * that has shrunk almost to nothing, it starts the controller's pulse at this speaker, and it lets
 * the controller correct every active note's scale. CreaNota takes a note from the pool chosen by
 * the controller's rhythm and restores it to full size.
 */
using UnityEngine;
using SKUnityToolkit;

public class Altoparlante : MonoBehaviour
{
    public ControllerDiscoDance controller;
    public Direzione direzione;

    public GameObject centro;

    public PoolSystem poolRosso;
    public PoolSystem poolBlu;

    public Scala scriptPulsazione;

    [HideInInspector] public NotaDiscoDance[] noteRosse;
    [HideInInspector] public NotaDiscoDance[] noteBlu;

    bool inizializzato = false;

    [EnableInPlayMode]
    [ButtonInspector]
    [SerializeField] bool inspector_bottone_17;
    public void CallbackPoolInizializzato(PoolSystem pool)
    {
        // A pool is recognised by its id, the colour label followed by this speaker's direction,
        // so pools of other directions fill neither array.
        if (pool.idPool == Etichette.POOL_NOTE_ROSSE + direzione.ToString())
        {
            noteRosse = new NotaDiscoDance[controller.numeroNoteDaCreareInAnticipo];

            for (int i = 0; i < poolRosso.PrendiNumeroMassimoOggetti(); i++)
            {
                noteRosse[i] = poolRosso.ArrayPool[i].GetComponentInChildren<NotaDiscoDance>();
                noteRosse[i].pool = new PoolSystem[] { poolRosso };
            }
        }
        else if (pool.idPool == Etichette.POOL_NOTE_BLU + direzione.ToString())
        {
            noteBlu = new NotaDiscoDance[controller.numeroNoteDaCreareInAnticipo];

            for (int i = 0; i < poolBlu.PrendiNumeroMassimoOggetti(); i++)
            {
                noteBlu[i] = poolBlu.ArrayPool[i].GetComponentInChildren<NotaDiscoDance>();

                noteBlu[i].pool = new PoolSystem[] { poolBlu };
            }
        }

        // This flag is set after any callback, so Update can run while one array is still null;
        // UpdateNote returns early on a null array.
        inizializzato = true;
    }

    void Update()
    {
        if (inizializzato == false)
            return;

        UpdateNote(noteRosse, Giocatore.ROSSO);
        UpdateNote(noteBlu, Giocatore.BLU);
    }

    void UpdateNote(NotaDiscoDance[] arrayNote, Giocatore coloreNote)
    {
        if (arrayNote == null)
            return;

        foreach (NotaDiscoDance notaScript in arrayNote)
        {
            if (notaScript == null || !notaScript.gameObject.activeSelf)
            {
                continue;
            }

            // A note shrunk below 0.1 on X triggers a pulse centred on this speaker's centre object.
            if (notaScript.transform.localScale.x < 0.1f)
            {
                controller.scriptPulsazioni.centro = centro.transform.position;
                controller.scriptPulsazioni.avvio = true;
            }

            controller.CorreggiScalaNota(notaScript.transform, notaScript.correzioneScala);
        }
    }

    public void CreaNota()
    {
        switch (controller.ritmoNote)
        {
            case RitmoNote.ROSSO:

                PrendiNotaCreata(noteRosse, poolRosso.CreaOggetto());

                break;

            case RitmoNote.BLU:

                PrendiNotaCreata(noteBlu, poolBlu.CreaOggetto());

                break;

            case RitmoNote.ALTERNATO:

                // Random.value lies in [0,1], so red and blue each come with about even odds.
                if (Random.value <= 0.5f)
                {
                    PrendiNotaCreata(noteRosse, poolRosso.CreaOggetto());
                }
                else
                {
                    PrendiNotaCreata(noteBlu, poolBlu.CreaOggetto());
                }

                break;

        }

    }

    /// <summary>
    /// Returns the note whose object is the one the pool just handed out, or null when none
    /// matches; CreaNota ignores the result.
    /// </summary>
    NotaDiscoDance PrendiNotaCreata(NotaDiscoDance[] noteInCuiCercare, GameObject nota)
    {
        foreach (NotaDiscoDance notaScript in noteInCuiCercare)
        {
            if (notaScript.gameObject == nota)
            {
                // Z is set to 0 while X and Y restart at scalaMassimaIniziale, well above the 0.1
                // threshold that UpdateNote checks.
                notaScript.transform.localScale = new Vector3(controller.scalaMassimaIniziale, controller.scalaMassimaIniziale, 0f);

                return notaScript;
            }
        }

        return null;
    }
}
