public partial class Versione {
  /// <summary>
  /// Compares by major, then minor, then hotfix version: negative when uno is older than due,
  /// zero when they are the same version, positive when it is newer. The label is not compared.
  /// </summary>
  public static int version_compareTo(Versione uno, Versione due) {
    if(uno.majorVersion != due.majorVersion) return uno.majorVersion.CompareTo(due.majorVersion);
    if(uno.minorVersion != due.minorVersion) return uno.minorVersion.CompareTo(due.minorVersion);
    return uno.hotfixVersion.CompareTo(due.hotfixVersion);
  }
}
