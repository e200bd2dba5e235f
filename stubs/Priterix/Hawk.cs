// Stand-in for the Priterix Hawk package: the coin panel and the camera shake (nothing is shown).
namespace Priterix.Hawk
{
    public static class PanelCoins
    {
        /// <summary>Adds the player's coins in that currency; the size of the gain comes back.</summary>
        public static float Increase(int currency, int amount) => amount;

        /// <summary>Adds coins to a side's count in that currency; the size of the gain comes back.</summary>
        public static float Increase(int player, int currency, int amount, bool other) => amount;
    }

    public static class CinemachineShake
    {
        public static void Shake(float time, float intensity) { }
    }
}
