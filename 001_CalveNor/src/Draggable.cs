/*
 * Lets touches drag a Rigidbody or Rigidbody2D. Each accepted touch gets a Vincolo holding an
 * anchor and a target position, backed by a child GameObject named "Finger" plus the finger id.
 * OnPress, OnKeep and OnRelease form the touch lifecycle: OnPress creates the constraint, picks
 * its anchor either by projecting the touch through the camera or by raycasting onto this object's
 * colliders, turns gravity off and applies the grabbed drag options; OnKeep moves the target;
 * OnRelease removes it and restores gravity and the initial drag. FixedUpdate sets the body's
 * velocity from CalcolaForza or CalcolaForza2D for each constraint this component owns. Start must
 * run first, since it creates listaVincoli, caches the rigidbodies and the camera transform, and
 * snapshots the initial drag.
 */
using UnityEngine;
using UnityEngine.Events;
using System;
using System.Collections.Generic;
using AdvancedInspector;
using RaycastUtility;

[RequireComponent(typeof(Touchable))]
public partial class Draggable : MonoBehaviour
{
    #region Variabili
    /// <summary>
    /// CameraPlane follows the touch projected through the camera at a stored depth;
    /// TriggerCollider anchors where the touch ray hits this object or a child, then follows the
    /// touch on a plane facing the camera.
    /// </summary>
    public enum Modalita { CameraPlane, TriggerCollider };

    /// <summary>
    /// Drag pair shared by both physics types: Start snapshots the body's own values into one
    /// instance, and ApplicaOpzioniRigidbody writes either the grabbed set or that snapshot back.
    /// </summary>
    [Serializable]
    public class OpzioniRigidbody
    {
        public float drag;
        public float angularDrag;
    }

    /// <summary>
    /// Read only in TriggerCollider mode: OnPress refuses a grab whose anchor is farther than the
    /// limit from the touch's world point, and OnKeep clamps the target back to that radius around
    /// the anchor.
    /// </summary>
    [Serializable]
    public class OpzioniDistanzaMassima
    {
        [Tooltip("La distanza massima a cui si può distanziare l'oggetto dal punto di presa")]
        public float distanzaMassimaVincolo;
        [Tooltip("La distanza massima viene calcolata sul piano XY")]
        public bool distanzaMassimaCalcolataSuUnPiano;
        [EnableIf("distanzaMassimaCalcolataSuUnPiano")]
        [Tooltip("Asse che non verrà tenuto in conto nel calcolo della distanza")]
        public Asse asseDaEscluderePerIlCalcoloDellaDistanza;
    }

    /// <summary>
    /// One per active touch. fingerIdTocco set to -1 marks a released constraint, owner restricts
    /// lookups and counts to the creating component, and transform is the child "Finger" object
    /// that follows posizione.
    /// </summary>
    [Serializable]
    public class Vincolo
    {
        public Draggable owner;
        public Vector3 posizione;
        public Vector3 posizioneIniziale;
        public Vector3 anchor;
        [HideInInspector]
        public Tocco tocco;
        public int fingerIdTocco;
        public Transform transform;
        public Plane pianoOrthographic;

        /// <summary>
        /// posizione is always stored, but the child transform moves only when x is a number, so a
        /// NaN result from a projection leaves the transform where it was.
        /// </summary>
        public void SetPosizione(Vector3 posizione)
        {
            this.posizione = posizione;
            if (!double.IsNaN(this.posizione.x))
                this.transform.position = this.posizione;

        }
    }

