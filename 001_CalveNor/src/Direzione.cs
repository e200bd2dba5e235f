/// <summary>
/// A movement direction with three values; Fermo is first, so it is the enum's default value.
/// </summary>
public enum Direzione{
    Fermo,Destra,Sinistra
}
