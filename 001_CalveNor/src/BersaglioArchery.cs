using UnityEngine;
using UnityEngine.SceneManagement;

public class BersaglioArchery : MonoBehaviour
{
    public SchemaArchery schema;

    public CircleCollider2D myCollider;
    public Transizione transizione;

    /// <summary>
    /// A hit resets the target only when no arrow is set and it is error area 2. Otherwise it turns
    /// on the soft effect. Both outlines are hidden either way.
    /// </summary>
    public void Colpito(Giocatore giocatore)
    {
        if (!schema.setFreccia && schema.isAreaErrore2())
        {
            Resetta();
        }
        else
            schema.myRenderer.SetFloat("_CallSoft", 1f);

        schema.MostraSchema(false);
        schema.MostraSchemaReale(false);
    }

    /// <summary>
    /// Also disables the collider, so the target takes no more hits until it is enabled again.
    /// </summary>
    public void Resetta()
    {
        schema.colpito = false;
        schema.fall = false;
        schema.inMovimento = false;
        myCollider.enabled = false;
        schema.arrivatoInCentro = false;
    }
}
