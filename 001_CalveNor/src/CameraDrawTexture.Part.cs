using UnityEngine;

public partial class CameraDrawTexture
{
	/// <summary>
	/// The colour the players draw with; 1 once the match is over.
	/// </summary>
	public int coloreDisegner;

	/// <summary>
	/// What the camera has drawn, read back at the control resolution on each access.
	/// </summary>
	public Texture2D texture => CopiaRenderTextureInTextureControllo();
}
