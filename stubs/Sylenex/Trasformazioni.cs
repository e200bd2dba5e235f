// Stand-in for the Sylenex package's Trasformazioni: carrying a value from one range onto another.
namespace Sylenex
{
    public static class Trasformazioni
    {
        /// <summary>The value's place in [daMinimo, daMassimo] carried onto [aMinimo, aMassimo], linearly and not clamped.</summary>
        public static float EspandiComprimiRange(float valore, float daMinimo, float daMassimo, float aMinimo, float aMassimo)
            => aMinimo + (valore - daMinimo) * (aMassimo - aMinimo) / (daMassimo - daMinimo);
    }
}
