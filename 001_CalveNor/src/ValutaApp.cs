using System;
using UnityEngine;

public class ValutaApp : Singleton<ValutaApp>
{
	[Header("IOS"), Tooltip("Il link di attivazione su App Store per iOS")]
	public string linkAppStoreIOS;

	[Tooltip("Il link di attivazione su Google Play per Android")]
	public string linkPlayStoreAndroid;

	[Tooltip("Parametri e-mail di contatto")]
	public ParametriMail parametriMail;

	[Serializable]
	public class ParametriMail
	{
		public string mail, oggetto, messaggio;
	}

	[Header("PARAMETRI"), Tooltip("Secondo quanto tu abbia impostato non gestiremo alcun database quindi sarà usato il salvataggio locale! Setta quello che preferisci di più nelle impostazioni dell'assistente alla creazione se hai intenzione di usare il plugin a scopo di facilitazione cross-game oppure nei suoi parametri se il plugin è stato aggiunto successivamente")]
	public int accensioniNecessarie;
	[Tooltip("I giorni necessari dal primo accesso prima di chiedere la valutazione")]
	public int giorniNecessari;
	[Header("RIFERIMENTI"), Tooltip("Il riferimento della finestra di feedback")]
	public GameObject finestraValutazione;

	[Space, ButtonInspector, SerializeField]
	bool inspector_bottone_54;
	[ButtonInspector, SerializeField]
	bool inspector_bottone_s54;
	int accensioni;
	long dataPrimoAccesso;
	bool promptMostratoInQuestaSessione;
	/// <summary>
	/// The prompt waiting to be shown, if any.
	/// </summary>
	LTDescr promptInAttesa;

	internal bool shouldShow =>
			PlayerPrefs.GetInt("rateGame_DontShow", 0) == 0 &&
			accensioni >= accensioniNecessarie &&
			new System.DateTime(dataPrimoAccesso) < System.DateTime.Now.Subtract(new TimeSpan(giorniNecessari, 0, 0, 0));

	#region Metodi e callback
	void Start()
	{
		accensioni = PlayerPrefs.GetInt("valutaApp_accensioni", 0) + 1;
		PlayerPrefs.SetInt("valutaApp_accensioni", accensioni);
		if (!PlayerPrefs.HasKey("valutaApp_dataPrimoAccesso"))
		{
			PlayerPrefs.SetString("valutaApp_dataPrimoAccesso", System.DateTime.Now.Ticks.ToString());
		}

		dataPrimoAccesso = Convert.ToInt64(PlayerPrefs.GetString("valutaApp_dataPrimoAccesso"));

		promptMostratoInQuestaSessione = false;
		if (shouldShow)
		{
			ValutaDopo();
		}
	}

	void ApriMarket()
	{
#if UNITY_IOS
			if (string.IsNullOrEmpty(linkAppStoreIOS))
			{
					return;
			}
			UnityEngine.iOS.Device.RequestStoreReview();
#elif UNITY_ANDROID
		if (string.IsNullOrEmpty(linkPlayStoreAndroid))
		{
			return;
		}

		var OpenPlayStore = $"market://details?id={ linkPlayStoreAndroid }";
		Application.OpenURL(OpenPlayStore);
#endif
	}
	#endregion

	#region Metodi richiamabili esternamente
	public bool ChiediValutazione()
	{
		if (promptMostratoInQuestaSessione)
			return false;

		if (shouldShow)
		{
			ValutaDopo();
			return true;
		}
		return false;
	}

	public void ValutaYes()
	{
		AmmazzaBozze();
		CancellaSalvataggio();
		ApriMarket();
	}

	public void ValutaNo()
	{
		AmmazzaBozze();
		CancellaSalvataggio();
	}

	public void ValutaDopo()
	{
		AmmazzaBozze();
		promptInAttesa = LeanTween.delayedCall(0.5f, MostraPrompt);
	}

	public void SpedisciMail()
	{
		var email = parametriMail.mail;
		var subject = SpecialBlador(parametriMail.oggetto);
		var body = SpecialBlador(parametriMail.messaggio);

		Application.OpenURL($"mailto:{email}?subject={subject}&body={body}");

		string SpecialBlador(string messaggioOriginale)
		{
			string MessaggioModificato = messaggioOriginale.Replace(" ", "%20");
			MessaggioModificato = MessaggioModificato.Replace("/n", "%0A");
			MessaggioModificato = MessaggioModificato.Replace("&", "%26");
			MessaggioModificato = MessaggioModificato.Replace("?", "%3f");
			MessaggioModificato = MessaggioModificato.Replace("'", "’");
			MessaggioModificato = MessaggioModificato.Replace("\"", "”");
			return MessaggioModificato;
		}
	}
	#endregion
	/// <summary>
	/// The prompt that was waiting is dropped, and the window closes.
	/// </summary>
	void AmmazzaBozze()
	{
		if (promptInAttesa != null)
			LeanTween.cancel(promptInAttesa.id);
		promptInAttesa = null;
		finestraValutazione.SetActive(false);
	}

	void MostraPrompt()
	{
		finestraValutazione.SetActive(true);
		promptMostratoInQuestaSessione = true;
	}

	void CancellaSalvataggio()
	{
		PlayerPrefs.SetInt("rateGame_DontShow", 1);
		PlayerPrefs.Save();
	}
}
