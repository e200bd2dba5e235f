using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Video;

public class MoreGames : MonoBehaviour
{

    [Header("UI")]
    public float gapTraSchede = -550;

    [Header("Riferimenti")]
    public GameObject prefabScheda;
    public Transform containerSchede;
    public RectTransform contenutoScrollRect;

    /// <summary>
    /// These two transforms bound the area in which a card's video is meant to play.
    /// </summary>
    public Transform limiteVideoAlto;
    public Transform limiteVideoBasso;
    public Transizione transizione;

    [Header("Giochi caricati dinamicamente")]
    public List<GiocoMoreGames> listaGiochi = new List<GiocoMoreGames>();

    private RectTransform coordinatePrefab;
    /// <summary>
    /// The cards built from listaGiochi.
    /// </summary>
    private SchedaMoreGames[] listaSchede;

    /// <summary>
    /// Flags for the closing and appearing phases of the screen.
    /// </summary>
    private bool isDistruggendo;
    private bool isComparendo;

    /// <summary>
    /// One card for each game the device can run, gapTraSchede apart, in a scroll view as tall as
    /// they are; then the screen appears.
    /// </summary>
    public void Start()
    {
        coordinatePrefab = prefabScheda.GetComponent<RectTransform>();
        var schede = new List<SchedaMoreGames>();
        foreach (GiocoMoreGames gioco in listaGiochi)
        {
            if (!gioco.ControllaSeRequisitiOK())
                continue;
            GameObject scheda = Instantiate(prefabScheda, containerSchede);
            scheda.SetActive(true);
            scheda.transform.localPosition = coordinatePrefab.localPosition + new Vector3(0, gapTraSchede * schede.Count, 0);
            SchedaMoreGames script = scheda.GetComponent<SchedaMoreGames>();
            script.Inizializza(gioco);
            schede.Add(script);
        }
        listaSchede = schede.ToArray();
        contenutoScrollRect.sizeDelta = new Vector2(contenutoScrollRect.sizeDelta.x, Mathf.Abs(gapTraSchede) * listaSchede.Length);
        isComparendo = true;
        transizione.Appari(Comparso);
    }

    public void Comparso()
    {
        isComparendo = false;
    }

    /// <summary>
    /// The videos of the cards between the two limits play; the others wait.
    /// </summary>
    private void Update()
    {
        if (listaSchede == null || isDistruggendo)
            return;
        foreach (SchedaMoreGames scheda in listaSchede)
        {
            float y = scheda.transform.position.y;
            if (y <= limiteVideoAlto.position.y && y >= limiteVideoBasso.position.y)
                scheda.Riprendi();
            else
                scheda.Pausa();
        }
    }

    /// <summary>
    /// The screen leaves and is destroyed.
    /// </summary>
    public void ChiudiMoreGames()
    {
        if (isDistruggendo)
            return;
        isDistruggendo = true;
        foreach (SchedaMoreGames scheda in listaSchede)
            scheda.Pausa();
        transizione.Scompari(() => Destroy(gameObject));
    }

    /// <summary>
    /// The screen from its prefab in Resources, unless it is open already.
    /// </summary>
    public static GameObject Istanzia()
    {
        MoreGames aperto = FindObjectOfType<MoreGames>();
        if (aperto != null)
            return aperto.gameObject;
        GameObject schermata = Instantiate(Resources.Load<GameObject>("MoreGames"));
        schermata.SetActive(true);
        return schermata;
    }

    public static bool IsAttivo()
    {
        return FindObjectOfType<MoreGames>() != null;
    }
}
