/*
 * Options screen: ImpostaSlider loads the stored volume, maximum FPS and resolution integers from
 * files into the three sliders, and Chiudi goes back to the start screen.
 */
using GoogleMobileAds.Api;
using Pelsanex.Servicios.Ficheros;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class MenuOpzioni : MenuInterfaccia
{
    public Slider sliderVolume;
    public Slider sliderRisoluzione;
    public Slider sliderFPSmassimi;

    public void ImpostaSlider()
    {
        // Setting Slider.value clamps it to the slider's range and raises the slider's
        // onValueChanged.
        sliderVolume.value = Ficheros.LeggiFileInt(Ficheros.PathFileSpeciale(Ficheros.DoveControllerSeldeNo.PrendiVolume));
        sliderFPSmassimi.value = Ficheros.LeggiFileInt(Ficheros.PathFileSpeciale(Ficheros.DoveControllerSeldeNo.PrendiFPS));
        sliderRisoluzione.value = Ficheros.LeggiFileInt(Ficheros.PathFileSpeciale(Ficheros.DoveControllerSeldeNo.PrendiRisoluzione));
    }

    public override void Chiudi()
    {
        transizione.IniziaCambiaMenu(this, gioco.menuStart, 0.65f, 0.42f, 0.4f, 0.48f);
    }

}
