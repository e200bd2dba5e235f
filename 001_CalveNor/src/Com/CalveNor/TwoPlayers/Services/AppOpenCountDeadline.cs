using UnityEngine;

namespace Com.CalveNor.TwoPlayers.Services
{
	/// <summary>
	/// A deadline counted in app opens: Count is how many times the app has been opened (the
	/// launches that Controller saves as "accensioni"); the deadline is kept in PlayerPrefs under
	/// its key and moves on by its interval each time it is shifted.
	/// </summary>
	public class AppOpenCountDeadline
	{
		private readonly string chiave;
		private readonly int primaScadenza;
		private readonly int intervallo;

		public AppOpenCountDeadline(string chiave, int primaScadenza, int intervallo)
		{
			this.chiave = chiave;
			this.primaScadenza = primaScadenza;
			this.intervallo = intervallo;
		}

		public int Count => PlayerPrefs.GetInt("accensioni", 0);

		public int Deadline => PlayerPrefs.GetInt(chiave, primaScadenza);

		public bool HasDeadlineArrived() => Count >= Deadline;

		public void ShiftDeadline()
		{
			PlayerPrefs.SetInt(chiave, Count + intervallo);
		}
	}
}
