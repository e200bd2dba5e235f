/*
 * Plays a DOTween punch-scale on this transform, from Start or OnEnable depending on the flags, or
 * from the inspector button drawn for Play.
 */
using UnityEngine;
using DG.Tweening;

public class Punch : MonoBehaviour
{
    [Tooltip("Fai partire l'anim all'avvio?")]
    public bool onStart;
    [Tooltip("Fai partire l'anim all'OnEnable?")]
    public bool onEnable;
    public float scalaDaRaggiungere;
    public float tempo;
    public AnimationCurve curvaAnimazione;
    [SerializeField, ButtonInspector(nameof(Play), "Play")]
    private bool inspector_bottone_16;

    private float scalaIniziale;
    private DG.Tweening.Tween tweenPunch;

    // --------------------------------------------------

    private void Start()
    {
        if (onStart)
        {
            Play();
        }
    }

    public void Play()
    {
        scalaIniziale = transform.localScale.MaxFiltrato(0.01f);

        tweenPunch.TryKill();
        // tempo is in hundredths of a second, so tempo 50 gives 0.5 s; the punch uses 10
        // vibrations and no elasticity, and the tween is killed when the object is disabled.
        tweenPunch = transform.DOPunchScale(Vector3.one * scalaDaRaggiungere, 0.01f * tempo, 10, 0f).SetLink(gameObject, LinkBehaviour.KillOnDisable).SetEase(curvaAnimazione);
    }

    private void OnEnable()
    {
        if (onEnable)
        {
            Play();
        }
    }
}
