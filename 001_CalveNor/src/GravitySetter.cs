/*
 * Sets global gravity at Start to the inspector vector, in 2D or 3D physics depending on
 * dimensioni.
 */
using TMPro;
using UnityEngine;

public class GravitySetter : MonoBehaviour
{
    public Dimensioni dimensioni;
    public Vector3 vettoreGravita;

    void Start() { ImpostaGravita(); }

    public void ImpostaGravita() {
        if (dimensioni == Dimensioni.bidimensionale) Physics2D.gravity = vettoreGravita; else Physics.gravity = vettoreGravita;
    }
}
