using SKUnityToolkit;
using UnityEngine;

/// <summary>
/// A fired arrow: tweens forward along local X, uses one arrow from the active pattern and destroys
/// targets it touches.
/// </summary>
public class FrecciaArchery : MonoBehaviour
{
    [Header("Raggio del raycast di impatto")]
    public float distanza = 0.75f;

    public AnimationCurve curvaSparo;

    public ArcoArchery owner;

    [ReadOnly] public Giocatore giocatore;

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawRay(transform.position + transform.right.normalized * (GetComponent<SpriteRenderer>().bounds.size.x * 0.5f), transform.right);
    }

    public void Lancia(float velocita)
    {
        if (curvaSparo == null)
        {
            // Falls back to a shared curve when none is assigned in the inspector.
            curvaSparo = AnimationCurveManager.curveOneHalfEaseInOutInstance;
        }

        // Cancels any running tween on this arrow so a refire does not stack two movements.
        LeanTween.cancel(gameObject);

        LeanTween.moveLocalX(gameObject, distanza, 0.3f).setEase(curvaSparo).setOnComplete(Disattiva);

        owner.Pop();

        SchemaArchery schemaAttivo = owner.controller.schemaAttivo;

        // Clamped so the arrow count never goes below zero.
        schemaAttivo.munizioni = Mathf.Clamp(schemaAttivo.munizioni - 1, 0, 1000);
    }



    void Disattiva()
    {
        gameObject.SetActive(false);
    }

    public void ImpostaDirezione(Vector3 direzione)
    {
        transform.eulerAngles = direzione;
    }

    public void OnTriggerEnter2D(Collider2D collider)
    {
        // The Unity null check also catches an object already destroyed while the physics event is
        // delivered.
        if(this == null || collider == null)
        {
            return;
        }

        if (collider.gameObject.CompareTag(Etichette.BERSAGLIO_ARCHERY))
        {
            BersaglioArchery bersaglio = collider.gameObject.GetComponentInParent<BersaglioArchery>();

            // Clamped so repeated hits never push the target count below zero.
            ControllerArchery.istanza.bersagliInCampo = Mathf.Clamp(ControllerArchery.istanza.bersagliInCampo - 1, 0, 1000);

            bersaglio.Distruggi();
        }
    }

}
