using DG.Tweening;
using UnityEngine;

/// <summary>
/// Rappresenta il campo di visualizzazione con l'animazione mossa e scossa. <br></br>
/// Questo componente può essere disattivato maneggiando la proprietà enabled
/// </summary>
public class Mare : MonoBehaviour
{
    public SkinnedMeshRenderer meshRenderer;
    public float velocitaMare = 16.6f;
    [SerializeField, ReadOnly] float valoreBlendShape;

    void Start()
    {
        // Starts from the weight already on the mesh so the first frame keeps its current shape.
        valoreBlendShape = meshRenderer.GetBlendShapeWeight(0);
        // The wave goes first toward the far end from where it is.
        if (valoreBlendShape < 50f) Sali(); else Scendi();
    }

    /// <summary>
    /// Muove il mare nella direzione appropriata
    /// </summary>
    void Sali() {
        // Each leg takes 100 divided by the speed in seconds; at 16.6 that is about 6 seconds.
        DG.Tweening.Tween t1 = DOTween.To(() => valoreBlendShape, valore => valoreBlendShape = valore, 100f, 100f / velocitaMare);
        DG.Tweening.Tween t2 = DOTween.To(() => valoreBlendShape, valore => valoreBlendShape = valore, 0f, 100f / velocitaMare);
        // Loops forever; every call adds another endless sequence on the same value.
        DOTween.Sequence().Append(t1).Append(t2).SetLoops(-1);
    }

    /// <summary>
    /// Muove il mare nella direzione appropriata
    /// </summary>
    void Scendi() {
        DG.Tweening.Tween t1 = DOTween.To(() => valoreBlendShape, valore => valoreBlendShape = valore, 0f, 100f / velocitaMare);
        DG.Tweening.Tween t2 = DOTween.To(() => valoreBlendShape, valore => valoreBlendShape = valore, 100f, 100f / velocitaMare);
        DOTween.Sequence().Append(t1).Append(t2).SetLoops(-1);
    }

    void Update()
    {
        // The tweens only change the field, so the weight is written to the mesh each frame.
        meshRenderer.SetBlendShapeWeight(0, valoreBlendShape);
    }
}
