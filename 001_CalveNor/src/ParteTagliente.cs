/*
 * Hands each trigger contact from a collider tagged Canna to its parent's CannaBamboo, along with
 * the linked shuriken.
 */
using UnityEngine;

public class ParteTagliente : MonoBehaviour
{
    public Shuriken scriptShuriken;

    public void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "Canna")
        {
            collider.transform.parent.GetComponent<CannaBamboo>().ParteTagliente(scriptShuriken);
        }
    }
}
