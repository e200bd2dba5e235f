// Stand-in for the Ixvotia power-up package's settings: the kinds of power-up a bonus may give.
public static class IxvotiaPowerupSettings
{
    public enum TipoPowerup { BollaAcqua }
}
