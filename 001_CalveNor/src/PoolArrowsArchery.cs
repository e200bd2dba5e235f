using UnityEngine;

/// <summary>
/// A bow's pool of arrows (the shot ones, or those in its quiver).
/// </summary>
public class PoolArrowsArchery : PoolSystem
{
    /// <summary>
    /// A free arrow of the pool (a new copy when it may grow), still off for its bow to nock; null
    /// when there is none, or the pool is not filled yet.
    /// </summary>
    public Component GetFreccia()
    {
        GameObject freccia = GetItemDisponibile();
        return freccia != null ? freccia.GetComponent<FrecciaArchery>() : null;
    }

    /// <summary>
    /// Puts an arrow back in the pool: off, stopped, at the origin of the pool's container.
    /// </summary>
    public void RiordinaFreccia(FrecciaArchery freccia)
    {
        LeanTween.cancel(freccia.gameObject);
        freccia.gameObject.SetActive(false);
        freccia.transform.SetParent(container, false);
        freccia.transform.localPosition = Vector3.zero;
        freccia.transform.localRotation = Quaternion.identity;
    }
}
