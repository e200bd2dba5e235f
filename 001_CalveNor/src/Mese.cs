/// <summary>
/// Months numbered from 1, so Gennaio is 1 and Dicembre is 12.
/// </summary>
public enum Mese
{
	Gennaio = 1,

	Febbraio,

	Marzo,

	Aprile,

	Maggio,

	Giugno,

	Luglio,

	Agosto,

	Settembre,

	Ottobre,

	Novembre,

	Dicembre
}
