using System;
using System.Collections;
using UnityEngine;
using DG.Tweening;

public partial class Spada
{
    /// <summary>
    /// The tip pokes out and back (the mesh punched), then alFinire, if given.
    /// </summary>
    public IEnumerator AnimationPunta(Action alFinire)
    {
        Vector3 scala = mesh.localScale;
        mesh.DOPunchScale(Vector3.one * 0.2f, 0.25f, 1, 0f);
        yield return new WaitForSeconds(0.25f);
        mesh.localScale = scala;
        alFinire?.Invoke();
    }
}
