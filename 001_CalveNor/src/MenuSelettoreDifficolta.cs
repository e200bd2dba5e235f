/*
 * Difficulty picker driven by one slider. Each slider move sets a target, and Update eases a
 * displayed value toward it every frame. From the target, Update picks a difficulty and swaps it
 * when GlobalData does not allow it. The eased value then scrubs a face animation, tints images,
 * sprites and labels, and turns a roller between two rotations. PremiPlay stores the chosen
 * difficulty in GlobalData and starts the game mode, while Chiudi returns to the game screen that
 * MenuGiocoSelezionato links in.
 */
using Pelsanex.Servicios.Ficheros;
using System.Runtime.CompilerServices;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MenuSelettoreDifficolta : MenuInterfaccia
{
    /// <summary>
    /// Rate of the easing in Update: each frame closes velocitaLerp × deltaTime of the gap, so a
    /// rate of 10 at 60 fps closes about a sixth of it per frame.
    /// </summary>
    [Header("Variabili")]
    public float velocitaLerp;
    public AnimationCurve curvaTrasparenzaEasy;
    public AnimationCurve curvaTrasparenzaNormal;
    public AnimationCurve curvaTrasparenzaHard;
    /// <summary>
    /// Its value at the eased slider position scales every tint colour, alpha included.
    /// </summary>
    public AnimationCurve curvaCambioDiColore;
    /// <summary>
    /// Must hold clips named DifficoltaEasy, DifficoltaNormal and DifficoltaHard; Update scrubs the
    /// clip for the current difficulty.
    /// </summary>
    public Animation animazioneViso;
    public Color coloreEasy;
    public Color coloreNormal;
    public Color coloreHard;

    [Header("Misc")]
    public MenuGiocoSelezionato menuGiocoSelezionato;

    public Slider slider;
    public Scala scriptScalaCursore;
    /// <summary>
    /// Grey when the chosen Easy or Hard is not allowed, or when the slider sits at its far left.
    /// </summary>
    public Image[] immaginiDaColorare;
    /// <summary>
    /// Like immaginiDaColorare, but grey only at the far left.
    /// </summary>
    public Image[] immaginiDaColorareScure;
    public SpriteRenderer[] spriteDaColorare;


    [Space(10)]
    public TMP_Text scritta_Easy;
    public TMP_Text scritta_Normale;
    public TMP_Text scritta_Hard;

    [Space(10)]
    public Transform rotazioneRullo;
    public Transform rotazioneRulloEasy;
    public Transform rotazioneRulloHard;

    /// <summary>
    /// Target from the last onValueChanged; valoreAttuale eases toward it, and the visuals use
    /// valoreAttuale.
    /// </summary>
    private float valoreVoluto;
    private float valoreAttuale;
    /// <summary>
    /// Set by SliderPremuto and cleared by SliderLasciato; while it is set, Update reads
    /// slider.value directly instead of valoreVoluto.
    /// </summary>
    private bool sliderPremuto = false;
    private float parametroEasyNormal;
    private float parametroNormalHard;

    private string nomeAnimazione;

    private Difficolta difficoltaSelezionata;

    /// <summary>
    /// The slider reports its moves here, and the selector starts where it stands.
    /// </summary>
    private void Start()
    {
        slider.onValueChanged.AddListener(OnSliderChanged);
        // Both values start equal, so nothing eases on the first frame.
        valoreVoluto = valoreAttuale = slider.value;
    }

    /// <summary>
    /// The slider's thirds, from the left: Easy, Normal, Hard.
    /// </summary>
    private static Difficolta DifficoltaDelValore(float valore)
    {
        // Example: 0.5 is not below 1/3 but is below 2/3, so it gives Normal; exactly 2/3 gives
        // Hard. This method never returns Default.
        return valore < 1f / 3 ? Difficolta.Easy : valore < 2f / 3 ? Difficolta.Normal : Difficolta.Hard;
    }

    private void OnEnable()
    {
    }

    public void SliderPremuto()
    {
        sliderPremuto = true;
    }

    public void SliderLasciato()
    {
        sliderPremuto = false;
    }

    public void OnSliderChanged(float valore)
    {

        valoreVoluto = valore;
    }

	private void Update()
	{
		// Mathf.Lerp clamps its factor to 1, so a large velocitaLerp or a long frame jumps
		// straight to the target.
		if (sliderPremuto == false)
		{
			if (valoreAttuale != valoreVoluto)
				valoreAttuale = Mathf.Lerp(valoreAttuale, valoreVoluto, velocitaLerp * Time.deltaTime);
			else
				valoreAttuale = valoreVoluto;
		}
		else
		{
			if (valoreAttuale != slider.value)
				valoreAttuale = Mathf.Lerp(valoreAttuale, slider.value, velocitaLerp * Time.deltaTime);
			else
				valoreAttuale = slider.value;
		}

        // The choice follows the target rather than the eased value, so it changes at once while
        // the visuals catch up.
        difficoltaSelezionata = DifficoltaDelValore(sliderPremuto ? slider.value : valoreVoluto);

        // True when the ads difficulty for the choice does not exceed the current game's maximum
        // difficulty from GlobalData.
        bool nessunaDifficoltaPremuta = GlobalData.instance.DifficoltaPerVideoAds(difficoltaSelezionata) <= GlobalData.instance.prendiDifficoltaMassima(GlobalData.instance.gioco);

        // These three checks test the same flag in order, so when it is false, Easy, Normal and
        // Default each end up as Hard.
        if (difficoltaSelezionata == Difficolta.Easy && nessunaDifficoltaPremuta == false)
            difficoltaSelezionata = Difficolta.Normal;
        if (difficoltaSelezionata == Difficolta.Normal && nessunaDifficoltaPremuta == false)
            difficoltaSelezionata = Difficolta.Default;
        if (difficoltaSelezionata == Difficolta.Default && nessunaDifficoltaPremuta == false)
            difficoltaSelezionata = Difficolta.Hard;


        if (difficoltaSelezionata == Difficolta.Easy)
        {
            parametroNormalHard = Mathf.Max(curvaTrasparenzaHard.Evaluate(valoreAttuale), 0.5f);
            parametroEasyNormal = curvaTrasparenzaEasy.Evaluate(valoreAttuale);
        }
        if (difficoltaSelezionata == Difficolta.Normal)
        {
            parametroNormalHard = Mathf.Max(curvaTrasparenzaHard.Evaluate(valoreAttuale), 0.5f);
            parametroEasyNormal = curvaTrasparenzaNormal.Evaluate(valoreAttuale);
        }
        if (difficoltaSelezionata == Difficolta.Default)
        {
            parametroNormalHard = curvaTrasparenzaNormal.Evaluate(valoreAttuale);
            parametroEasyNormal = Mathf.Max(curvaTrasparenzaHard.Evaluate(valoreAttuale), 0.5f);
        }
        if (difficoltaSelezionata == Difficolta.Hard)
        {
            parametroNormalHard = curvaTrasparenzaHard.Evaluate(valoreAttuale);
            parametroEasyNormal = Mathf.Max(curvaTrasparenzaEasy.Evaluate(valoreAttuale), 0.5f);
        }

        // Default plays the DifficoltaNormal clip.
        if (difficoltaSelezionata == Difficolta.Easy)
            nomeAnimazione = "DifficoltaEasy";
        if (difficoltaSelezionata == Difficolta.Default)
        {
            nomeAnimazione = "DifficoltaNormal";
        }
        if (difficoltaSelezionata == Difficolta.Hard)
        {
            nomeAnimazione = "DifficoltaHard";
        }
        // Scrubs the clip by slider position: 0 shows its first frame and 1 its last.
        animazioneViso[nomeAnimazione].normalizedTime = valoreAttuale;

        // With a curve value of 0.5 and coloreEasy of (1, 0.2, 0.2, 1), the tint is (0.5, 0.1,
        // 0.1, 0.5), so the alpha is halved too.
        foreach (var image in immaginiDaColorare)
        {
            if (difficoltaSelezionata == Difficolta.Easy && nessunaDifficoltaPremuta == false)
                image.color = Color.grey;
            else if (difficoltaSelezionata == Difficolta.Easy)
                image.color = curvaCambioDiColore.Evaluate(valoreAttuale) * coloreEasy;
            else if (difficoltaSelezionata == Difficolta.Default)
                image.color = curvaCambioDiColore.Evaluate(valoreAttuale) * coloreNormal;
            else if (difficoltaSelezionata == Difficolta.Hard && nessunaDifficoltaPremuta == false)
                image.color = Color.grey;
            else if (difficoltaSelezionata == Difficolta.Hard)
                image.color = curvaCambioDiColore.Evaluate(valoreAttuale) * coloreHard;

            // This check runs after the tint, so the far left always shows grey.
            if (valoreAttuale < 0.00001f)
                image.color = Color.grey;

        }

        foreach(var image in immaginiDaColorareScure)
        {
            if (difficoltaSelezionata == Difficolta.Easy)
                image.color = curvaCambioDiColore.Evaluate(valoreAttuale) * coloreEasy;
            else if (difficoltaSelezionata == Difficolta.Default)
                image.color = curvaCambioDiColore.Evaluate(valoreAttuale) * coloreNormal;
            else if (difficoltaSelezionata == Difficolta.Hard)
                image.color = curvaCambioDiColore.Evaluate(valoreAttuale) * coloreHard;

            if (valoreAttuale < 0.00001f)
                image.color = Color.grey;
        }

        foreach (var sprite in spriteDaColorare)
        {
            if (difficoltaSelezionata == Difficolta.Easy && nessunaDifficoltaPremuta == false)
                sprite.color = Color.grey;
            else if (difficoltaSelezionata == Difficolta.Easy)
                sprite.color = curvaCambioDiColore.Evaluate(valoreAttuale) * coloreEasy;
            else if (difficoltaSelezionata == Difficolta.Default)
                sprite.color = curvaCambioDiColore.Evaluate(valoreAttuale) * coloreNormal;
            else if (difficoltaSelezionata == Difficolta.Hard && nessunaDifficoltaPremuta == false)
                sprite.color = Color.grey;
            else if (difficoltaSelezionata == Difficolta.Hard)
                sprite.color = curvaCambioDiColore.Evaluate(valoreAttuale) * coloreHard;

            if (valoreAttuale < 0.00001f)
                sprite.color = Color.grey;
        }

        // At the far left, the labels show all three colours at 0.6 strength, or all grey when the
        // choice is not allowed.
        if (valoreAttuale < 0.00001)
        {
            if (nessunaDifficoltaPremuta == false)
            {
                scritta_Easy.color = Color.grey;
                scritta_Normale.color = Color.grey;
                scritta_Hard.color = Color.grey;
            }
            else
            {
                scritta_Easy.color = 0.6f * coloreEasy;
                scritta_Normale.color = 0.6f * coloreNormal;
                scritta_Hard.color = 0.6f * coloreHard;
            }
        }
        else
        {
            if (difficoltaSelezionata == Difficolta.Easy && nessunaDifficoltaPremuta == false)
                scritta_Easy.color = Color.grey;
            else
                scritta_Easy.color = 0.6f * curvaCambioDiColore.Evaluate(valoreAttuale) * coloreEasy;

            // Both branches give the same colour, so the Normale label always follows the curve.
            if (difficoltaSelezionata == Difficolta.Default)
                scritta_Normale.color = 0.6f * curvaCambioDiColore.Evaluate(valoreAttuale) * coloreNormal;
            else
                scritta_Normale.color = 0.6f * curvaCambioDiColore.Evaluate(valoreAttuale) * coloreNormal;


            if (difficoltaSelezionata == Difficolta.Hard && nessunaDifficoltaPremuta == false)
                scritta_Hard.color = Color.grey;
            else
                scritta_Hard.color = 0.6f * curvaCambioDiColore.Evaluate(valoreAttuale) * coloreHard;
        }

        // The nested lerp moves about v² of the way from the Easy rotation to the Hard one: 0
        // gives Easy, 1 gives Hard, and 0.5 gives roughly a quarter of the way.
        rotazioneRullo.rotation = Quaternion.LerpUnclamped(Quaternion.LerpUnclamped(rotazioneRulloEasy.rotation, rotazioneRulloHard.rotation, valoreAttuale), rotazioneRulloEasy.rotation, 1 - valoreAttuale);
    }

    /// <summary>
    /// lingua comes from the game screen's last CaricaMenu.
    /// </summary>
    public void PremiPlay()
    {
        GlobalData.instance.DifficoltaScelta(difficoltaSelezionata);
        gioco.scriptModalitàGioco.Entra(menuGiocoSelezionato.lingua);
    }

    public override void Chiudi()
    {
        // Both timings come from the current game's prendiButtonLoadTime.
        transizione.IniziaCambiaMenu(this, this.menuGiocoSelezionato, gioco.giocoCorrente.prendiButtonLoadTime(), 0.42f, gioco.giocoCorrente.prendiButtonLoadTime(), 0.48f);
    }
}
