using UnityEngine;

public class AspectRatioScala : MonoBehaviour
{
    [Header("Attributi")]
    public bool attivo;
    [Header("Rapporto")]
    public bool rapportoQuadrato;

    public float distanzaDaNearClipPlane;

    public Camera telecamera;

    private float scalaIniziale;

    private float oldAspectRatio;
    private float aspectRatio;
    private float fov;
    private float oldFov;

    private float oldDistanzaDaNearClipPlane;
    private float nearPlane;
    private float altezza;
    private float larghezza;

    private Plane[] pianiTelecamera;


    // Use this for initialization
    void Start()
    {
        Scala();
    }

    public void Scala()
    {
        if (attivo == false || telecamera == null)
        {
            return;
        }

        if (telecamera.orthographic == false)
        {
            return;
        }

        aspectRatio = telecamera.aspect;
        fov = telecamera.fieldOfView;
        pianiTelecamera = GeometryUtility.CalculateFrustumPlanes(telecamera);

        nearPlane = telecamera.nearClipPlane;
        altezza = Mathf.Tan(Mathf.Deg2Rad * telecamera.fieldOfView * 0.5f) * nearPlane * 2.0f;
        larghezza = altezza * telecamera.aspect;

        if (telecamera.orthographicSize <= 0)
        {
            telecamera.orthographicSize = 0.5f;
        }

        if (rapportoQuadrato == true)
        {
            if (telecamera.orthographicSize < 1)
            {
                scalaIniziale = 5;
            }
            else
            {
                scalaIniziale = telecamera.orthographicSize * 5;
            }

            transform.localScale = new Vector3(scalaIniziale / aspectRatio, scalaIniziale, 1);
        }
    }

    void LateUpdate()
    {
        #if UNITY_EDITOR

        if (attivo == true)
        {
            if (Application.isPlaying == false)
            {
                Aggiorna();
            }
        }

        #endif
    }

    private void Aggiorna()
    {
        if (telecamera == null)
        {
            return;
        }

        if (telecamera.orthographic == false)
        {
            return;
        }

        fov = telecamera.fieldOfView;
        aspectRatio = telecamera.aspect;
        if (oldAspectRatio != aspectRatio || oldFov != fov)
        {
            pianiTelecamera = GeometryUtility.CalculateFrustumPlanes(telecamera);

            Scala();

            oldAspectRatio = aspectRatio;
            oldFov = fov;
        }

        if (oldDistanzaDaNearClipPlane != distanzaDaNearClipPlane)
        {
            Vector3 posizione = transform.position;

            posizione.z = telecamera.nearClipPlane + distanzaDaNearClipPlane;

            transform.position = posizione;

            oldDistanzaDaNearClipPlane = distanzaDaNearClipPlane;
        }
    }

    private void Reset()
    {
        if (Application.isEditor == false)
        {
            return;
        }

        telecamera = GetComponent<Camera>();

        Aggiorna();
    }
}
