/*
 * Reads and writes the colour and alpha of one GameObject through the colour-bearing component it
 * carries: a CanvasGroup, a UI Graphic, a SpriteRenderer, a TextMesh or the materials of a
 * Renderer. AggiornaComponenti has to run first. It fills the Componenti cache with GetComponent,
 * drops the SpriteRenderer duplicate and caches how many colour targets exist. The single-colour
 * getters and setters act on one component, picked in a fixed priority order, while GetColori and
 * GetAlphas read every target into an array sized from the cached count. An empty colour-property
 * name is replaced by ControlloreGrafico.NomeProprietaColoreDefault before any material is read or
 * written.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using I2.Loc;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.Playables;
using UnityEngine.Purchasing;

/// <summary>
/// Elemeto che raccoglie insieme parti grafiche di un oggetto
/// </summary>
[Serializable]
public class ElementoGrafico
{
    #region protected members

    //Componenti trovati nell'oggetto e nel suo figlio
    public ElementoGrafico.Componenti componenti;

    //Utilizzato per ignorare i messaggi di warning e di errore dovuti alla non presenza degli oggetti o componenti grafici
    private bool sopprimiLog = false;

    /// <summary>
    /// Number of colour targets: one for each non-null CanvasGroup, Graphic, SpriteRenderer or
    /// TextMesh, plus one per Renderer material. It is private and not serialized by Unity, so
    /// after loading it stays 0 until AggiornaComponenti recomputes it.
    /// </summary>
    private int _numeroMaterialiApplicati = 0;

    #endregion

    #region public members

    /// <summary>
    /// GameObject contenitore contenente Renderer/Graphic/SpriteRender/TextMesh a cui applicare il colore
    /// </summary>
    public GameObject gameObject;

    [ButtonInspector]
    [SerializeField]
    private bool inspector_bottone;

    #endregion

    #region public properties

    public int numeroMaterialiApplicati => _numeroMaterialiApplicati;

    /// <summary>
    /// Ritorna il colore attuale
    /// </summary>
    public Color colore
    {
        // With a CanvasGroup present, this reads default(Color), so every channel is 0.
        get { return GetColore(); }
        set { SetColore(value); }
    }

    public float alfa
    {
        get { return GetAlpha(); }
        // Only the alpha changes: SetAlpha reads the current colour, replaces a and writes the
        // colour back, and for a Renderer it instances the materials.
        set { SetAlpha(value); }
    }

    public bool IsInizializzata
    {
        // Unity's overloaded null comparison also treats a destroyed GameObject as null here.
        get { return gameObject != null && gameObject.transform != null; }
    }

    #endregion

    #region constructor

    public bool HasGameObject()
    {
        return gameObject != null;
    }

    public bool IsRenderer()
    {
        // True when any of the five components was cached, not only a Renderer, and it reflects
        // the last AggiornaComponenti call.
        return componenti.AlmenoUnComponenteOttenuto();
    }

    #endregion

    #region private methods

    private void CalcolaMaterialiApplicati()
    {
        // Reset first, so a repeated call recounts instead of adding to the old total.
        _numeroMaterialiApplicati = 0;

        if (gameObject != null)
        {
            if (componenti.canvasGroup != null)
                ++_numeroMaterialiApplicati;

            if (componenti.graphic != null)
                ++_numeroMaterialiApplicati;

            if (componenti.spriteRenderer != null)
                ++_numeroMaterialiApplicati;

            if (componenti.textMesh != null)
                ++_numeroMaterialiApplicati;

            if (componenti.renderer != null)
            {
                // Each material slot is a separate target, so a MeshRenderer with 3 materials adds
                // 3. Reading Renderer.materials also makes Unity instance per-renderer material
                // copies.
                _numeroMaterialiApplicati += componenti.renderer.materials.Length;
            }
        }
    }

    #endregion

    #region public methods

    /// <returns>Colore della proprietà specificata, se quest'ultima è soppressa il nome della proprietà viene ottenuto da ControlloreGrafico.NomeProprietaColoreDefault</returns>
    public Color GetColore(string nomeProprietaColore = "")
    {
        // Only one component is read: the first one found in the order CanvasGroup, Graphic,
        // SpriteRenderer, TextMesh, Renderer.
        var colore = default(Color);

        if (nomeProprietaColore.IsNullOrEmpty())
            nomeProprietaColore = ControlloreGrafico.NomeProprietaColoreDefault;

        if (componenti.canvasGroup != null)
        {
            //??? non presenta un vero e proprio colore
        }
        else if (componenti.graphic != null)
        {
            colore = componenti.graphic.color;
        }
        else if (componenti.spriteRenderer != null)
        {
            colore = componenti.spriteRenderer.color;
        }
        else if (componenti.textMesh != null)
        {
            colore = componenti.textMesh.color;
        }
        else if (componenti.renderer != null)
        {
            var materials = componenti.renderer.materials;

            if (materials.Length > 0)
            {
                // Only the first material is read, even when several are present.
                colore = materials[0].GetColor(nomeProprietaColore);

                if (
                    sopprimiLog == false &&
                    componenti.renderer.materials.Length > 1
                    )
                {
                    // Every other component is null in this branch, so this equals the cached
                    // material count minus one. For example, 3 materials report 2 others.
                    var elementi = _numeroMaterialiApplicati - 1;

                    Debug.LogWarning(
                        $"Sono presenti altri {elementi} elementi in Materials, dal primo elemento è stato prelevato la proprietà: {nomeProprietaColore}",
                        this.gameObject
                        );
                }
            }
            else if (sopprimiLog == false)
            {
                Debug.Log($"Array Materials[] vuoto, impossibile impostare {nomeProprietaColore}", gameObject);
            }
        }
        else if (sopprimiLog == false)
        {
            // Reached when nothing was cached, which includes the case where AggiornaComponenti
            // never ran. gameObject must still be assigned, because its name is read here.
            Debug.LogWarning($"Impossibile impostare {nomeProprietaColore}: il GameObject {gameObject.name} non presenta nessun componente su cui impostare il colore", gameObject);
        }

        return colore;
    }

    public Color[] GetColori(string nomeProprietaColore = "")
    {
        // The length comes from the cached count, so it matches the components only as they were
        // at the last AggiornaComponenti.
        Color[] colore = new Color[_numeroMaterialiApplicati];
        Color coloreTemp;

        // With no targets cached, an empty array comes back and no material is touched.
        if (_numeroMaterialiApplicati == 0)
            return colore;

        if (nomeProprietaColore.IsNullOrEmpty())
            nomeProprietaColore = ControlloreGrafico.NomeProprietaColoreDefault;

        // Slots are filled in a fixed order: CanvasGroup, Graphic, SpriteRenderer, TextMesh, then
        // each Renderer material. For example, an object with a CanvasGroup and an Image gives
        // Color.clear and then the Image colour, while GetColore returns only the first of these.
        int i = 0;

        if (componenti.canvasGroup != null)
        {
            // A CanvasGroup has no colour. Color.clear fills its slot so the index still advances
            // by one per counted target.
            colore[i] = Color.clear;
            i++;
        }

        if (componenti.graphic != null)
        {
            colore[i] = componenti.graphic.color;
            i++;
        }

        if (componenti.spriteRenderer != null)
        {
            colore[i] = componenti.spriteRenderer.color;
            i++;
        }

        if (componenti.textMesh != null)
        {
            colore[i] = componenti.textMesh.color;
            i++;
        }

        if (componenti.renderer != null)
        {
            // Unlike GetColore, every material is read, each with the same property name.
            for (int mat = 0; mat < componenti.renderer.materials.Length; mat++)
            {
                coloreTemp = componenti.renderer.materials[mat].GetColor(nomeProprietaColore);
                colore[i] = coloreTemp;
                i++;
            }
        }

        return colore;
    }

    /// <summary>
    /// Imposta il colore del componente ottenuto nell'oggetto, e del componente nel suo figlio
    /// </summary>
    /// <param name="istanziaNuovoMaterial">Se true viene istanziato un nuovo material per i Renderer</param>
    public void SetColore(Color colore, bool istanziaNuovoMaterial = true, string nomeProprietaColore = "")
    {
        if (nomeProprietaColore.IsNullOrEmpty())
            nomeProprietaColore = ControlloreGrafico.NomeProprietaColoreDefault;

        // Exactly one component is written, chosen in the same priority order as GetColore. With a
        // CanvasGroup, only a warning is logged and nothing changes.
        if (componenti.canvasGroup != null)
        {
            Debug.LogWarning("Il colore non viene impostato");
        }
        else if (componenti.graphic != null)
        {
            componenti.graphic.color = colore;
        }
        else if (componenti.spriteRenderer != null)
        {
            componenti.spriteRenderer.color = colore;
        }
        else if (componenti.textMesh != null)
        {
            componenti.textMesh.color = colore;
        }
        else if (componenti.renderer != null)
        {
            Material[] materials = null;

            // Renderer.materials gives this renderer its own instanced copies. sharedMaterials
            // edits the material assets themselves, so every renderer that uses them changes too.
            if (istanziaNuovoMaterial)
                materials = componenti.renderer.materials;
            else
                materials = componenti.renderer.sharedMaterials;

            if (materials.Length > 0)
            {
                // The warning needs more than one target in the cache and more than one material
                // on the renderer now.
                if (_numeroMaterialiApplicati > 1 && componenti.renderer.materials.Length > 1 && sopprimiLog == false)
                {
                    Debug.LogWarning("Sono presenti altri elementi in Materials, verrà prelevata la proprietà di colore specificata dal primo", gameObject);
                }

                // The name was already filled from the default above, so Material.color is used
                // only when that default is itself empty.
                if (nomeProprietaColore.IsNullOrEmpty())
                    materials[0].color = colore;
                else
                    materials[0].SetColor(nomeProprietaColore, colore);
            }
        }
        else if (sopprimiLog == false)
        {
            Debug.LogWarning($"Impossibile impostare {nomeProprietaColore}: il GameObject {gameObject.name} non presenta nessun componente su cui impostare il colore", gameObject);
        }
    }

    public float GetAlpha(string nomeProprietaColore = "")
    {
        return GetColore(nomeProprietaColore).a;
    }

    /// <summary>
    /// Same order and length as GetColori, keeping only each alpha.
    /// </summary>
    public float[] GetAlphas(string nomeProprietaColore = "")
    {
        Color[] coloriTemp = GetColori(nomeProprietaColore);
        float[] alphaTemp = new float[coloriTemp.Length];

        for (int i = 0; i < coloriTemp.Length; i++)
        {
            alphaTemp[i] = coloriTemp[i].a;
        }

        return alphaTemp;
    }

    public void SetAlpha(float alfa, bool istanziaNuovoMaterial = true, string nomeProprietaColore = "")
    {
        Color colore;
        // Read-modify-write with the same property name for both steps, keeping the RGB values.
        // For example, (1, 0.5, 0, 1) with alfa 0.25 becomes (1, 0.5, 0, 0.25).
        colore = GetColore(nomeProprietaColore);
        colore.a = alfa;
        SetColore(colore, istanziaNuovoMaterial, nomeProprietaColore);
    }

    /// <summary>
    /// Must run before the other methods return anything useful, and again whenever the components
    /// or the material counts change. gameObject must be assigned, and components are looked up on
    /// gameObject itself, not on its children.
    /// </summary>
    public void AggiornaComponenti()
    {
        componenti.canvasGroup = gameObject.GetComponent<CanvasGroup>();
        componenti.graphic = gameObject.GetComponent<Graphic>();
        componenti.spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        componenti.textMesh = gameObject.GetComponent<TextMesh>();
        componenti.renderer = gameObject.GetComponent<Renderer>();

        // Has to come before the count. GetComponent<Renderer> also returns a SpriteRenderer, and
        // without this step a sprite would be counted and read both as a sprite and as its
        // materials.
        componenti.EliminaDoppioni();

        CalcolaMaterialiApplicati();
    }

    #endregion

    #region Internal

    /// <summary>
    /// Cache of the components found on gameObject. Each field stays null when that component is
    /// absent.
    /// </summary>
    [Serializable]
    public class Componenti
    {
        #region public members

        [ReadOnly] public CanvasGroup canvasGroup;
        [ReadOnly] public Graphic graphic;
        [ReadOnly] public SpriteRenderer spriteRenderer;
        [ReadOnly] public TextMesh textMesh;
        [ReadOnly] public Renderer renderer;

        #endregion

        #region public methods

        public bool AlmenoUnComponenteOttenuto()
        {
            bool almenoUno = false;

            if (
            canvasGroup != null ||
            graphic != null ||
            spriteRenderer != null ||
            textMesh != null ||
            renderer != null
            )
                almenoUno = true;

            return almenoUno;
        }

        /// <summary>
        /// A SpriteRenderer is also the Renderer found on its object: it is kept once, as the sprite.
        /// </summary>
        public void EliminaDoppioni()
        {
            if (renderer == spriteRenderer)
                renderer = null;
        }

        #endregion
    }

    #endregion
}
