using UnityEngine;

/// <summary>
/// A piece of the sushi plate, as ControllerSushi lays it: it sets off for its place in
/// velocitaTrasporto seconds, takes its side and look (CambiaMateriale) and plays its note.
/// </summary>
public class SushiFacile : InterfacciaPezzi
{
	public Color coloreMaterialeFacile;
	public Material materialeFacile;
	public Material materialeMalus;
	public ControllerSushi materialeControllerFacile;
	public float velocitaTrasporto;
	public SpriteRenderer spriteRenderer;
	public SpriteRenderer contorno;
	public AudioClip nota;

	/// <summary>
	/// The pieces go to the two sides in turn by their place among the controller's pieces (blue
	/// first); each takes its side's colour on the material the controller gives (the malus one on
	/// a malus piece), outlined in coloreMaterialeFacile.
	/// </summary>
	public void CambiaMateriale()
	{
		Giocatore_Componente proprietario = GetComponentInChildren<Giocatore_Componente>();
		proprietario.giocatore = System.Array.IndexOf(materialeControllerFacile.pezziInCampo, gameObject) % 2 == 0 ? Giocatore.BLU : Giocatore.ROSSO;
		spriteRenderer.sharedMaterial = materialeMalus != null ? materialeMalus : materialeFacile;
		spriteRenderer.color = proprietario.giocatore == Giocatore.ROSSO ? materialeControllerFacile.arancioneChiaro : materialeControllerFacile.bluChiaro;
		contorno.color = coloreMaterialeFacile;
	}

	public void RiproduciNota()
	{
		GameSounds.instance.PlaySfx(nota);
	}
}
