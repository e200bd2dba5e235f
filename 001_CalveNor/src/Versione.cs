/*
 * Holds a version label with major, minor and hotfix numbers, writes it to the Unity log and
 * compares two instances. All six operators and Equals read only the sign of the integer from
 * version_compareTo, so ordering and equality always agree.
 */
using System;
using UnityEngine;

[Serializable]
public partial class Versione {
  public string stringaVersione;
  public int majorVersion;
  public int minorVersion;
  public int hotfixVersion;

  /// <summary>
  /// Logs how many slots were filled, then the slots; five fit at most three plus-runs, the padding
  /// and the label.
  /// </summary>
  public void Stampa() {
    int numeroVersioni = 0;

    string[] lista = new string[5];

    // Each nonzero part becomes that many '+', in the order minor, major, hotfix; minor 2, major
    // 1, hotfix 0 gives "++","+", padding, label, count 4, and the unused slot joins as empty.
    if(minorVersion != 0  ) lista[numeroVersioni++] = "".PadRight(minorVersion , '+');
    if(majorVersion != 0  ) lista[numeroVersioni++] = "".PadRight(majorVersion , '+');
    if(hotfixVersion != 0 ) lista[numeroVersioni++] = "".PadRight(hotfixVersion, '+');
    lista[numeroVersioni++] = "".PadRight(5);
    lista[numeroVersioni++] = stringaVersione;

    Debug.Log($"{numeroVersioni} versioni [ {string.Join(",", lista)} ]");
  }

  public override string ToString() {
    return $"{stringaVersione} {majorVersion}.{minorVersion}.{hotfixVersion}";
  }

  public static bool operator > (Versione uno, Versione due) {
    int risultato = version_compareTo(uno, due);
    return risultato > 0;
  }

  public static bool operator < (Versione uno, Versione due) {
    int risultato = version_compareTo(uno, due);
    return risultato < 0;
  }
  
  public static bool operator == (Versione uno, Versione due) {
    int risultato = version_compareTo(uno, due);
    return risultato == 0;
  }

  public static bool operator != (Versione uno, Versione due) {
    int risultato = version_compareTo(uno, due);
    return risultato != 0;
  }

  public static bool operator >=(Versione uno, Versione due) {
    int risultato = version_compareTo(uno, due);
    return risultato >= 0;
  }

  public static bool operator <=(Versione uno, Versione due) {
    int risultato = version_compareTo(uno, due);
    return risultato <= 0;
  }

  /// <summary>
  /// A null or non-Versione argument gives false; otherwise it matches ==.
  /// </summary>
  public override bool Equals(object oggettoDaComparare) {
    if(oggettoDaComparare == null) return false;
    if(oggettoDaComparare is Versione versioneDaComparare) {
      int risultato = version_compareTo(this, versioneDaComparare);
      return risultato == 0;
    }
    return false;
  }
}
