/*
 * Shows or hides its own GameObject through a single public method.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loader : MonoBehaviour
{
    public void SetActive(bool valore)
    {
        gameObject.SetActive(valore);
    }
}
