// Stand-in for LeanTween's extension calls on objects: scaling a GameObject or a Transform, as LeanTween.scale does.
using UnityEngine;

public static class LeanTweenExt
{
    public static LTDescr LeanScale(this GameObject gameObject, Vector3 to, float time) => LeanTween.scale(gameObject, to, time);

    public static LTDescr LeanScale(this Transform transform, Vector3 to, float time) => LeanTween.scale(transform.gameObject, to, time);
}
