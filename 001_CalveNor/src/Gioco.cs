using UnityEngine;
using TMPro;

/// <summary>
/// One asset per mini game; the menu reads its name, header image and tutorial sources from here.
/// </summary>
[CreateAssetMenu]
public class Gioco : ScriptableObject
{
	[Header("Identificativo del gioco")]
	public string id;

	public StringaTradotta nome;

	public StringaTradotta descrizione;

	public Sprite immagineHeader;

	public Color coloreSfondoGioco;

	public string tutorialYoutube;

	public string tutorialVideoUrl;

	public Texture tutorialVideoPreview;
}
