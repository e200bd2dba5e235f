/*
 * Moves the object toward target at velocitaFollow units per second while it is farther than
 * distanzaMinima, turning its forward toward the target at a hundredth of that rate.
 */
using UnityEngine;

public class SeguiCatena : MonoBehaviour
{
    public Transform target;
    public float velocitaFollow;
    public float distanzaMinima;

    private Transform myTrans;

    void Start()
    {
        myTrans = transform;
    }

    void Update()
    {
        if (Vector3.Distance(myTrans.position, target.position) > distanzaMinima)
        {
            myTrans.position = Vector3.MoveTowards(myTrans.position, target.position, velocitaFollow * Time.deltaTime);
            myTrans.forward = Vector3.MoveTowards(myTrans.forward, target.position - myTrans.position, 0.01f * velocitaFollow * Time.deltaTime);
        }
    }
}
