/*
 * Keeps the app version recorded at install in a lazily created singleton and persists it in
 * PlayerPrefs. AppInstalled reads the current version from ApkVersion.GetCurrent, stores it in
 * firstAppVersion and saves it straight away.
 */
using SimpleJSON;

using CalveNor.TwoPlayers.Blockchain;
using UnityEngine;
using System.Text;
using CalveNor.TwoPlayers.Tools.SetHacker;
using CalveNor.TwoPlayers.Tools;

using ManagerBanners = CalveNor.TwoPlayers.Banners.BannerAdvController;

namespace CalveNor.TwoPlayers.Models
{
    class User
    {
        static readonly string FIRST_APP_VERSION_PREF = "firstAppVersion";

        static User _instance;
        public static User instance
        {
            get
            {
                if (_instance == null)
                    _instance = new User();
                return _instance;
            }
        }

        internal string firstAppVersion { get; private set; } = null;

        void Load()
        {
            firstAppVersion = PlayerPrefs.GetString(FIRST_APP_VERSION_PREF, "");
        }

        void Save()
        {
            PlayerPrefs.SetString(FIRST_APP_VERSION_PREF, firstAppVersion);
        }

        internal void AppInstalled()
        {
            // Each call overwrites the stored version, so calling this again after an update would
            // record the newer version instead.
            var currentVersionAsNumber = ApkVersion.GetCurrent();

            firstAppVersion = currentVersionAsNumber;
            Save();
        }
    }

}
