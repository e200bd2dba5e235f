/// <summary>
/// Names the six kinds of menu, from ScrollView to Start.
/// </summary>
public enum TipoMenu
{
	ScrollView,

	GiocoSelezionato,

	SelettoreDifficolta,

	Opzioni,

	Suggerimento,

	Start
}
