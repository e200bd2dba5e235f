// Stand-in for the Priterix Hawk package: the coin panel that counts what each side won in each currency, and the
// camera shake (nothing is drawn: the shake asked for is kept).
using System.Collections.Generic;

namespace Priterix.Hawk
{
    public static class PanelCoins
    {
        static readonly Dictionary<(bool other, int currency), int> coins = new Dictionary<(bool, int), int>();

        static PanelCoins() => UnityEngine.Engine.Resetting += coins.Clear;

        /// <summary>The coins the panel shows for the player, or for the other side, in that currency.</summary>
        public static int Count(int currency, bool other = false) => coins.TryGetValue((other, currency), out int n) ? n : 0;

        /// <summary>Adds the player's coins in that currency; the size of the gain comes back.</summary>
        public static float Increase(int currency, int amount) => Increase(0, currency, amount, false);

        /// <summary>Adds coins to a side's count in that currency; the size of the gain comes back.</summary>
        public static float Increase(int player, int currency, int amount, bool other)
        {
            coins[(other, currency)] = Count(currency, other) + amount;
            return amount;
        }
    }

    public static class CinemachineShake
    {
        /// <summary>The last shake asked for: how long and how hard.</summary>
        public static (float time, float intensity) Last { get; private set; }

        public static void Shake(float time, float intensity) => Last = (time, intensity);
    }
}
