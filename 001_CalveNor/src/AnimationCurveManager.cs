using UnityEngine;

/// <summary>
/// Curves shared by the scripts that have none of their own.
/// </summary>
public static class AnimationCurveManager
{
    /// <summary>
    /// From 0 to 1 over a time of 1, slow at both ends.
    /// </summary>
    public static readonly AnimationCurve curveOneHalfEaseInOutInstance = new AnimationCurve(new Keyframe(0, 0, 0, 0), new Keyframe(1, 1, 0, 0));
}
