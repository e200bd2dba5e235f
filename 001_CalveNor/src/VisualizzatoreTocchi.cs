/*
 * Shows on screen where the player is touching. It uses a fixed pool of halo objects, one per
 * finger, and a single target that follows either one touch or the midpoint of the first two.
 * Start builds the pool. Each Update then compares the current touch count with last frame's count
 * to decide when the haloes reappear. It also moves the target and haloes to the touch positions,
 * and hides everything when the touches end.
 */
using UnityEngine;

/// <summary>
/// Istanzia un certo numero di aloni, con lo scopo di visualizzare i tocchi.
/// </summary>
public class VisualizzatoreTocchi : MonoBehaviour
{
    [Header("Gameplay")]
    public int numeroDitaMassime = 10;
    [Header("Prefab")]
    public GameObject prefabDito;
    public GameObject prefabAlone;
    [Tooltip("Un componente di questo non rimane attaccato. Serve soltanto a dare la posizione")]
    public Transform targetDito;
    public Transform containerAloni;

    private GameObject[] listaAloni;

    private int oldNumeroTocchi;




    void Start()
    {
        // The pool is sized once. Raising numeroDitaMassime later does not grow it, and every loop
        // is capped at listaAloni.Length, so touches beyond that count get no halo.
        listaAloni = new GameObject[numeroDitaMassime];

        for (int i = 0; i < numeroDitaMassime; i++)
        {
            var newAlone = Instantiate(prefabAlone, containerAloni);
            newAlone.SetActive(false);

            listaAloni[i] = newAlone;
        }
    }

    private void Update()
    {
        
        Touch[] touches = Input.touches;
        // This runs only when the count grew. Going from 1 to 2 touches shows the target again and
        // switches haloes 0 and 1 on.
        if (oldNumeroTocchi < Input.touchCount)
        {
            CompariDito();
        }

        if (Input.touchCount == 1)
        {
            PosizionaDito(touches[0].position);

            // IsToccoDown means the phase is Ended, so the target and haloes hide in the frame the
            // only finger lifts.
            if (IsToccoDown(touches[0])) ScompariDito();

        }
        else if (Input.touchCount > 1)
        {
            // IsToccoUp means the phase is Began. While one of the first two fingers is just
            // landing, the target follows the other. Otherwise it takes their midpoint: touches at
            // (100,200) and (300,400) give (200,300).
            if (IsToccoUp(touches[0]))
            {
                PosizionaDito(touches[1].position);
            }
            else if (IsToccoUp(touches[1]))
            {
                PosizionaDito(touches[0].position);
            }
            else
            {
                PosizionaDito((touches[0].position + touches[1].position) / 2f);
            }

            // Everything hides only when both of the first two touches end in the same frame.
            if (IsToccoDown(touches[0]) && IsToccoDown(touches[1])) ScompariDito();

        }

        // Saved after the handling above, so next frame's growth check compares against this
        // frame's count.
        oldNumeroTocchi = Input.touchCount;
    }

    void CompariDito()
    {

        targetDito.gameObject.SetActive(true);

        // Hides every halo first, so after a change only the first touchCount haloes stay on.
        DisattivaAloni();


        for (int i = 0; i < Input.touchCount && i < listaAloni.Length; i++)
        {
            listaAloni[i].SetActive(true);

        }
    }
    void ScompariDito()
    {
        targetDito.gameObject.SetActive(false);

        DisattivaAloni();
    }

    void PosizionaDito(Vector3 posizione)
    {
        // Only x and y come from the screen position; the target keeps its own z, which the haloes
        // copy as well.
        targetDito.transform.position = new Vector3(posizione.x, posizione.y, targetDito.transform.position.z);
        for (int i = 0; i < Input.touchCount && i < listaAloni.Length; i++)
        {
            listaAloni[i].transform.position = new Vector3(Input.touches[i].position.x, Input.touches[i].position.y, targetDito.transform.position.z);
        }
    }
    void DisattivaAloni()
    {
        foreach (GameObject alone in listaAloni)
        {
            alone.SetActive(false);
        }
    }

    bool IsToccoDown(Touch tocco)
    {
        return tocco.phase == TouchPhase.Ended;
    }

    bool IsToccoUp(Touch tocco)
    {
        return tocco.phase == TouchPhase.Began;
    }
}
