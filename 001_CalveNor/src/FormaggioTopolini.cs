/*
 * Gives the cheese a shadow sprite on the background layer, built anew each time it is enabled,
 * and destroys that shadow when Scompari hides the cheese's parent.
 */
using UnityEngine;

public class FormaggioTopolini : MonoBehaviour
{
    public float variazioneAngolo;

    public Transizione transizione;

    public Collider2D myCollider;

    public Transform mesh;

    public Transform ombra;

    void OnEnable()
    {
        GameObject go = new GameObject("OmbraFormaggio");

        ombra = go.transform;
        // Parented to the grandparent, not to this object, so moving or hiding the cheese's parent
        // leaves the shadow where it is.
        ombra.SetParent(this.transform.parent.parent);
        ombra.position=this.transform.position;

        SpriteRenderer spr = go.AddComponent<SpriteRenderer>();
        spr.sprite=GetComponent<SpriteRenderer>().sprite;
        spr.sortingLayerName="0_Background";
        spr.sortingOrder=1;
    }

   public void Scompari()
   {
        Destroy(ombra.gameObject);
        transform.parent.gameObject.SetActive(false);
   }

}
