using UnityEngine;

public partial class BacchetteSushi
{
    /// <summary>
    /// A press or release on the chopsticks' Touchable pinches as OnPress does.
    /// </summary>
    public void OnPress(Tocco tocco) => OnPress();

    /// <summary>
    /// The piece the chopsticks take among the colliders in their circle: the first one that can be
    /// taken now (not untouchable). The CPU takes a piece of the other side only when its
    /// controller lets it slip (PrendePezzoCPU).
    /// </summary>
    private InterfacciaPezzi GetInterfacciaPezzi(Collider2D[] colliders)
    {
        foreach (Collider2D collider in colliders)
        {
            InterfacciaPezzi pezzo = collider.GetComponentInParent<InterfacciaPezzi>();
            if (pezzo != null && !pezzo.untouchable && (!CPU || controller.PrendePezzoCPU(pezzo.GetComponentInChildren<Giocatore_Componente>().giocatore)))
                return pezzo;
        }
        return null;
    }
}