    [Tooltip("Dimensione dell'oggetto")]
    public Dimensioni dimensione = Dimensioni.Auto;
    [Header("Opzioni modalita")]
    [Space(1)]
    [Tooltip("Modalità")]
    public Modalita modalita = Modalita.CameraPlane;
    [Indent, EnableIf("IsTriggerColliderMode")]
    public LayerMask layerMaskCollider;
    [Indent, Tooltip("Distanza massima per il raycast"), EnableIf("IsTriggerColliderMode")]
    public float distanzaRaycast;
    [SerializeField, EnableIf("IsTriggerColliderMode"), SpaceStackable(1)]
    private bool inspector_spaceAttribute_71;
    [Tooltip("Limita la distanza massima del vincolo")]
    public bool limitaDistanzaMassimaVincolo = true;
    [EnableIf("limitaDistanzaMassimaVincolo")]
    public OpzioniDistanzaMassima opzioniDistanzaMassima = new OpzioniDistanzaMassima();
    [SerializeField, SpaceStackable(1)]
    [EnableIf("IsCameraPlaneMode")]
    private bool inspector_spaceAttribute_35;
    [Tooltip("Il centro di massa viene tenuto in considerazione")]
    public bool centerOfMass = true;
    [Indent, EnableIf("IsCameraPlaneMode"), Tooltip("Il tocco viene preso utilizzando il centro di massa come offset")]
    public bool usaOffset = false;
    [Tooltip("Numero massimo di vincoli che puo avere contemporaneamente"), Range(1, 10)]
    public int vincoliMassimiSuOggetto = 1;
    [Tooltip("La forza di trascinamento")]
    public float potenza = 100f;
    [Tooltip("La forza viene limitata")]
    public float forzaMassimaPerVincolo = 100000;
    [Tooltip("Se è un corpo rigido di tipo kinematic, lo tratterà come un corpo normale")]
    public bool ignoraKinematic = true;
    [Tooltip("Opzioni drag e angolare")]
    public OpzioniRigidbody opzioniRigidbodyPreso;
    [Header("Opzioni Telecamera")]
    [Space(1)]
    [Tooltip("Usa un piano ortografico per il trascinamento"), EnableIf("IsCameraPlaneMode")]
    public bool usaPianoOrthographic = false;
    [Tooltip("Raycast applica rimane nella proprio layermask")]
    public bool bloccaRaycastSuCertiLayerMask;
    [Indent, Tooltip("Rimane all'interno della propria layermask"), EnableIf("bloccaRaycastSuCertiLayerMask")]
    public LayerMask layerMaskBloccaRaycast;
    [SerializeField, SpaceStackable(1), EnableIf("IsCameraPlaneMode")]
    private bool inspector_spaceAttribute_45;
    [Tooltip("Oggetto da hittare in profondità, serve per determinare la distanza dalla telecamera")]
    public Camera telecamera;
    [SerializeField, SpaceStackable(1), EnableIf("telecamera")]
    private bool inspector_spaceAttribute_72;
    [Tooltip("Applica la proiezione del punto cliccato sul piano della camera")]
    public float modificatorePotenzaThrow = 1;
    [Tooltip("Applica la proiezione del punto cliccato sul piano della camera"), EnableIf("telecamera")]
    public ForceMode tipoForza = ForceMode.Force;
    [Tooltip("Applica la proiezione del punto cliccato sul piano della camera"), EnableIf("telecamera")]
    public ForceMode2D tipoForza2D = ForceMode2D.Force;
    [SerializeField, ButtonInspector]
    [Space]
    private bool inspector_bottone_87;
    [Space, Header("Eventi toccabili", order = 0)]
    [Tooltip("Eseguito quando inizia un evento di drag")]
    public EventoTocco eventoOnBeginDrag;
    [Tooltip("Eseguito quando termina un evento di drag")]
    public EventoTocco eventoOnEndDrag;

    /// <summary>
    /// Filled in Start from the body's drag values and written back by DistruggiVincolo; stays null
    /// when the object has neither rigidbody, which ApplicaOpzioniRigidbody then never reads.
    /// </summary>
    private OpzioniRigidbody opzioniRigidbodyIniziali;
    private Rigidbody myRigid;
    private Rigidbody2D myRigid2D;
    private Transform myTransform;

    [HideInInspector]
    public Touchable touchable;
    /// <summary>
    /// One value per component, written in OnPress and read in OnKeep, so with several constraints
    /// the most recent press sets the depth for all of them.
    /// </summary>
    private float distanzaDallOggetto;
    private float distanzaDallOggettoNonProiettatoSulNearClipPlane;
    private float nearClipPlane;
    private Transform telecameraTransform;
    private Quaternion rotazioneTelecamera;
    private Vector3 posizioneTelecamera;
    /// <summary>
    /// Compared in OnKeep with the camera's current pose to set telecameraMossa, which makes
    /// TriggerCollider mode rebuild the drag plane.
    /// </summary>
    private Quaternion rotazioneTelecameraFramePrecedente;
    private Vector3 posizioneTelecameraFramePrecedente;
    private bool telecameraMossa;

