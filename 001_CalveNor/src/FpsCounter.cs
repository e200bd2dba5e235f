/*
 * Every sogliaTimer seconds, measures the frame rate from the current frame's duration and
 * optionally snaps it toward the monitor refresh rate. It then builds a text and hands it to the
 * inspector event. Update keeps the tunable values in range, runs the timer and calls Aggiorna.
 * Aggiorna writes fps and fpsNormalizzati, which OnGUI reads on every GUI pass to draw its own
 * label in the top-right corner.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;

public partial class FpsCounter : MonoBehaviour {
    [Tooltip("Intervallo di aggiornamento della scritta con FPS e millisecondi."), Range(minimoSogliaTimer, massimoSogliaTimer)] public float sogliaTimer;
    [Tooltip("Quando abilitato, i FPS vengono normalizzati in base al refresh rate del monitor corrente.")] public bool normalizzaFPS;
    [Tooltip("Quando abilitato, mostra i FPS")] public bool mostraFPS;
    [Tooltip("Quando abilitato, mostra la durata in millisecondi dell'ultimo frame. Serve a calcolare i FPS.")] public bool mostraMillisecondi;
    [RangeStackable(minimoPercentualeGrandezzaFont, massimoPercentualeGrandezzaFont), EnableIf("mostraVersioneEStatoCloud")] public float percentualeGrandezzaFont;
    [Tooltip("Evento atto ad impostare la scritta che mostra FPS e millisecondi")] public UnityEventStringa eventoAggiornaScritta;

    [ReadOnly] public int fps;
    public int fpsNormalizzati;
    private float timer;
    string stringaFps;
    string stringaMillisecondi;

    private void Update() {
        // The Range attribute only limits the inspector, so values set from scripts are clamped
        // here on every frame.
        if (sogliaTimer < minimoSogliaTimer) sogliaTimer = minimoSogliaTimer;
        else if (sogliaTimer > massimoSogliaTimer) sogliaTimer = massimoSogliaTimer;

        if(percentualeGrandezzaFont < minimoPercentualeGrandezzaFont) percentualeGrandezzaFont = minimoPercentualeGrandezzaFont;
        else if(percentualeGrandezzaFont > massimoPercentualeGrandezzaFont) percentualeGrandezzaFont = massimoPercentualeGrandezzaFont;

        // The frame that reaches the threshold resets the timer without adding its own delta. With
        // sogliaTimer 0.5 at 0.016 s per frame, Aggiorna runs about every 32 frames.
        if(timer < sogliaTimer) { timer += Time.deltaTime; } else { timer = 0; Aggiorna(); }
    }

    private void Aggiorna() {
        float deltaTime = Time.deltaTime;
        // Only this one frame is used, not an average; a deltaTime of 0.02 gives 50.
        fps = (int)(1f / deltaTime);

        if (normalizzaFPS) {
            int refreshRate = Screen.currentResolution.refreshRate;

            int fpsBase = fps; int fpsCorrenti = fpsBase; int fpsNormalizzato = 0;
            // This walks upward from fps one step at a time, for up to 50 steps, until the
            // candidate equals refreshRate. Setting indice to 51 ends the loop. If there is no
            // match, fpsNormalizzato stays 0. If a step's value drops below 30, the raw fps is
            // kept instead. With fps 58 at 60 Hz, the third pass matches and takes the value
            // computed for 60.
            for (int indice = 1; indice <= 50; indice++)
                if (fpsCorrenti == refreshRate) {
                    fpsNormalizzato = fpsBase; indice = 51;
                } else {
                    fpsCorrenti++; fpsBase = Calcola.ValoreForzatoTraMinimoEMassimo(fpsCorrenti);
                    if (fpsBase < 30) { fpsNormalizzato = fps; indice = 51; }
                }

            fpsNormalizzati = fpsNormalizzato;
        } else fpsNormalizzati = fps;

        float millisecondi = Calcola.ArrotondaDecimali(deltaTime * 1000, 2);
        stringaMillisecondi = millisecondi + " ms";

        if (normalizzaFPS) stringaFps = fps + "/" + fpsNormalizzati + " FPS";
        else stringaFps = fps + " FPS";

        string stringaUnita = "";

        // With both flags off, the event still receives an empty string.
        if (mostraFPS && mostraMillisecondi) stringaUnita = stringaFps + " - " + stringaMillisecondi;
        else if (mostraFPS) stringaUnita = stringaFps;
        else if (mostraMillisecondi) stringaUnita = stringaMillisecondi;

        eventoAggiornaScritta?.Invoke(stringaUnita);
    }

    /// <summary>
    /// Runs independently of the timer. The millisecond figure here uses the current frame, not the
    /// last Aggiorna.
    /// </summary>
    void OnGUI() {
        GUIStyle stile = new GUIStyle(GUI.skin.box);

        int refreshRate = Screen.currentResolution.refreshRate;

        string scritta;
        if (normalizzaFPS) scritta = fpsNormalizzati + "fps " + "(" + refreshRate + "Hz)";
        else scritta = fps + "fps " + "(" + refreshRate + "Hz)";

        if (mostraMillisecondi) scritta += " " + Calcola.ArrotondaDecimali(Time.deltaTime * 1000, 2) + " ms";

        // At a height of 1080 this gives 43, a box font of 25 and a measuring font of 22. The
        // width is that measured size plus 20%.
        int height = Mathf.RoundToInt(Screen.height * 0.04f);
        stile.fontSize = Screen.height / height;
        GUIContent contenuto = new GUIContent(scritta);
        GUIStyle stilePiccolo = new GUIStyle(GUI.skin.label);
        stilePiccolo.fontSize = Screen.height / (height +4);
        float larghezza = stilePiccolo.CalcSize(contenuto).x * 1.2f;

        Rect rect = new Rect(Screen.width - larghezza, 0, larghezza, height);

        GUI.Label(rect, scritta, stile);
    }
}
