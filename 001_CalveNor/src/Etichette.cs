/// <summary>
/// The tags the games give their objects.
/// </summary>
public static class Etichette
{
    public const string BERSAGLIO_ARCHERY = "BersaglioArchery";
}
