// Stand-in for SKCell's screen-quality controller: its XOR screen effect, flashed on for a moment; nothing is drawn.
// One is made when the scene has none.
using System.Collections;
using UnityEngine;

namespace SKCell
{
    public class ControllerQualitaSchermo : MonoBehaviour
    {
        /// <summary>Whether the XOR effect is on the screen now, and how long a flash keeps it there.</summary>
        public bool xorAttivo;
        public float durataXor = 0.15f;

        static ControllerQualitaSchermo instance;

        public static ControllerQualitaSchermo Instance
        {
            get
            {
                if (instance == null) instance = FindObjectOfType<ControllerQualitaSchermo>();
                if (instance == null) instance = new GameObject("ControllerQualitaSchermo").AddComponent<ControllerQualitaSchermo>();
                return instance;
            }
        }

        /// <summary>Turns the XOR effect on, then off again after its flash.</summary>
        public IEnumerator active_xor_and()
        {
            xorAttivo = true;
            yield return new WaitForSeconds(durataXor);
            xorAttivo = false;
        }
    }
}