    public List<Vincolo> listaVincoli;
    #endregion

    #region Getter


    /// <summary>
    /// Counts only entries whose owner is this component; CreaVincolo compares it with
    /// vincoliMassimiSuOggetto before adding one.
    /// </summary>
    public int numeroVincoli
    {
        get
        {
            int numeroTotaleVincoli = 0;
            foreach(Vincolo v in listaVincoli)
            {
                if (v.owner == this)
                    numeroTotaleVincoli++;
            }
            return numeroTotaleVincoli;
        }
    }

    private bool IsTriggerColliderMode()
    {
        return modalita == Modalita.TriggerCollider;
    }

    private bool IsCameraPlaneMode()
    {
        return modalita == Modalita.CameraPlane;
    }

    /// <summary>
    /// Relies on Unity's implicit bool conversion of the components cached in Start, so both Is2D
    /// and Is3D are false before Start or when no rigidbody exists; every caller checks Is3D first,
    /// so a 3D body takes precedence.
    /// </summary>
    private bool Is2D()
    {
        if (myRigid2D)
        {
            return true;
        } else
        {
            return false;
        }
    }

    private bool Is3D()
    {
        if (myRigid)
        {
            return true;
        } else
        {
            return false;
        }
    }
    #endregion

    #region Implementazione
    /// <summary>
    /// CreaVincolo and every touch handler read listaVincoli and telecameraTransform, which are
    /// only assigned here, so a touch arriving before Start would fail on a null list.
    /// </summary>
    void Start()
    {
        myRigid = GetComponent<Rigidbody>();
        myRigid2D = GetComponent<Rigidbody2D>();

        if (Is3D())
        {
            opzioniRigidbodyIniziali = new OpzioniRigidbody
            {
                drag = myRigid.drag,
                angularDrag = myRigid.angularDrag
            };
        } else if (Is2D())
        {
            opzioniRigidbodyIniziali = new OpzioniRigidbody
            {
                drag = myRigid2D.drag,
                angularDrag = myRigid2D.angularDrag
            };
        }

        // Falls back to the scene's main camera; if there is none, telecamera stays null and the
        // telecamera.transform read below throws.
        if (IsCameraPlaneMode() && !telecamera)
        {
            telecamera = Camera.main;
            print("Telecamera mancante, uso Camera.main");
        }

        myTransform = transform;
        touchable = GetComponent<Touchable>();
        listaVincoli = new List<Vincolo>();
        if (IsCameraPlaneMode())
        {
            telecameraTransform = telecamera.transform;
            rotazioneTelecamera = telecameraTransform.rotation;
            posizioneTelecamera = telecameraTransform.position;
        }
        else
        {
            telecameraTransform = telecamera ? telecamera.transform : Camera.main.transform;
        }
    }
    /// <summary>
    /// Returns null when the limit is reached, and OnPress then does nothing. Needs a Rigidbody or
    /// Rigidbody2D, since the start position is read from one of them. The child is parented with
    /// worldPositionStays false, so it starts at the object's local origin; its "Finger" name
    /// prefix is what DistruggiTuttiVincoli searches for.
    /// </summary>
    public Vincolo CreaVincolo(Tocco tocco)
    {
        if (numeroVincoli < vincoliMassimiSuOggetto)
        {
            GameObject newGameObject = new GameObject("Finger" + tocco.finger.fingerId);
            newGameObject.transform.SetParent(this.transform, false);
            Vincolo vincolo = new Vincolo();
            // The plane contains the object's position and has a normal perpendicular to both the
            // camera-to-object direction and that direction crossed with camera up, so it faces
            // the camera while staying upright. It reads telecameraTransform, which Start sets
            // in both modes.
            vincolo.pianoOrthographic = new Plane(Vector3.Cross(myTransform.position - telecameraTransform.position, Vector3.Cross((myTransform.position - telecameraTransform.position), telecameraTransform.up)), myTransform.position);
            vincolo.posizione = myRigid ? myRigid.position : myRigid2D.position;
            vincolo.posizioneIniziale = vincolo.posizione;
            vincolo.tocco = tocco;
            vincolo.fingerIdTocco = tocco.finger.fingerId;
            vincolo.owner = this;
            vincolo.transform = newGameObject.transform;
            listaVincoli.Add(vincolo);

            return vincolo;
        } else
        {
            return null;
        }
    }

