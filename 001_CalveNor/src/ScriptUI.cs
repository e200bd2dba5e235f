using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The screen over a level: for the pool table, the slider of the shot's power, the banner of a
/// new turn, the panels of the end and the level they show; for the mice, the cheese's slider and
/// the scale of the level's pieces that the paws' outro is drawn by.
/// </summary>
public class ScriptUI : Singleton<ScriptUI>
{
	public Slider caricaSlider;
	public Timeline cambioTurno;
	public GameObject pannelloVinto;
	public ControllerLivelloUI controllerLivelloUI;
	public ControllerPool controllerLivello;

	public bool programmaChiamataSuPunto;

	public Slider sliderFormaggio;
	public float scalaPallone = 1;

	/// <summary>
	/// The power slider shows while a shot can be taken, that is once the last one is over.
	/// </summary>
	public void aggiornaSchermoBiliardo()
	{
		caricaSlider.gameObject.SetActive(controllerLivello.isAzioneFinita);
	}

	public void cambiaSliderFormaggio(float valore)
	{
		sliderFormaggio.value = valore;
	}
}
