using UnityEngine;

public class AttivaSePlatform : MonoBehaviour
{
    public RuntimePlatform attivaSe;

    // Start is called before the first frame update
    void Start()
    {
        // This compares against the running player, so in the editor the object hides unless
        // attivaSe is an editor platform.
        if (Application.platform != attivaSe)
        {
            gameObject.SetActive(false);
        }
    }
}
