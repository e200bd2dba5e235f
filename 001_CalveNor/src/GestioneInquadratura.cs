using UnityEngine;

/// <summary>
/// The framing of the main camera: the field of view it has when this starts, to which effects
/// such as LorrariaTween.CameraHitPOV bring it back.
/// </summary>
public class GestioneInquadratura : SingletonIstanziabile<GestioneInquadratura>
{
	public float fieldOfView;

	public override void Awake()
	{
		base.Awake();
		fieldOfView = Camera.main.fieldOfView;
	}
}
