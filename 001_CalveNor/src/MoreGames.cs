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

    public void Start()
    {
    }

    public void Comparso()
    {
    }

    private void Update()
    {

    }

    public void ChiudiMoreGames()
    {

    }

    public static GameObject Istanzia()
    {
        return null;
    }

    public static bool IsAttivo()
    {
        return false;   
    }
}