    /// <summary>
    /// Does nothing when no live constraint matches the finger. Gravity is set back to on, or to a
    /// gravity scale of 1, not to the value held before the press, while drag is restored from the
    /// snapshot taken in Start.
    /// </summary>
    public void DistruggiVincolo(Tocco tocco)
    {
        Vincolo vincolo = TrovaVincoloConToccoAssociato(tocco);
        if (vincolo != null)
        {
            if (ignoraKinematic)
            {
                if (Is3D())
                {
                    if (!myRigid.isKinematic)
                    {
                        myRigid.useGravity = true;
                    }
                } else if (Is2D())
                {
                    if (!myRigid2D.isKinematic)
                    {
                        myRigid2D.gravityScale = 1;
                    }
                }
            } else
            {
                if (Is3D())
                {
                    myRigid.useGravity = true;
                } else if (Is2D())
                {
                    myRigid2D.gravityScale = 1;
                }
            }

            ApplicaOpzioniRigidbody(opzioniRigidbodyIniziali);
            // The Vincolo returned by CreaVincolo may still be held elsewhere; clearing the finger
            // id and touch stops it matching any later lookup.
            vincolo.fingerIdTocco = -1;
            vincolo.tocco = null;

            Destroy(vincolo.transform.gameObject);
            listaVincoli.Remove(vincolo);
        }
    }

    /// <summary>
    /// Empties the list and destroys every child whose name starts with "Finger", including
    /// children not made by CreaVincolo, without touching gravity or drag. Children are collected
    /// first and destroyed afterwards, so the transform hierarchy is not changed while it is being
    /// enumerated.
    /// </summary>
    public void DistruggiTuttiVincoli()
    {
        listaVincoli.Clear();
        List<GameObject> figliDaEliminare = new List<GameObject>();

        foreach (Transform child in transform)
        {
            if (child.gameObject.name.StartsWith("Finger"))
            {
                figliDaEliminare.Add(child.gameObject);
            }
        }

        figliDaEliminare.ForEach(c => Destroy(c));
    }

    /// <summary>
    /// Skips released entries (-1) and those owned by another component; the first entry with the
    /// same finger id wins.
    /// </summary>
    private Vincolo TrovaVincoloConToccoAssociato(Tocco tocco)
    {
        foreach (Vincolo v in listaVincoli)
        {
            if (v.fingerIdTocco != -1 && v.fingerIdTocco == tocco.finger.fingerId && v.owner == this)
            {
                return v;
            }
        }

        return null;
    }

    /// <summary>
    /// No-op when the object has no rigidbody.
    /// </summary>
    private void ApplicaOpzioniRigidbody(OpzioniRigidbody opzioniRigidbody)
    {
        if (Is3D())
        {
            myRigid.drag = opzioniRigidbody.drag;
            myRigid.angularDrag = opzioniRigidbody.angularDrag;
        } else if (Is2D())
        {
            myRigid2D.drag = opzioniRigidbody.drag;
            myRigid2D.angularDrag = opzioniRigidbody.angularDrag;
        }
    }

