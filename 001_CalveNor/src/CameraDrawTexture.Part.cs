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

	/// <summary>
	/// Copy of the camera's texture that a stroke is laid on before it goes back.
	/// </summary>
	private Texture2D tela;

	/// <summary>
	/// A stroke of the colour, radius wide on each side, from one point of the world to another,
	/// laid into the camera's texture where the camera sees it: what a brush in its view (a
	/// roller's trail, a splash of paint) leaves on the canvas. The camera's view is
	/// orthographicSize high on each side of its centre and as wide as the texture's shape gives.
	/// </summary>
	public void Dipingi(Vector3 da, Vector3 a, float raggio, Color colore)
	{
		int larghezza = renderTextureCamera.width;
		int altezza = renderTextureCamera.height;
		if (tela == null || tela.width != larghezza || tela.height != altezza)
			tela = new Texture2D(larghezza, altezza);

		RenderTexture.active = renderTextureCamera;
		tela.ReadPixels(new Rect(0, 0, larghezza, altezza), 0, 0, false);
		RenderTexture.active = null;
		Color[] pixels = tela.GetPixels();

		float pixelPerUnita = altezza / (2 * telecameraCheDisegna.orthographicSize);
		Vector2 inizio = PuntoSullaTela(da, pixelPerUnita);
		Vector2 fine = PuntoSullaTela(a, pixelPerUnita);
		float raggioPixel = raggio * pixelPerUnita;

		int xMinimo = Mathf.Max(0, (int)Mathf.Min(inizio.x, fine.x) - (int)raggioPixel - 1);
		int xMassimo = Mathf.Min(larghezza - 1, (int)Mathf.Max(inizio.x, fine.x) + (int)raggioPixel + 1);
		int yMinimo = Mathf.Max(0, (int)Mathf.Min(inizio.y, fine.y) - (int)raggioPixel - 1);
		int yMassimo = Mathf.Min(altezza - 1, (int)Mathf.Max(inizio.y, fine.y) + (int)raggioPixel + 1);
		Vector2 tratto = fine - inizio;
		for (int y = yMinimo; y <= yMassimo; y++)
		{
			for (int x = xMinimo; x <= xMassimo; x++)
			{
				// The pixel's centre against the nearest point of the stroke's line.
				Vector2 centro = new Vector2(x + 0.5f, y + 0.5f);
				float t = tratto.sqrMagnitude > 0 ? Mathf.Clamp01(Vector2.Dot(centro - inizio, tratto) / tratto.sqrMagnitude) : 0;
				if (Vector2.Distance(centro, inizio + tratto * t) <= raggioPixel)
					pixels[y * larghezza + x] = colore;
			}
		}

		tela.SetPixels(pixels);
		tela.Apply();
		Graphics.Blit(tela, renderTextureCamera);
	}

	/// <summary>
	/// Where a point of the world falls on the camera's texture, in pixels from its lower left corner.
	/// </summary>
	private Vector2 PuntoSullaTela(Vector3 punto, float pixelPerUnita)
	{
		Transform telecamera = telecameraCheDisegna.transform;
		Vector3 locale = Quaternion.Inverse(telecamera.rotation) * (punto - telecamera.position);
		return new Vector2(locale.x * pixelPerUnita + renderTextureCamera.width / 2f, locale.y * pixelPerUnita + renderTextureCamera.height / 2f);
	}
}
