using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level's UI as the mice game reaches it: the cheese's slider, and the scale of the level's
/// pieces that the paws' outro is drawn by.
/// </summary>
public class ScriptUI : Singleton<ScriptUI>
{
    public Slider sliderFormaggio;
    public float scalaPallone = 1;

    public void cambiaSliderFormaggio(float valore)
    {
        sliderFormaggio.value = valore;
    }
}
