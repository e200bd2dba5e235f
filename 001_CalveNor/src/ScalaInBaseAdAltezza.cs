/*
 * Gives the object a uniform scale driven by its world position on one axis. Each interval maps
 * coordinates A to B onto scales scalaA to scalaB through its own curve. LateUpdate picks an
 * interval, places the coordinate inside it, evaluates the curve, lerps the scale and passes it to
 * that interval's eventoOnUpdate. Start adds a default interval when the list is empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ScalaInBaseAdAltezza : MonoBehaviour
{

    /// <summary>
    /// One segment of the mapping. A and B may come in either order, but an interval whose two
    /// coordinates are equal is never selected.
    /// </summary>
    [System.Serializable]
    public class IntervalloScala
    {
        public float coordinataA;
        public float scalaA;
        
        [Space]
        public float coordinataB;
        public float scalaB;
        
        [Space]
        public AnimationCurve curvaScala;

        public EventoWrappedFloat eventoOnUpdate;
    }

    [Header("Valore guida")]
    public Asse asse;

    [Reordable]
    public List<IntervalloScala> intervalli;

    [SerializeField]
    [ButtonInspector]
    private bool inspector_bottone_29;
    [SerializeField]
    [ReadOnly]
    private float coordinataAttuale;

    private Vector3 scalaIniziale;
    private Transform myTransform;

    void Start()
    {
        myTransform = transform;
        
        if (intervalli.Count == 0)
            AggiungiElemento();
    }

    void LateUpdate()
    {
        coordinataAttuale = PrendiCoordinata();

        // Uses the first interval containing the current coordinate; otherwise the last interval
        // with A < B, or failing that the last one with A > B. With no valid interval the index
        // stays -1 and the list access throws.
        int indice = intervalli.FindIndex(el => el.coordinataA != el.coordinataB
            && coordinataAttuale >= Mathf.Min(el.coordinataA, el.coordinataB)
            && coordinataAttuale <= Mathf.Max(el.coordinataA, el.coordinataB));

        if(indice == -1)
            indice = intervalli.FindLastIndex(el => el.coordinataA < el.coordinataB);
        
        if(indice == -1)
            indice = intervalli.FindLastIndex(el => el.coordinataA > el.coordinataB);

        IntervalloScala curr = intervalli[indice];
        
        // A and B always differ here, so the division is defined. Example: A 0 and B 2 with scales
        // 1 to 3 and a coordinate of 1 give progresso 0.5, a linear curve keeps 0.5, and the scale
        // becomes 2.
        float progresso = (coordinataAttuale - curr.coordinataA) / (curr.coordinataB - curr.coordinataA);
        float curvaProgresso = curr.curvaScala.Evaluate(progresso);

        // Mathf.Lerp clamps its factor to 0..1, so the scale stays between scalaA and scalaB even
        // when a fallback interval puts the coordinate outside its range.
        float nuovaScala = Mathf.Lerp(curr.scalaA, curr.scalaB, curvaProgresso);

        myTransform.localScale = new Vector3(nuovaScala, nuovaScala, nuovaScala);
        
        curr.eventoOnUpdate.ExecuteEvent(nuovaScala);
    }

    float PrendiCoordinata()
    {
        switch (asse)
        {
            case Asse.X:
                return myTransform.position.x;
            
            case Asse.Y:
                return myTransform.position.y;
            
            default:
                return myTransform.position.z;
        }
    }

    void Reset()
    {
        IntervalloScala primo = intervalli.Find(el => true);

        if (primo != null)
            primo.scalaA = transform.localScale.x;
    }

    void AggiungiElemento()
    {
        IntervalloScala nuovoIntervallo = new IntervalloScala
        {
            curvaScala = AnimationCurve.Linear(0, 0, 1, 1),
            eventoOnUpdate = new EventoWrappedFloat()
        };

        // The first interval runs from the current coordinate and scale to coordinate 2 with scale
        // 2. Each later one continues from the previous end: an end of 2,2 gives a new interval
        // from 2,2 to 4,4.
        if (intervalli.Find(el => true) == null)
        {
            nuovoIntervallo.coordinataA = PrendiCoordinata();
            nuovoIntervallo.scalaA = myTransform.localScale.x;

            nuovoIntervallo.coordinataB = 2;
            nuovoIntervallo.scalaB = 2;
        }
        else
        {
            IntervalloScala ultimo = intervalli[intervalli.Count-1];
            
            nuovoIntervallo.coordinataA = ultimo.coordinataB;
            nuovoIntervallo.scalaA = ultimo.scalaB;
            
            nuovoIntervallo.coordinataB = ultimo.coordinataB + 2;
            nuovoIntervallo.scalaB = ultimo.scalaB + 2;
        }

        intervalli.Add(nuovoIntervallo);
    }
}
