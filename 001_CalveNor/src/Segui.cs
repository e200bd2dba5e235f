/*
 * Makes the object follow a target transform from LateUpdate. It either trails the target at an
 * offset recorded in Start or, as a shadow, sits on the nearest surface straight below it.
 * LateUpdate computes a destination, and Posiziona moves there by snapping or easing, then pins
 * any blocked axes to the target. With no target, Start disables the component, and a non-shadow
 * follower later hides its renderers.
 */
using System;
using UnityEngine;

public class Segui : MonoBehaviour
{

    [System.Serializable]
    public class AssiBloccate
    {
        public bool x;
        public bool y;
        public bool z;

        public bool IsSomethingBlocked()
        {
            return x || y || z;
        }
    }

    public Transform target;
    [Tooltip("Indica la velocità con cui segue il target.")]
    public float velocitaFollow;

    [Tooltip("Se abilitato, non segue il target ma forma un'ombra dell'oggetto sulla scena.")]
    public bool isShadow;
   
    [Tooltip("Indica se e quali assi devono essere \"congelati\" rispetto al target.")]
    public AssiBloccate bloccaAssi;

    [Space]
    [Tooltip("Indica se deve copiarne anche l'orientazione.")]
    public bool copiaRotazione;
    private Quaternion rotazioneIniziale;

    private Vector3 localOffset;
    private Vector3 offset;

    private bool rendererDisattivato;
    private Transform myTrans;

    void Start()
    {
        myTrans = transform;

        if (copiaRotazione)
            rotazioneIniziale = myTrans.localRotation;

        if (target == null)
        {
            Debug.LogError($"Assegna un target del follow all'oggetto {this.name}", this);
            this.enabled = false;
            return;
        }

        // This is the world-space difference to the target, which LateUpdate later reads back
        // through TransformPoint as a point in this object's own space.
        localOffset = myTrans.position - target.position;
    }

    void LateUpdate()
    {

        if (!target)
        {
            // rendererDisattivato makes the renderers switch off only on the first frame without a
            // target.
            if (!rendererDisattivato && !isShadow)
            {
                SetRendererAttivo(false);
                rendererDisattivato = true;
            }

            return;
        }

        if (isShadow)
        {
            RaycastHit hit;
            // Casts straight down from the target against all layers, ignoring triggers. With no
            // hit the shadow is hidden and left where it was.
            Physics.Raycast(target.position, new Vector3(0f, -1f, 0f), out hit, Mathf.Infinity, -1, QueryTriggerInteraction.Ignore);

            if (hit.collider == null)
            {
                SetRendererAttivo(false);
                return;
            }
            else
            {
                SetRendererAttivo(true);
            }

            offset = hit.point;

            localOffset = myTrans.InverseTransformPoint(offset);

            Vector3 deltaVector = target.position - offset;

            // A component is kept only when it points the way the target's forward does on that
            // axis.
            deltaVector.x = (Mathf.Sign(deltaVector.x) * target.forward.x > 0) ? deltaVector.x : 0;
            deltaVector.y = (Mathf.Sign(deltaVector.y) * target.forward.y > 0) ? deltaVector.y : 0;
            deltaVector.z = (Mathf.Sign(deltaVector.z) * target.forward.z > 0) ? deltaVector.z : 0;

            // The shadow is placed on the hit point below the target.
            offset = hit.point;

        }
        else
        {
            offset = myTrans.TransformPoint(localOffset);

            Vector3 deltaVector = target.position - offset;

            // Each component of the gap is kept only if its sign agrees with the target's forward
            // on that axis. Example: a target at z 10 facing +z and a point at z 5 give a gap of
            // 5, which is kept, so the destination is z 15. A forward with x 0 zeroes the x gap.
            deltaVector.x = (Mathf.Sign(deltaVector.x) * target.forward.x > 0) ? deltaVector.x : 0;
            deltaVector.y = (Mathf.Sign(deltaVector.y) * target.forward.y > 0) ? deltaVector.y : 0;
            deltaVector.z = (Mathf.Sign(deltaVector.z) * target.forward.z > 0) ? deltaVector.z : 0;

            offset = target.position + deltaVector;
        }

        Posiziona(offset);
    }

    private void Posiziona(Vector3 posizione)
    {
        // A speed of 99 or more snaps into place. Below that, Lerp covers velocitaFollow*deltaTime
        // of the remaining distance: a speed of 5 at 0.02 s covers 10% per frame.
        if (velocitaFollow >= 99f)
        {
            myTrans.position = posizione;

            // The rotation returns toward the local rotation captured in Start, not toward the
            // target's rotation.
            if (copiaRotazione)
                myTrans.localRotation = rotazioneIniziale;
        }
        else
        {
            myTrans.position = Vector3.Lerp(myTrans.position, posizione, velocitaFollow * Time.deltaTime);

            if (copiaRotazione)
                myTrans.localRotation = Quaternion.Lerp(myTrans.localRotation, rotazioneIniziale, velocitaFollow * Time.deltaTime);
        }


        // Blocked axes take the target's coordinate exactly, overriding the move above.
        if (bloccaAssi.IsSomethingBlocked())
        {
            myTrans.position = new Vector3(
                bloccaAssi.x ? target.position.x : myTrans.position.x,
                bloccaAssi.y ? target.position.y : myTrans.position.y,
                bloccaAssi.z ? target.position.z : myTrans.position.z);
        }
    }

    void SetRendererAttivo(bool val)
    {
        // A shadow toggles only its own mesh renderers; otherwise every Renderer on this object
        // and its children is switched.
        if (isShadow)
        {
            MeshRenderer mr = myTrans.GetComponent<MeshRenderer>();

            if (mr != null)
                mr.enabled = val;

            SkinnedMeshRenderer skinMr = myTrans.GetComponent<SkinnedMeshRenderer>();

            if (skinMr != null)
                skinMr.enabled = val;
        }
        else
        {
            Renderer[] rends = myTrans.GetComponentsInChildren<Renderer>();

            foreach (Renderer r in rends)
            {
                r.enabled = val;
            }
        }
    }
}