    /// <summary>
    /// Order matters: the constraint must exist before its anchor is computed, the anchor before
    /// the child transform is placed, and gravity and drag change only after a grab is accepted, so
    /// a refused TriggerCollider grab returns before reaching them.
    /// </summary>
    public void OnPress(Tocco tocco)
    {

        Vincolo vincolo = CreaVincolo(tocco);
        if (vincolo != null)
        {
            // Returns 0 when the touch has no current camera, which places ScreenToWorldPoint
            // results on the camera's own plane.
            float distanza = DistanzaDallOggettoAllaCamera(tocco, usaPianoOrthographic);
            Vector3 puntoInWordlSpace;
            switch (modalita)
            {
                case Modalita.CameraPlane:
                    if (tocco.telecameraCorrente) //Se ho un telecamera gestisco il punto in un certo modo
                    {
                        if (usaPianoOrthographic)
                        {
                            distanzaDallOggetto = distanza;
                            puntoInWordlSpace = tocco.telecameraCorrente.ScreenToWorldPoint(new Vector3(tocco.posizione.x, tocco.posizione.y, distanza));
                        } else
                        {
                            distanzaDallOggetto = distanza;
                            distanzaDallOggettoNonProiettatoSulNearClipPlane = distanza;
                            puntoInWordlSpace = tocco.telecameraCorrente.ScreenToWorldPoint(new Vector3(tocco.posizione.x, tocco.posizione.y, distanza));
                            nearClipPlane = tocco.telecameraCorrente.nearClipPlane;

                            if (usaOffset && centerOfMass)
                            {
                                // Mirrors the world point around the centre of mass on x and y: x
                                // becomes 2x - com.x, so x 3 with com.x 1 gives 5; z is kept.
                                puntoInWordlSpace = new Vector3(puntoInWordlSpace.x - ((Is3D() ? myRigid.centerOfMass.x : myRigid2D.centerOfMass.x) - puntoInWordlSpace.x), puntoInWordlSpace.y - ((Is3D() ? myRigid.centerOfMass.y : myRigid2D.centerOfMass.y) - puntoInWordlSpace.y), puntoInWordlSpace.z);
                                vincolo.anchor = tocco.telecameraCorrente.WorldToScreenPoint(puntoInWordlSpace);
                            } else
                            {
                                vincolo.anchor = tocco.posizione;
                            }
                        }
                    } else //Altrimenti è 3D
                    {
                        if (usaPianoOrthographic)
                        {
                            distanzaDallOggetto = distanza;
                            // Uses the main camera because this branch runs only when the touch
                            // has no camera of its own; the plane rebuilt below faces the camera
                            // through the object's current position.
                            puntoInWordlSpace = Camera.main.ScreenToWorldPoint(new Vector3(tocco.posizione.x, tocco.posizione.y, distanza));
                            vincolo.pianoOrthographic = new Plane(Vector3.Cross(myTransform.position - telecameraTransform.position, Vector3.Cross((myTransform.position - telecameraTransform.position), telecameraTransform.up)), myTransform.position);
                        } else
                        {
                            distanzaDallOggetto = distanza;
                            distanzaDallOggettoNonProiettatoSulNearClipPlane = distanza;
                            // Projects the touch point onto the main camera's forward axis before
                            // it becomes the anchor.
                            puntoInWordlSpace = PuntoProiettatoSulPianoDellaCamera(Camera.main.ScreenToWorldPoint(new Vector3(tocco.posizione.x, tocco.posizione.y, distanza)));
                            nearClipPlane = Camera.main.nearClipPlane;
                        }
                    }

                    vincolo.anchor = puntoInWordlSpace;
                    // An anchor of exactly (0,0,0) is treated as unset and the rigidbody position
                    // is used instead; any other anchor becomes both the starting and the current
                    // target.
                    vincolo.posizioneIniziale = vincolo.posizione = vincolo.anchor != Vector3.zero ? vincolo.anchor : (myRigid ? myRigid.position : myRigid2D.position);
                    break;
                case Modalita.TriggerCollider:
                    // Checked before any raycast, so a grab on an object without a body throws
                    // instead of creating a drag with no force target.
                    if (!myRigid && !myRigid2D) //Necessario per il calcolo della forza da applicare per larastro
                        throw new Exception("Tocco " + tocco.gestoreTocchi.gameObject.name + " sta provando a trascinare un oggetto senza corpo rigido");
                    // Reset so that when no hit belongs to this object the anchor stays at the
                    // world origin.
                    vincolo.anchor = Vector3.zero;
                    RaycastHit[] hitList = Raycast3D.CastRayHitAll(tocco.raggio, distanzaRaycast, layerMaskCollider, QueryTriggerInteraction.Ignore);
                    foreach (RaycastHit hit in hitList)
                    {
                        // Accepts a hit on this transform or any descendant, and stops at the
                        // first such hit in the returned array.
                        if (hit.transform == myTransform || hit.transform.IsChildOf(myTransform))
                        {
                            vincolo.anchor = tocco.raggio.GetPoint(hit.distance);
                            vincolo.posizioneIniziale = vincolo.posizione = vincolo.anchor;
                            vincolo.posizione = vincolo.anchor;
                            break;
                        }
                    }

                    if (limitaDistanzaMassimaVincolo)
                    {
                        // The anchor is compared with the touch's world point; a grab beyond the
                        // limit is undone at once and the method returns before gravity or drag
                        // change.
                        if (opzioniDistanzaMassima.distanzaMassimaVincolo < Vector3.Distance(vincolo.anchor, tocco.posizioneInWorld))
                        {
                            DistruggiVincolo(tocco);
                            return;
                        }
                    }

                    break;

            }

            // localPosition is written first and then overwritten by position, so the child ends
            // at posizione in world space; otherwise the target is snapped to the rigidbody's
            // current position.
            if (IsTriggerColliderMode() || (IsCameraPlaneMode() && centerOfMass))
            {
                vincolo.transform.localPosition = vincolo.anchor;
                vincolo.transform.position = vincolo.posizione;
            } else
            {
                vincolo.transform.position = vincolo.posizione = myRigid ? myRigid.position : myRigid2D.position;
            }

            // Gravity is cleared so FixedUpdate's velocity is the only pull while held.
            if (ignoraKinematic)
            {
                if (Is3D())
                {
                    if (!myRigid.isKinematic)
                        myRigid.useGravity = false;
                } else if (Is2D())
                {
                    if (!myRigid2D.isKinematic)
                        myRigid2D.gravityScale = 0;
                }

            }
            else
            {
                if (Is3D())
                {
                    myRigid.useGravity = false;
                } else if (Is2D())
                {
                    myRigid2D.gravityScale = 0;
                }
            }

            ApplicaOpzioniRigidbody(opzioniRigidbodyPreso);
        }
    }

