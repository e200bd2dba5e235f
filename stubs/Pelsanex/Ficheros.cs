// Stand-in for Pelsanex's file services: small files of one value each under Application.persistentDataPath.
using System.IO;
using UnityEngine;

namespace Pelsanex.Servicios.Ficheros
{
    public static class Ficheros
    {
        /// <summary>The special files the menus read their settings from.</summary>
        public enum DoveControllerSeldeNo { PrendiVolume, PrendiFPS, PrendiRisoluzione }

        public static string PathFileSpeciale(DoveControllerSeldeNo file) => Path.Combine(Application.persistentDataPath, file + ".txt");

        /// <summary>The whole number the file holds; 0 for a file that is missing or holds none.</summary>
        public static int LeggiFileInt(string path) => File.Exists(path) && int.TryParse(File.ReadAllText(path).Trim(), out int value) ? value : 0;
    }
}
