using UnityEngine;
using TMPro;

/// <summary>
/// One asset per mini game; the menu reads its name, header image and tutorial sources from here.
/// </summary>
[CreateAssetMenu]
public class Gioco : ScriptableObject
{
	[Header("Identificativo del gioco")]
	public int id;

	public StringaTradotta nome;

	public StringaTradotta descrizione;

	public Sprite immagineHeader;

	public Color coloreSfondoGioco;

	public string tutorialYoutube;

	public string tutorialVideoUrl;

	public Texture tutorialVideoPreview;

	public Sprite immagineBanner;

	public Sprite immagineMaschera;

	/// <summary>The translation key of the game's name.</summary>
	public string stringaGioco;

	/// <summary>Seconds the game's button takes to load it.</summary>
	public float tempoCaricamentoBottone = 0.36f;

	public float prendiButtonLoadTime() => tempoCaricamentoBottone;
}
