// Stand-in for SKCell's sound controller: its library of clips played by number, or a clip given, each on a free
// source of its own; nothing is heard.
using UnityEngine;

namespace SKCell
{
    public class ControllerSuoni : MonoBehaviour
    {
        /// <summary>The clips the sounds are played by number from.</summary>
        public AudioClip[] suoni = new AudioClip[0];

        static ControllerSuoni instance;

        public static ControllerSuoni Instance
        {
            get
            {
                if (instance == null) instance = FindObjectOfType<ControllerSuoni>();
                return instance;
            }
        }

        /// <summary>Plays the library's clip of that number (none past its end) at that volume; the source playing it comes back.</summary>
        public AudioSource PlaySound(int indice, float volume)
        {
            AudioSource sorgente = PlaySound(indice >= 0 && indice < suoni.Length ? suoni[indice] : null);
            sorgente.volume = volume;
            return sorgente;
        }

        public AudioSource PlaySound(AudioClip clip)
        {
            AudioSource sorgente = null;
            foreach (AudioSource libera in GetComponents<AudioSource>())
                if (!libera.isPlaying) { sorgente = libera; break; }
            if (sorgente == null) sorgente = gameObject.AddComponent<AudioSource>();
            sorgente.clip = clip;
            sorgente.volume = 1;
            sorgente.pitch = 1;
            sorgente.Play();
            return sorgente;
        }
    }
}
