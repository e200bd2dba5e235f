using UnityEngine;
using UnityEngine.Networking;
using TMPro;



public class CrossPromotion : MonoBehaviour
{
	//=========================================
	//		VARIABILI E PROPRIETA
	//=========================================
	#region VARIABILI E PROPRIETA
	[Header("Generale")]
	[Tooltip("Utilizzato per mischiare i giochi")]
	public int accensioniNecessarie = 1;					//Accensioni dell'app dall'utente per far uscire il banner.

	[Reordable]
	public GiocoMoreGames[] listaGiochi;					//Lista dei giochi

	[Header("Riferimenti")]
	public GameObject interfaccia;							//L'interfaccia del cross promotion
	[Tooltip("Abbiao una scritta ed un video")]
	public VideoStreaming video;		//Il video del gioco da pubblicizzare
	[Tooltip("Il testo con il nome del gioco da pubblicizzare")]
	public Scritta scrittaNomeGioco;						//Il testo che deve contenere il nome del gioco da pubblicizzare.

	[ReadOnly]
	[SerializeField]
	public GiocoMoreGames giocoDaPubblicizzare;				//Il gioco da pubblicizzare
	#endregion

	//=========================================
	//      	METODI RELATIVI ALLA CLASSE
	//=========================================
	/// <summary>
	/// Questo metodo viene chiamato qualora l'utente lancia l'app.
	/// Si gestisce un contatore di accensioni settabile nell'inspector
	/// qualora le accensioni raggiungono quel numero lanci la videata
	/// del cross promotion. Il gioco da mostrare viene scelto a turno
	/// dalla lista dei giochi.
	/// </summary>
	public void MostraAppCrossPromotion(int accensioniGiaFatte = 0)
	{
		interfaccia.SetActive(true);

		int giocoNumero = PlayerPrefs.GetInt("giocoNumeroMoreGames", 0);

		// The stored index is wrapped to 0 when read, and the wrapped value is what gets advanced
		// and saved below. An empty list fails on the indexing below.
		if (giocoNumero >= listaGiochi.Length ) {
			giocoNumero = 0;	//LOOP
		}

		giocoDaPubblicizzare = listaGiochi[giocoNumero];		//Seleziona a turno il gioco da pubblicizzare

		if(accensioniGiaFatte >= accensioniNecessarie) {
			interfaccia.SetActive(true);

			//Testo da mostrare nel more games / cross branding
			scrittaNomeGioco.messaggioDaMostrare = giocoDaPubblicizzare.nomeCompleto;		

			//Video da buttare nella sfera
			video.videoNecessario = giocoDaPubblicizzare.nomeFile;
		} else {
			interfaccia.SetActive(false);
		}

		// The index advances even when the panel stays hidden, so skipped launches also rotate the
		// game.
		PlayerPrefs.SetInt("giocoNumeroMoreGames", giocoNumero + 1);
	}



	/// <summary>
	/// Called at launch: shows the game whose turn it is when the app has been opened enough times.
	/// </summary>
	public void LoadJson()
	{
		if (listaGiochi != null && listaGiochi.Length > 0)
			MostraAppCrossPromotion(PlayerPrefs.GetInt("accensioni", 0));
	}

	public void BottoneNonMiInteressaPremuto() {
		interfaccia.SetActive(false);

		// Dismissing the panel moves the rotation on once more, on top of the advance made when it
		// was shown.
		int giocoRif = PlayerPrefs.GetInt("giocoNumeroMoreGames", 0);
		PlayerPrefs.SetInt("giocoNumeroMoreGames", giocoRif + 1);
	}

	public void BottoneGuardaAppPremuto() {
		// Uses the game chosen by the last MostraAppCrossPromotion call, which must have run
		// first.
		Application.OpenURL(giocoDaPubblicizzare.link);
	}
}
