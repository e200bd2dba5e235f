namespace SingolaMappa
{
	/// <summary>
	/// The options of the map in play: which player is red and which blue, those of the match
	/// (Partita's giocatore1 and giocatore2).
	/// </summary>
	public class Opzioni
	{
		public static readonly Opzioni Instance = new Opzioni();

		public Giocatore giocatoreRosso => Partita.Instance.giocatore1;

		public Giocatore giocatoreBlu => Partita.Instance.giocatore2;
	}
}
