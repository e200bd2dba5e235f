/*
 * Plays a random clip through this object's AudioSource when a 3D or 2D collision is fast enough,
 * after optional tag and layer filters. Both collision callbacks pass the relative speed and the
 * other object to Impatto, which can also be called directly. Volume and pitch are set fresh on
 * each hit.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SuonoCollisione : MonoBehaviour
{
    
    
    [Header("COLLISIONI")]
    [Tooltip("Se vero, controlla i tag degli oggetti")]
    public bool usaTag;
    
    [Serializable]
    public class TagConsentite
    {
        [Reordable]
        public List<string> tag;

        [ButtonInspector("Aggiungi")]
        [SerializeField]
        private bool inspector_bottone_15;

        void Aggiungi()
        {
            if (tag == null) tag = new List<string>();
            tag.Add("");
        }
    }

    [EnableIf("usaTag")]
    public TagConsentite tagConsentite;
    
    [Tooltip("Se vero, controlla i layer degli oggetti")]
    public bool usaLayer;
    
    [EnableIf("usaLayer")]
    public LayerMask layerConsentiti;

    [Tooltip("Soglia di velocità per il suono dell'impatto.")]
    [Space]
    public float sogliaRumore;
    
    [Range(0, 1)]
    public float volumeMinimoImpatto;
    
    [Range(-1, 1)]
    public float volumeMassimoImpatto;

    public float randomPitch;

    [Range(0.5f, 3)]
    public float modificatoreVolume;
    
    [Header("SUONI")]
    public AudioClip[] suoni;

    
    private void OnCollisionEnter(Collision collision)
    {
        
        Impatto(collision.relativeVelocity.magnitude, collision.gameObject);

    }
    
    private void OnCollisionEnter2D(Collision2D collision)
    {
        
        Impatto(collision.relativeVelocity.magnitude,collision.gameObject);
    }

    public void Impatto(float velocita,GameObject oggetto)
    {
       // Each filter applies only when its flag is on, and the object must pass every active one.
       if(usaTag && !tagConsentite.tag.Contains (oggetto.tag)) return;

        // Bit test against the mask: an object on layer 8 passes only if bit 1 << 8 is set.
        if(usaLayer && (layerConsentiti & (1 << oggetto.layer)) == 0) return;

        if(velocita >= sogliaRumore) { //VELOCITA
            
            if(suoni.Length > 0)
            {
                AudioSource source = GetComponent<AudioSource>();
                // With no AudioSource on this object, the hit is silent.
                if (source == null) return;

                int indiceRandomClip = UnityEngine.Random.Range(0,suoni.Length);

                source.Stop();
                // The Lerp factor is velocita / (velocita - sogliaRumore). With a threshold of 2
                // and a speed of 4 it is 2, which Lerp clamps to 1, giving volumeMassimoImpatto.
                // The result is clamped to 0..1 and then multiplied by modificatoreVolume.
                source.volume = Mathf.Clamp(Mathf.Lerp(volumeMinimoImpatto, volumeMassimoImpatto, (velocita - 0) / (velocita - sogliaRumore)),0,1) * modificatoreVolume; 
                // Pitch is 1 plus a random offset within plus or minus randomPitch; 0.1 gives 0.9
                // to 1.1.
                source.pitch = 1+UnityEngine.Random.Range(-randomPitch,randomPitch);
                source.PlayOneShot(suoni[indiceRandomClip]);

            }
        }
    }
    
       private void OnValidate()
    {
        // Keeps at least one tag slot while tag filtering is on.
        if (usaTag && tagConsentite.tag.Count == 0)  tagConsentite.tag.Add("");
    }
}
