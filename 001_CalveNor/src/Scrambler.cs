using System;
using System.Linq;
using System.Text;

/// <summary>
/// The save files' scrambling: the text is mixed with a key, and the scrambled form carries the key
/// before the marker, so that it can be unscrambled. The mixed text is written in hexadecimal
/// digits.
/// </summary>
public static class Scrambler
{
	private const string caratteriAlfanumerici = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
	private static readonly Random casuale = new Random();

	/// <summary>
	/// A random key of the given length, of letters and digits.
	/// </summary>
	public static string AlphaNumeric(int lunghezza)
	{
		lock (casuale)
			return new string(Enumerable.Range(0, lunghezza).Select(_ => caratteriAlfanumerici[casuale.Next(caratteriAlfanumerici.Length)]).ToArray());
	}

	public static string Scramble(string testo, string chiave, char marcatore)
	{
		byte[] byteTesto = Encoding.UTF8.GetBytes(testo);
		byte[] byteChiave = Encoding.UTF8.GetBytes(chiave);
		var mescolato = new StringBuilder(chiave).Append(marcatore);
		for (int i = 0; i < byteTesto.Length; i++)
			mescolato.Append((byteTesto[i] ^ byteChiave[i % byteChiave.Length]).ToString("x2"));
		return mescolato.ToString();
	}

	/// <summary>
	/// The key ends at the last marker, since the mixed text holds only hexadecimal digits.
	/// </summary>
	public static string UnScramble(string testoMescolato, char marcatore)
	{
		int separatore = testoMescolato.LastIndexOf(marcatore);
		byte[] byteChiave = Encoding.UTF8.GetBytes(testoMescolato.Substring(0, separatore));
		string esadecimale = testoMescolato.Substring(separatore + 1);
		var byteTesto = new byte[esadecimale.Length / 2];
		for (int i = 0; i < byteTesto.Length; i++)
			byteTesto[i] = (byte)(Convert.ToByte(esadecimale.Substring(i * 2, 2), 16) ^ byteChiave[i % byteChiave.Length]);
		return Encoding.UTF8.GetString(byteTesto);
	}

	/// <summary>
	/// The mixed part of a scrambled text, without its key: what a scrambled file name is made of.
	/// A new key gives another one, so a name made this way cannot be found again from the key.
	/// </summary>
	public static string Decrypt(string testoMescolato)
	{
		int inizio = testoMescolato.Length;
		while (inizio > 0 && Uri.IsHexDigit(testoMescolato[inizio - 1]))
			inizio--;
		return testoMescolato.Substring(inizio);
	}
}
