using DG.Tweening;
using UnityEngine;

/// <summary>
/// The popup of the points just added: TriggerPopup shows them for durata seconds, with the
/// fanfare while music300 is on.
/// </summary>
public class AggiungiPunti : MonoBehaviour
{
	public bool music300;
	public TextMesh testo;
	public AudioClip musica300;
	public float durata;

	public void TriggerPopup(string punti)
	{
		testo.text = punti;
		testo.gameObject.SetActive(true);
		if (music300)
			AudioManager.instance.Play(musica300);
		DOVirtual.DelayedCall(durata, () => testo.gameObject.SetActive(false), false).SetLink(gameObject);
	}
}
