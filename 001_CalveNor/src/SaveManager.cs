using System;
using System.IO;
using System.Security.Cryptography;
using UnityEngine;

public static class SaveManager
{
	/// <summary>
	/// Di solito "C:/Users/username/AppData/LocalLow/ENTE/Gioco"
	/// </summary>
	public static string cartellaSalvataggio;

	/// <summary>
	/// Di solito ".sav"
	/// </summary>
	public static string estensione;

	private static string percorso;
	private static bool inizializzato;

	/// <summary>
	/// Must run before any save, load or delete that relies on percorso. Manual mode creates the
	/// folder if it is missing.
	/// </summary>
	public static void Inizializza(TipoPercorsoSalvataggio percorsoSalvataggio = TipoPercorsoSalvataggio.Automatico, string percorsoManuale = null)
	{
		switch(percorsoSalvataggio)
		{
			case TipoPercorsoSalvataggio.Automatico:
			percorso = Application.persistentDataPath;
			break;

			case TipoPercorsoSalvataggio.Manuale:
			if(!Directory.Exists(percorsoManuale))
				Directory.CreateDirectory(percorsoManuale);
			percorso = percorsoManuale;
			break;
		}

		Debug.Log("<color=yellow> " + percorso + " inizializzato </color>");
	}

	/// <summary>
	/// Restituisce il percorso di salvataggio
	/// </summary>
	public static string PrendiPercorsoSalvataggio()
	{
		return percorso;
	}

	/// <summary>
	/// Salva un valore in un file identificato dalla chiave
	/// </summary>
	/// <param name="chiave">sinonimo di id</param>
	/// <param name="valore">il valore che si vuole salvare</param>
	/// <param name="valoreCriptato">valuta se criptare o meno il valore effettivo</param>
	/// <param name="nomeFileCriptato">valuta se criptare o meno il nome del file: SE IL NOME DEL FILE è CRIPTATO NON PUOI ELIMINARE UN FILE TRAMITE LA CHIAVE DI APPARTENENZA, MA SOLO CANCELLANDO L'INTERA CARTELLA "DATA"
	/// </param>
	public static string Salva<T>(string chiave, T valore, bool valoreCriptato = true, bool nomeFileCriptato = false)
	{
		// Checks valore before anything is written.
		NotNull.Verify(valore);

		// Scrambles with a fresh 10-character alphanumeric value each call, so saving the same
		// value twice can produce different text. Carica only needs the 'q' marker to reverse it.
		string json = valoreCriptato ? Scrambler.Scramble(JsonUtility.ToJson(valore), Scrambler.AlphaNumeric(10), 'q') :
		JsonUtility.ToJson(valore);

		// FileMode.Create overwrites any existing file, in the save folder.
		using(FileStream fs = new FileStream(Path.Combine(percorso, nomeFileCriptato ? Scrambler.Decrypt(Scrambler.Scramble(chiave, Scrambler.AlphaNumeric(10), 'q')) : chiave), FileMode.Create, FileAccess.Write, FileShare.None))
		{
			using(StreamWriter writer = new StreamWriter(fs))
				writer.Write(json);
		}

		return json;
	}

	/// <summary>
	/// Carica un file
	/// </summary>
	/// <param name="chiave">sinonimo di id</param>
	/// <param name="valoreCriptato">valuta se va decriptato o meno</param>
	public static T Carica<T>(string chiave, bool valoreCriptato = true, bool nomeFileCriptato = false)
	{
		string json;
		// Throws if the file is missing. The name and scrambling flags must match the ones used
		// when saving.
		using(FileStream fs = new FileStream(Path.Combine(percorso, nomeFileCriptato ? Scrambler.Decrypt(Scrambler.Scramble(chiave, Scrambler.AlphaNumeric(10), 'q')) : chiave), FileMode.Open, FileAccess.Read))
		{
			using(StreamReader reader = new StreamReader(fs))
				json = reader.ReadToEnd();
		}

		return JsonUtility.FromJson<T>(valoreCriptato ? Scrambler.UnScramble(json, 'q') : json);
	}

	/// <summary>
	/// Controlla se un file esiste
	/// </summary>
	/// <param name="chiave">sinonimo di id</param>
	/// <param name="criptato">true se il nome del file è stato criptato al salvataggio, altrimenti false</param>
	public static bool Esiste(string chiave, bool criptato = true)
	{
		// Any failure while building the name or checking the file reports the file as absent.
		try
		{
			string nomeChiaveEncriptato = criptato ? Scrambler.Scramble(chiave, Scrambler.AlphaNumeric(10), 'q') : null;
			return File.Exists(Path.Combine(percorso, criptato ? Scrambler.Decrypt(nomeChiaveEncriptato) : chiave));
		}
		catch (Exception e)
		{
			return false;
		}
	}

	/// <summary>
	/// Si possono cancellare solo file con proprietà "nomeFileCriptato" settata a false, altrimenti va cancellata l'intera cartella "Data"
	/// </summary>
	public static bool Cancella(string chiave, bool nomeFileCriptato = true)
	{
		try
		{
			// Tries the plain name first and the scrambled-name form only if that is absent.
			// Exceptions become false.
			bool esisteNONCriptato = File.Exists(Path.Combine(percorso, chiave));
			bool esisteCriptato = esisteNONCriptato == false && File.Exists(Path.Combine(percorso, Scrambler.Decrypt(Scrambler.Scramble(chiave, Scrambler.AlphaNumeric(10), 'q'))));

			if(esisteNONCriptato)
				File.Delete(Path.Combine(percorso, chiave));
			else if(esisteCriptato)
				File.Delete(Path.Combine(percorso, Scrambler.Decrypt(Scrambler.Scramble(chiave, Scrambler.AlphaNumeric(10), 'q'))));
			else
				return false;

			return true;
		}
		catch (Exception e)
		{
			return false;
		}
	}

	/// <summary>
	/// Cancella tutti i salvataggi
	/// </summary>
	public static void CancellaTutto()
	{
		// Deletes everything under percorso and then recreates the empty folder.
		Directory.Delete(percorso, true);
		Directory.CreateDirectory(percorso);
	}

	/// <summary>
	/// Restituisce la cartella di default dove i dati vengono depositati (es: C:/Users/username/AppData/.../ENTE/GIOCO)
	/// </summary>
	public static string GetDataPath()
	{
		return percorso;
	}
}
