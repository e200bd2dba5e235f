/*
 * Lets touches pick up and drag physics bodies. OnPress searches around the touch, 3D bodies first
 * by nearest hit and then 2D ones, and stores the first eligible body in listaOggettiPresi with
 * its touch. OnKeep looks that record up by touch on each call and drives the body's velocity
 * toward the touch point. OnRelease drops the record. Several touches can each hold their own
 * body, up to tocchiMassimi. telecamera must be set in the inspector or found in Start before any
 * touch arrives.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Unity adds a Touchable alongside this component when it is added, and keeps it while this
/// component stays.
/// </summary>
[RequireComponent (typeof(Touchable))]

public class DragRigidbody : MonoBehaviour
{
    /// <summary>
    /// One body held by one touch. is3D or is2D tells which of the two rigidbody fields is filled.
    /// OnKeep and LasciaOggetto find the record by toccoAssociato.
    /// </summary>
    [Serializable]
    public class OggettoPreso
    {
        public Tocco toccoAssociato;

        public bool
        is2D,
        is3D;

        public Rigidbody
        rigidbodyAssociato;
        
        public Rigidbody2D
        rigidbody2DAssociato;

        public float distanzaDallaTelecamera;
        
        public Vector3 posizioneViewportIniziale;

        /// <summary>
        /// The body's offset from the camera at grab time. OnKeep projects it on the camera's
        /// forward axis to keep the drag at that depth.
        /// </summary>
        public Vector3 posizioneIniziale;
    }

    /// <summary>
    /// Radius of both the 3D sphere cast and the 2D overlap circle around the touch.
    /// </summary>
    public float distanzaRaggio;
    public LayerMask layerMask;

    [Tooltip("Zero per illimitati")]
    public int tocchiMassimi;

    /// <summary>
    /// Raised and lowered together with each add to and remove from listaOggettiPresi, so it tracks
    /// the list's count.
    /// </summary>
    [ReadOnly]
    public int numeroOggettiPresi;

    public Camera telecamera;

    public List<OggettoPreso> listaOggettiPresi;

    [ReadOnly]
    public Touchable scriptTouchable;

    private Rigidbody myRigidbody3D;
    private Rigidbody2D myRigidbody2D;

    void Start ()
    {
        PrendiTelecamera ();
    }

    public void OnPress(Tocco tocco)
    {
        // A limit of zero skips the count check. With a limit of 2, a third touch grabs nothing
        // until one of the first two lets go.
        if (tocchiMassimi == 0 || numeroOggettiPresi < tocchiMassimi)
            PrendiOggetto(tocco);
    }

    /// <summary>
    /// Carries the body held by the touch to the touch's point, at the depth it had when taken.
    /// </summary>
    public void OnKeep(Tocco tocco)
    {
        OggettoPreso oggettoPreso = listaOggettiPresi?.Find(x => x.toccoAssociato == tocco);
        if (oggettoPreso == null)
            return;

        // The grab-time offset dotted with the camera's forward axis gives the depth in front of
        // the camera. ScreenToWorldPoint takes that depth as z, so the dragged body stays in a
        // plane parallel to the screen.
        float profondita = Vector3.Dot(oggettoPreso.posizioneIniziale, telecamera.transform.forward);
        Vector3 puntoTocco = telecamera.ScreenToWorldPoint(new Vector3(tocco.posizioneCorrente.x, tocco.posizioneCorrente.y, profondita));
        // The velocity is set to cover the whole gap in one physics step. For example, a 0.3 unit
        // gap with a 0.02 s step gives 15 units per second, so physics carries the body to the
        // finger.
        if (oggettoPreso.is3D)
            oggettoPreso.rigidbodyAssociato.velocity = (puntoTocco - oggettoPreso.rigidbodyAssociato.position) / Time.fixedDeltaTime;
        else
            oggettoPreso.rigidbody2DAssociato.velocity = ((Vector2)puntoTocco - oggettoPreso.rigidbody2DAssociato.position) / Time.fixedDeltaTime;
    }

    public void OnRelease(Tocco tocco)
    {
        LasciaOggetto(tocco);
    }

#region Gestione tocco

    void PrendiOggetto(Tocco tocco)
    {
        // The list is created on the first grab.
        if (listaOggettiPresi == null)
        {
            listaOggettiPresi = new List<OggettoPreso>();
        }

        OggettoPreso oggettoPreso = PrendiOggettoDaTocco(tocco);

        if (oggettoPreso == null)
            return;

        // Only a found body is stored and counted, so a press on empty space uses up none of
        // tocchiMassimi.
        listaOggettiPresi.Add(oggettoPreso);
        numeroOggettiPresi++;
    }

    void LasciaOggetto(Tocco tocco)
    {
        // On release, a touch that grabbed nothing also reaches here and ends in the warning
        // below.
        OggettoPreso oggettoPreso = listaOggettiPresi.Find(x => x.toccoAssociato == tocco);

        if (oggettoPreso == null)
        {
            Debug.LogWarning("Impossibile rilasciare il rigidbody associato al tocco: oggettoPreso è null");
            return;
        }

        listaOggettiPresi.Remove (oggettoPreso);
        numeroOggettiPresi--;
    }

    OggettoPreso PrendiOggettoDaTocco(Tocco tocco)
    {
        // This is a global Physics2D flag, so it stays set for every later 2D query in the scene.
        Physics2D.queriesStartInColliders = true;

        // Casts a sphere from MVector's origin for the touch along the camera's forward axis, with
        // no length limit and skipping trigger colliders.
        RaycastHit[] hits3D = Physics.SphereCastAll(MVector.ScreenPointToRayOrigin (telecamera, tocco.posizioneCorrente), distanzaRaggio, telecamera.transform.forward, Mathf.Infinity, layerMask, QueryTriggerInteraction.Ignore);

        Collider2D[] hits2D = Physics2D.OverlapCircleAll(MVector.ScreenPointToPointInTrasform(telecamera, tocco.posizioneCorrente), distanzaRaggio, layerMask);

        // SphereCastAll returns hits in no set order, so they are sorted nearest first to make the
        // loop below pick the closest eligible body.
        Array.Sort(hits3D, (a, b) => a.distance.CompareTo(b.distance));

        Debug.Log(hits3D.Length);

        for (int i = 0; i < hits3D.Length; i++)
        {
            Rigidbody rigidbodyAssociato = hits3D[i].collider.GetComponent<Rigidbody>();

            Vector3 puntoViewport = telecamera.WorldToViewportPoint(hits3D[i].point);
            puntoViewport.z = 0;

            // A hit qualifies only if its collider's own object has a Rigidbody and an
            // OggettoTenibile, and that object and its children hold no Touchable.
            if (rigidbodyAssociato != null && rigidbodyAssociato.GetComponentInChildren<Touchable>() == null && rigidbodyAssociato.GetComponent<OggettoTenibile>() != null)
            {
                // distanzaDallaTelecamera is the cast distance to the hit point. posizioneIniziale
                // is the body's position minus the camera's.
                return new OggettoPreso() { toccoAssociato = tocco, rigidbodyAssociato = rigidbodyAssociato, is3D = true, posizioneViewportIniziale = puntoViewport, distanzaDallaTelecamera = hits3D[i].distance, posizioneIniziale = rigidbodyAssociato.transform.position - telecamera.transform.position };
            }
        }

        // 2D hits are checked only when no 3D hit qualified, in the order OverlapCircleAll
        // returned them.
        for (int i = 0; i < hits2D.Length; i++)
        {
            Rigidbody2D rigidbodyAssociato = hits2D[i].GetComponent<Rigidbody2D>();

            if (rigidbodyAssociato != null && rigidbodyAssociato.GetComponentInChildren<Touchable>() == null && rigidbodyAssociato.GetComponent<OggettoTenibile>() != null)
            {
                return new OggettoPreso() { toccoAssociato = tocco, rigidbody2DAssociato = rigidbodyAssociato, is2D = true, posizioneViewportIniziale = hits2D[i].transform.position - telecamera.transform.position, distanzaDallaTelecamera = Vector3.Distance(hits2D[i].transform.position, telecamera.transform.position), posizioneIniziale = rigidbodyAssociato.transform.position - telecamera.transform.position };
            }
        }

        return null;
    }

    OggettoPreso PrendiRigidbody(Tocco tocco)
    {
        Rigidbody rigidbody = null;
        Rigidbody2D rigidbody2D = null;

        Rigidbody rigidbodyScelto = null;

        Touchable[] touchables = FindObjectsOfType<Touchable>();

        for (int i = 0; i < touchables.Length; i++)
        {
            Touchable touchable = touchables[i];

            if (touchable.rigidbodyAssociato != null)
            {
                Vector3 posizioneToccoDaTelecamera;
                float distanzaToccoTelecamera;
                float distanzaToccoRigidbody;

                rigidbody = touchable.rigidbodyAssociato.GetComponent<Rigidbody>();

                if (tocco.CheckIfTargetIntersectsTouchRaggioSpecifico(distanzaRaggio, rigidbody.transform, out posizioneToccoDaTelecamera, out distanzaToccoTelecamera, out distanzaToccoRigidbody))
                {
                    if (rigidbodyScelto == null)
                    {
                        rigidbodyScelto = rigidbody;
                    }
                    else if (Vector3.Distance(rigidbodyScelto.transform.position, telecamera.transform.position - posizioneToccoDaTelecamera) > distanzaToccoRigidbody)
                    {
                        rigidbodyScelto = rigidbody;
                    }
                }
            }

            if (touchable.rigidbody2DAssociato != null)
            {
                rigidbody2D = touchable.rigidbody2DAssociato.GetComponent<Rigidbody2D>();
            }
        }

        OggettoPreso oggettoPreso = new OggettoPreso() { toccoAssociato = tocco };

        if (rigidbodyScelto != null)
        {
            rigidbodyScelto.detectCollisions = true;

            oggettoPreso.rigidbodyAssociato = rigidbodyScelto;
            oggettoPreso.is3D = true;

            oggettoPreso.distanzaDallaTelecamera = Vector3.Distance(rigidbodyScelto.transform.position, telecamera.transform.position);
            oggettoPreso.posizioneViewportIniziale = telecamera.WorldToViewportPoint(rigidbodyScelto.transform.position);

            oggettoPreso.posizioneIniziale = rigidbodyScelto.transform.position - telecamera.transform.position;

            return oggettoPreso;
        }
        else if (rigidbody2D != null)
        {
            oggettoPreso.rigidbody2DAssociato = rigidbody2D;
            oggettoPreso.is2D = true;

            oggettoPreso.distanzaDallaTelecamera = Vector3.Distance(rigidbody2D.transform.position, telecamera.transform.position);
            oggettoPreso.posizioneViewportIniziale = telecamera.WorldToViewportPoint(rigidbody2D.transform.position);

            oggettoPreso.posizioneIniziale = rigidbody2D.transform.position - telecamera.transform.position;

            return oggettoPreso;
        }
        else
        {
            return null;
        }
    }

#endregion

    /// <summary>
    /// Keeps a camera set in the inspector and otherwise falls back to Camera.main.
    /// </summary>
    void PrendiTelecamera()
    {
        if (telecamera == null)
        {
            telecamera = Camera.main;
        }
    }

    [SerializeField, ButtonInspector("escludiBottone27", "Bottone")]
    private bool inspector_bottone_27;
}
