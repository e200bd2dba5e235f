/*
 * Suggestion screen: the send button is disabled while the text is empty, Invia posts the text
 * with a two-letter language code, and Chiudi brings back the start screen.
 */
using UnityEngine;
using UnityEngine.UI;
using Pelsanex.Servicios.Ficheros;
using TMPro;

public class MenuSuggestion : MenuInterfaccia
{
	public TMP_InputField inputField;
	public Bottone bottoneInvia;
	public StringaTradotta stringaRingraziamento;
	public GameObject ringraziamento;

	private void OnEnable()
	{
		ValidaInputField();
	}

	public void ValidaInputField()
	{
		// Only an exactly empty text disables sending; spaces count as text.
		if (inputField.text == string.Empty)
			bottoneInvia.SettaDisattivo(true);
		else
			bottoneInvia.SettaDisattivo(false);
	}

	public void Invia()
	{
		string codiceLingua = "";

		// Italian gets it; every other language, English included, gets en.
		if (traduzioneDelegate.prendiLingua() == SystemLanguage.Italian)
			codiceLingua = "it";
		else if (traduzioneDelegate.prendiLingua() == SystemLanguage.English)
			codiceLingua = "en";
		else
			codiceLingua = "en";

		DiscordBot.PostWebHook(inputField.text, codiceLingua);
	}

	public override void Chiudi()
	{
		// The start screen is entered before this one is deactivated.
		gioco.scriptUIManagerGlobale.PrendiInterfaccia(TipoMenu.Start).Entra();

		this.gameObject.SetActive(false);
	}
}