    /// <summary>
    /// Uses the z gap between body and camera when the plane flag or 2D mode is on, a 3D Rigidbody
    /// exists and its z velocity is exactly 0: body z 10 and camera z -10 give 20. The 2D case
    /// still needs myRigid, so a body with only a Rigidbody2D falls to the second branch. Otherwise
    /// uses the finger's stored camera distance on multi-touch hardware, else 0.
    /// </summary>
    private float DistanzaDallOggettoAllaCamera(Tocco tocco, bool usaPianoOrthographic = false)
    {
        float distanza = 0;
        if (tocco.telecameraCorrente != null)
        {
            if ((usaPianoOrthographic || Is2D()) && myRigid && myRigid.velocity.z == 0f)
            {
                distanza = (myRigid.position.z - tocco.telecameraCorrente.transform.position.z);
            } else if (Input.touchSupported && Input.multiTouchEnabled && tocco.finger != null)
            {
                distanza = (tocco.finger.fingerInfo.distanzaCamera);
            }
        }

        return distanza;
    }

    /// <summary>
    /// Projects onto the line through the camera along its forward vector: camera pos + forward *
    /// dot(forward, p - cam) / |forward|². With the camera at the origin facing +z, point (3,2,5)
    /// gives (0,0,5); forward is unit length, so the division is by 1.
    /// </summary>
    private Vector3 PuntoProiettatoSulPianoDellaCamera(Vector3 puntoDaProiettare)
    {
        return telecameraTransform.position + telecameraTransform.forward * (Vector3.Dot(telecameraTransform.forward, (puntoDaProiettare - telecameraTransform.position)) / (telecameraTransform.forward).sqrMagnitude);
    }

