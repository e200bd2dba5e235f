/*
 * Holds three public, changeable path strings: a framework root under Assets and two subfolder
 * paths, one for scripts and one for sprites.
 */
using UnityEngine;
using Debug = UnityEngine.Debug;

internal static class LorrariaImporter
{
    #region Variabili
    public static string percorsoFramework = "Assets/Others/FinalCode/Framework/";
    public static string cartellaScripts = "Scripts/programmatore2D/";
    public static string cartellaSprite = "Sprite/programmatore2D/";
    #endregion Variabili
}
