using UnityEngine;

/// <summary>
/// The scene's stage: the container the camera turns in, and the animations played by name.
/// </summary>
public class A : Singleton<A>
{
    public Transform parentCameraContainer;
    public Animation[] animazioni;

    /// <summary>
    /// The animation of that name, or the one whose clip has that name; null when none has.
    /// </summary>
    public Animation GetAnimation(string nome)
    {
        foreach (Animation animazione in animazioni)
            if (animazione.name == nome || animazione.clip != null && animazione.clip.name == nome)
                return animazione;
        return null;
    }

    /// <summary>
    /// Plays the clip on the animation of that name.
    /// </summary>
    public void SetAnimation(string nomeAnimazione, string clip)
    {
        GetAnimation(nomeAnimazione).Play(clip);
    }
}