    /// <summary>
    /// Called for each held touch; it only updates the constraint's target, while FixedUpdate
    /// applies the motion.
    /// </summary>
    public void OnKeep(Tocco tocco)
    {

        Vincolo vincolo = TrovaVincoloConToccoAssociato(tocco);

        if (vincolo != null)
        {
            // The stored touch object must be the same reference as this call's; when the finger
            // id matches but the object differs, the constraint is dropped instead of being
            // updated.
            if (vincolo.tocco != tocco)
            {
                DistruggiVincolo(tocco);
                return;
            }

            Plane pianoBase;
            Ray ray;
            float distanzaDalPunto;

            // Any change in camera position or rotation counts as movement; TriggerCollider mode
            // uses the flag to rebuild its plane.
            if (telecameraTransform.rotation != rotazioneTelecameraFramePrecedente || telecameraTransform.position != posizioneTelecameraFramePrecedente)
            {
                telecameraMossa = true;
            } else
            {
                telecameraMossa = false;
            }

            switch (modalita)
            {
                case Modalita.CameraPlane:
                    if (tocco.telecameraCorrente) // Se ho una telecamera, è un oggetto 2D e dobbiamo gestire gli input in un certo modo
                    {
                        if (usaOffset && centerOfMass)
                        {
                            Finger finger;
                            // On touch hardware the finger comes from the ray's camera; otherwise
                            // the first finger of the touch manager is used.
                            if (Input.touchSupported)
                            {
                                finger = tocco.raggio.telecamera.finger;
                            } else
                            {
                                finger = tocco.gestoreTocchi.fingers[0];
                            }
                            Vector2 offset = (Vector2)myTransform.position - finger.fingerInfo.GetMaxMinOffset(1, true);
                            float distanza = DistanzaDallOggettoAllaCamera(tocco, usaPianoOrthographic);
                            Vector3 puntoInWordlSpace;
                            if (Input.touchSupported && Input.multiTouchEnabled && tocco.gestoreTocchi.fingers != null)
                            {
                                // On multi-touch hardware the finger's current camera distance
                                // replaces the computed one.
                                distanza = finger.currentInfo.distanzaCamera;
                            }

                            // The offset is subtracted from the touch's screen coordinates before
                            // converting to world space at the chosen depth.
                            puntoInWordlSpace = Camera.main.ScreenToWorldPoint(new Vector3(tocco.posizione.x - offset.x, tocco.posizione.y - offset.y, distanza));
                            vincolo.SetPosizione(puntoInWordlSpace);
                        } else
                        {
                            // Reuses the depth saved at press, so the target slides on a plane at
                            // a fixed distance from the camera.
                            vincolo.SetPosizione(Camera.main.ScreenToWorldPoint(new Vector3(tocco.posizione.x, tocco.posizione.y, distanzaDallOggetto)));
                        }
                    } else //Altrimenti, è un oggetto 3D
                    {
                        pianoBase = vincolo.pianoOrthographic;
                        distanzaDalPunto = 0;
                        ray = usaPianoOrthographic ? Camera.main.ScreenPointToRay(tocco.posizione) : Camera.main.ScreenPointToRay(new Vector3(tocco.posizione.x, tocco.posizione.y, distanzaDallOggettoNonProiettatoSulNearClipPlane));
                        // A ray that misses the stored plane leaves the target unchanged; with a
                        // perspective camera it throws instead.
                        if (pianoBase.Raycast(ray, out distanzaDalPunto))
                        {
                            vincolo.SetPosizione(ray.GetPoint(distanzaDalPunto));
                        } else
                        {
                            if (!Camera.main.orthographic)
                                throw new MissingComponentException("Il nearClipplane non rientra nel piano definito, non trascino il punto a tutta la distanza disponibile x:" + tocco.posizione.x + "y: " + tocco.posizione.y + " distanza " + nearClipPlane);
                        }
                    }
                    break;
                case Modalita.TriggerCollider:
                    pianoBase = vincolo.pianoOrthographic;
                    distanzaDalPunto = 0;
                    // When the camera moved, a new plane through the object's current position
                    // facing the camera is built and stored; either way, a ray that misses leaves
                    // posizione unchanged. posizione is assigned directly here, so the child
                    // transform is not moved.
                    if (telecameraMossa)
                    {
                        Plane pianoNuovo = new Plane(Vector3.Cross(myTransform.position - telecameraTransform.position, Vector3.Cross((myTransform.position - telecameraTransform.position), telecameraTransform.up)), myTransform.position);
                        ray = Camera.main.ScreenPointToRay(tocco.posizione);
                        if (pianoNuovo.Raycast(ray, out distanzaDalPunto))
                        {
                            vincolo.posizione = ray.GetPoint(distanzaDalPunto);
                        }

                        vincolo.pianoOrthographic = pianoNuovo;
                    } else
                    {
                        ray = Camera.main.ScreenPointToRay(tocco.posizione);
                        if (vincolo.pianoOrthographic.Raycast(ray, out distanzaDalPunto))
                        {
                            vincolo.posizione = ray.GetPoint(distanzaDalPunto);
                        }
                    }

                    // Clamps to a sphere around the anchor: anchor (0,0,0), target (6,8,0), limit
                    // 5 gives distance 10, so the target becomes (3,4,0). This block and the next
                    // have opposite conditions, so at most one runs.
                    if (limitaDistanzaMassimaVincolo && (usaPianoOrthographic || Is2D()))
                    {
                        if (opzioniDistanzaMassima.distanzaMassimaVincolo < Vector3.Distance(vincolo.anchor, vincolo.posizione))
                        {
                            Vector3 direzione = opzioniDistanzaMassima.distanzaMassimaVincolo * (vincolo.posizione - vincolo.anchor).normalized;
                            vincolo.posizione = new Vector3(vincolo.anchor.x + direzione.x, vincolo.anchor.y + direzione.y, vincolo.anchor.z + direzione.z);
                        }
                    }

                    if (limitaDistanzaMassimaVincolo && (!usaPianoOrthographic && !Is2D()))
                    {
                        if (opzioniDistanzaMassima.distanzaMassimaCalcolataSuUnPiano)
                        {
                            // Distance is measured on x and y only, but the scale factor is
                            // applied to the whole offset: anchor at the origin, target (6,8,4),
                            // limit 5 gives planar distance 10, factor 0.5 and target (3,4,2).
                            float distanza = Vector3.Distance(new Vector3(vincolo.anchor.x, vincolo.anchor.y, 0), new Vector3(vincolo.posizione.x, vincolo.posizione.y, 0));
                            if (opzioniDistanzaMassima.distanzaMassimaVincolo < distanza)
                            {
                                Vector3 direzione = (opzioniDistanzaMassima.distanzaMassimaVincolo / distanza) * (vincolo.posizione - vincolo.anchor);
                                vincolo.posizione = new Vector3(vincolo.anchor.x + direzione.x, vincolo.anchor.y + direzione.y, vincolo.anchor.z + direzione.z);
                            }
                        } else
                        {
                            if (opzioniDistanzaMassima.distanzaMassimaVincolo < Vector3.Distance(vincolo.anchor, vincolo.posizione))
                            {
                                Vector3 direzione = opzioniDistanzaMassima.distanzaMassimaVincolo * (vincolo.posizione - vincolo.anchor).normalized;
                                vincolo.posizione = new Vector3(vincolo.anchor.x + direzione.x, vincolo.anchor.y + direzione.y, vincolo.anchor.z + direzione.z);

                            }
                        }
                    }
                    break;
            }

            // Grabbed drag is applied again on every update, and the current camera pose is stored
            // in rotazioneTelecamera and posizioneTelecamera.
            ApplicaOpzioniRigidbody(opzioniRigidbodyPreso);
            rotazioneTelecamera = telecameraTransform.rotation;
            posizioneTelecamera = telecameraTransform.position;
        } else
        {
            // Reached when the touch has no live constraint, for example after CreaVincolo refused
            // it at the limit or a TriggerCollider grab was rejected for distance.
            Debug.LogWarning("Tocco non trovato sul ontouch");
        }
    }

