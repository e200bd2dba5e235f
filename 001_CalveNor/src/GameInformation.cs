/// <summary>
/// The build's fixed facts: which version of the game this is, and the build index of each game's
/// scene.
/// </summary>
public static class GameInformation
{
	public const string VERSIONE_GIOCO = "Completa";

	public const int Pong2DMultiplayer_SceneID = 1;
	public const int Tris_SceneID = 2;
	public const int Espana_SceneID = 3;
	public const int Coppia_SceneID = 4;
	public const int TicTacToe_SceneID = 5;
	public const int Tombola_SceneID = 6;
	public const int Coin_SceneID = 7;
	public const int BallSort_ScenaID = 8;
	public const int Gomoku_SceneID = 9;
	public const int Dabble_SceneID = 10;
	public const int DamaItaliana_SceneID = 11;
	public const int Filler_SceneID = 12;
	public const int Hockey_SceneID = 13;
	public const int Golf_SceneID = 14;
	public const int Cappotto_SceneID = 15;
	public const int Runner_SceneID = 16;
}
