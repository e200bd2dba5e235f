// Stand-in for SKCell's screen-quality controller: its XOR screen effect, flashed for a moment; nothing is drawn.
using System.Collections;
using UnityEngine;

namespace SKCell
{
    public class ControllerQualitaSchermo : MonoBehaviour
    {
        /// <summary>How long a flash of the XOR effect lasts.</summary>
        public float durataXor = 0.15f;

        static ControllerQualitaSchermo instance;

        public static ControllerQualitaSchermo Instance
        {
            get
            {
                if (instance == null) instance = FindObjectOfType<ControllerQualitaSchermo>();
                return instance;
            }
        }

        /// <summary>Flashes the XOR effect on and off again.</summary>
        public IEnumerator active_xor_and()
        {
            yield return new WaitForSeconds(durataXor);
        }
    }
}
