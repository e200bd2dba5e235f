using UnityEngine;
using UnityEngine.Rendering.Universal;

public static class CameraExtensionMethod
{
	/// <summary>
	/// The camera draws with the render pipeline's post-processing on.
	/// </summary>
	public static void AttivaPostProcessing(this Camera telecamera)
	{
		telecamera.transform.GetComponentOrForcedInstance<UniversalAdditionalCameraData>().renderPostProcessing = true;
	}
}
