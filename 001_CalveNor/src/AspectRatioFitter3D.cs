/*
 * Scales the sprite's parent to fill the camera's view at the near clip plane. Regola runs once in
 * Start, then every editor frame outside play mode, so the scale follows camera changes while
 * editing but stays fixed during play.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AspectRatioFitter3D : MonoBehaviour
{
    [Header("Attributi")]
    public bool onStart;
    [Header("Aggiornamento")]
    public bool onUpdate;

    [Space]
    [SerializeField]
    [HeaderStackable()]
    [EnableIf("IsSpriteRendererAssegnato", true)]
    bool inspector_header_17;
    public SpriteRenderer quadratoDaTenereNellaVista;

    [SerializeField]
    [HeaderStackable()]
    [EnableIf("IsTelecameraAssegnata", true)]
    bool inspector_header_11;
    public Camera telecamera;

    private bool IsSpriteRendererAssegnato()
    {
        return (quadratoDaTenereNellaVista != null);
    }
    private bool IsTelecameraAssegnata()
    {
        return (telecamera != null);
    }

    private void Start()
    {
        Regola();
    }

    private void Update()
    {
        if (Application.isPlaying)
        {
            return;
        }

        Regola();
    }

    public void Regola()
    {
        if (IsSpriteRendererAssegnato() == false)
        {
            return;
        }

        // The parent is what gets scaled, so a sprite with no parent is left alone.
        if (quadratoDaTenereNellaVista.transform.parent == null)
        {
            return;
        }

        if (telecamera == null)
        {
            return;
        }

        float distanza = telecamera.nearClipPlane;
        // The view height at distance d is 2·d·tan(fov/2). For example, a near plane of 0.3 with a
        // fov of 60 gives 0.6·0.577, about 0.346.
        float height = distanza * Mathf.Tan(telecamera.fieldOfView * 0.5f * Mathf.Deg2Rad) * 2f;

        // X and y both take the height, while z takes height times aspect. With height 0.346 and
        // aspect 16/9, z is about 0.615.
        quadratoDaTenereNellaVista.transform.parent.localScale = new Vector3(height, height, height * telecamera.aspect);
    }

    private void Reset()
    {
        telecamera = Camera.main;
        quadratoDaTenereNellaVista = GetComponent<SpriteRenderer>();
    }
}