    /// <summary>
    /// Also restores gravity and the initial drag through DistruggiVincolo.
    /// </summary>
    public void OnRelease(Tocco tocco)
    {
        DistruggiVincolo(tocco);
    }
    #endregion

    #region Eseguibili
    /// <summary>
    /// Runs per physics step; the velocity is overwritten, not added to, so with several owned
    /// constraints the last one in the list decides the velocity. Both modes take the same path
    /// here.
    /// </summary>
    private void FixedUpdate()
    {
        foreach (Vincolo vincolo in listaVincoli)
        {
            if (vincolo.owner == this)
            {
                switch (modalita)
                {
                    case Modalita.CameraPlane:
                        if (Is3D())
                        {
                            myRigid.velocity = CalcolaForza(myRigid, vincolo);
                        } else if (Is2D())
                        {
                            myRigid2D.velocity = CalcolaForza2D(myRigid2D, vincolo);
                        }

                        break;
                    case Modalita.TriggerCollider:
                        if (Is3D())
                        {
                            myRigid.velocity = CalcolaForza(myRigid, vincolo);
                        } else if (Is2D())
                        {
                            myRigid2D.velocity = CalcolaForza2D(myRigid2D, vincolo);
                        }

                        break;
                }
            }
        }
    }
    #endregion
}
