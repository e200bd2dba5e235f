using DG.Tweening;
using UnityEngine;

/// <summary>
/// A piece as the sushi chopsticks handle it: Solleva lifts it off the plate, Chomp eats it. One
/// that is untouchable can't be taken: still on its way to the plate, or already in chopsticks.
/// </summary>
public class InterfacciaPezzi : MonoBehaviour
{
	public bool untouchable;

	/// <summary>
	/// The piece stops riding the plate where it was taken and grows by a fifth over tempo seconds,
	/// as it comes up to the mouth.
	/// </summary>
	public void Solleva(float tempo)
	{
		untouchable = true;
		transform.SetParent(null, true);
		transform.DOScale(transform.localScale.x * 1.2f, tempo).SetLink(gameObject).SetEase(Ease.OutCubic);
	}

	/// <summary>
	/// The piece fades out over tempo seconds as it is eaten, and leaves the plate a tenth of a
	/// second after, once the chopsticks have looked whose it was.
	/// </summary>
	public void Chomp(float tempo)
	{
		foreach (SpriteRenderer sprite in GetComponentsInChildren<SpriteRenderer>())
			sprite.DOFade(0, tempo).SetLink(gameObject);
		DOVirtual.DelayedCall(tempo + 0.1f, () => gameObject.SetActive(false), false).SetLink(gameObject);
	}
}
