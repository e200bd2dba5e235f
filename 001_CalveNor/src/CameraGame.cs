using UnityEngine;

/// <summary>
/// The game's camera, on the camera's object: it turns points of the screen into the world.
/// </summary>
public class CameraGame : Singleton<CameraGame>
{
    /// <summary>
    /// A point of the screen (z: the distance from the camera) in the world.
    /// </summary>
    public Vector3 ConvertScreenToWorld(Vector3 posizioneSchermo)
    {
        return GetComponent<Camera>().ScreenToWorldPoint(posizioneSchermo);
    }
}
