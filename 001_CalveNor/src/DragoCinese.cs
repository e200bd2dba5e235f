using UnityEngine;

/// <summary>
/// The Chinese dragon a pinwheel sends out in front of its own wall when that wall is hit: it runs
/// the way its spawn point faces (its right) for durata seconds, then goes and tells its pinwheel.
/// It bears its side's tag, so the other side's rockets that meet it explode.
/// </summary>
public class DragoCinese : MonoBehaviour
{
	public float velocita;

	public float durata;

	private GirandolaRazzi girandola;

	private float tempoTrascorso;

	public void Spawna(GirandolaRazzi girandola, Transform posizioneSpawn)
	{
		this.girandola = girandola;
		transform.position = posizioneSpawn.position;
		transform.rotation = posizioneSpawn.rotation;
		tempoTrascorso = 0;
		gameObject.SetActive(true);
	}

	private void Update()
	{
		transform.position += transform.right * (velocita * Time.deltaTime);
		tempoTrascorso += Time.deltaTime;
		if (tempoTrascorso >= durata)
		{
			gameObject.SetActive(false);
			girandola.DragoScomparso();
		}
	}
}
