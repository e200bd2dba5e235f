/*
 * Holds three remotely configurable settings in a lazily created singleton, backed by Firebase
 * Remote Config and cached in PlayerPrefs. Initialize loads the cached values first, so the fields
 * can be used at once. It then sets defaults and waits for Firebase. On the main thread it goes to
 * OnReady if the last fetch succeeded, or calls Fetch otherwise. OnReady activates the config,
 * marks the model initialized, reads the values and writes them back to PlayerPrefs. A failed or
 * pending fetch leaves initialized false and the cached values in place.
 */
using Firebase.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using UnityEngine;
using CalveNor.TwoPlayers.Models;
using CalveNor.TwoPlayers.Singleton;
using CalveNor.TwoPlayers.Blockchain;
using CalveNor.TwoPlayers.Logger;

namespace CalveNor.TwoPlayers.Models {
    class RemoteConfigModel {
        /// <summary>
        /// Each of these strings serves both as the PlayerPrefs key and as the Remote Config
        /// parameter name.
        /// </summary>
        static readonly string TRACKINGS_LOGSTASH_SAMPLING_PREF = "remoteConfigTrackingsLogstashSampling";
        static readonly string ADS_ADMOB_RATIO_PREF = "remoteConfigAdsAdMobRatio";
        static readonly string GAMES_ORDER_PREF = "remoteConfigGamesOrder";

        static RemoteConfigModel _instance;
        public static RemoteConfigModel instance {
            get {
                if (_instance == null) {
                    _instance = new RemoteConfigModel();
                }
                return _instance;
            }
        }

        internal int trackingsLogstashSampling { get; private set; }
        internal float adsAdMobRatio { get; private set; }
        internal string gamesOrder { get; private set; }
        internal bool initialized { get; private set; } = false;

        DateTime? initializeStartedAt = null;
        float initializationDelay = 0;

        Firebase.RemoteConfig.FirebaseRemoteConfig firebaseRemoteConfig => Firebase.RemoteConfig.FirebaseRemoteConfig.DefaultInstance;

        internal void Initialize() {
            // This is the start point for the delay measured in OnReady. It is never reset, so a
            // later OnReady still measures from this moment.
            initializeStartedAt = DateTime.Now;

            Load();

            // These defaults match the fallbacks in Load, so a parameter that was never fetched
            // reads the same as an empty cache.
            Dictionary<string, object> defaultValues = new Dictionary<string, object>() {
                { TRACKINGS_LOGSTASH_SAMPLING_PREF, 0 },
                { ADS_ADMOB_RATIO_PREF, 0f },
                { GAMES_ORDER_PREF, "" },
            };
            firebaseRemoteConfig.SetDefaultsAsync(defaultValues)
                .ContinueWith(task => firebaseRemoteConfig.EnsureInitializedAsync()).Unwrap()
                .ContinueWithOnMainThread(task => {
                    if (firebaseRemoteConfig.Info.LastFetchStatus == Firebase.RemoteConfig.LastFetchStatus.Success) {
                        OnReady();
                    } else {
                        Fetch();
                    }
                });
        }

        void OnReady() {
            firebaseRemoteConfig.ActivateAsync().ContinueWithOnMainThread(task => {
                if (initializeStartedAt.HasValue) {
                    initializationDelay = (float)(DateTime.Now - initializeStartedAt.Value).TotalSeconds;
                    RemoteTrack.Track("[RemoteConfigModel] initializationDelay", new Dictionary<string, string> {
                        { "value", initializationDelay + "" },
                    });
                }

                initialized = true;

                RetrieveValues();
                AppController.instance.StartCoroutine(TrackInitializationDelay());
            });

            // This check runs as soon as ActivateAsync starts, not after it finishes. A fetch
            // older than 12 hours (one made 13 hours ago, for example) starts a new Fetch, which
            // returns here on success. Otherwise the values are read at once.
            if (firebaseRemoteConfig.Info.FetchTime < DateTime.Now.AddHours(-12)) {
                Fetch();
            } else {
                RetrieveValues();
            }
        }

        void Fetch() {
            Debug.Log("[RemoteConfigModel] Fetch");
            // A zero cache expiration asks Firebase for fresh values rather than cached ones.
            firebaseRemoteConfig.FetchAsync(TimeSpan.Zero).ContinueWithOnMainThread(task => CheckFetchResult());
        }

        void CheckFetchResult() {
            // Only Success continues to OnReady. Failure reasons and a pending fetch are only
            // logged, and nothing here retries.
            switch (firebaseRemoteConfig.Info.LastFetchStatus) {
                case Firebase.RemoteConfig.LastFetchStatus.Success:
                    OnReady();
                    break;

                case Firebase.RemoteConfig.LastFetchStatus.Failure:
                    switch (firebaseRemoteConfig.Info.LastFetchFailureReason) {
                        case Firebase.RemoteConfig.FetchFailureReason.Error:
                            Debug.Log("[RemoteConfigModel] Recupero della tabella localizzazioni: Errore sconosciuto");
                            break;

                        case Firebase.RemoteConfig.FetchFailureReason.Throttled:
                            Debug.Log("[RemoteConfigModel] Recupero della tabella localizzazioni: Ban temporaneo");
                            break;
                    }
                    break;

                case Firebase.RemoteConfig.LastFetchStatus.Pending:
                    Debug.Log("[RemoteConfigModel] Recupero della tabella localizzazioni: In Progress");
                    break;
            }
        }

        void RetrieveValues() {
            Debug.Log("[RemoteConfigModel] Retrieve values");

            // Each value is parsed in its own try, so a bad value leaves only that field at its
            // previous value. For example, an empty string makes int.Parse throw and keeps the
            // cached number.
            try {
                trackingsLogstashSampling = int.Parse((string)firebaseRemoteConfig.GetValue(TRACKINGS_LOGSTASH_SAMPLING_PREF).StringValue);
                Debug.Log("[RemoteConfigModel] trackingsLogstashSampling: " + trackingsLogstashSampling);
            } catch (Exception e) {
                Debug.LogError("[RemoteConfigModel] FallbackTranslation.Update -> " + e.Message);
            }

            try {
                // Invariant culture makes "0.5" parse as one half even on devices whose locale
                // uses a decimal comma.
                adsAdMobRatio = float.Parse((string)firebaseRemoteConfig.GetValue(ADS_ADMOB_RATIO_PREF).StringValue, CultureInfo.InvariantCulture);
                Debug.Log("[RemoteConfigModel] adsAdMobRatio: " + adsAdMobRatio);
            } catch (Exception e) {
                Debug.LogError("[RemoteConfigModel] FallbackTranslation.Update -> " + e.Message);
            }

            try {
                gamesOrder = (string)firebaseRemoteConfig.GetValue(GAMES_ORDER_PREF).StringValue;
                Debug.Log("[RemoteConfigModel] gamesOrder: " + gamesOrder);
            } catch (Exception e) {
                Debug.LogError("[RemoteConfigModel] FallbackTranslation.Update -> " + e.Message);
            }

            // All three fields are saved, including any that kept their old value after a parse
            // error.
            Save();
        }

        internal IEnumerator WaitForInitializedCo(float timeout) {
            float t = 0;
            // The wait ends when initialized becomes true or when timeout seconds pass; the caller
            // must check initialized to know which happened. Time.deltaTime is scaled, so at a
            // time scale of 0 the timeout never runs out.
            while (!initialized && t < timeout) {
                yield return new WaitForEndOfFrame();
                t += Time.deltaTime;
            }

            yield break;
        }

        internal IEnumerator TrackInitializationDelay() {
            // Waits one frame at a time until the network reports Authenticated, then reports the
            // delay again.
            while (!NetworkController.connectionStatus.Equals(ConnectionStatus.Authenticated)) {
                yield return new WaitForEndOfFrame();
            }

            RemoteTrack.Track("[RemoteConfigModel] initializationDelay", new Dictionary<string, string> {
                { "value", initializationDelay + "" },
            });

            yield break;
        }

        void Load() {
            // The fallbacks 0, 0 and empty apply on first launch, before any Save has run.
            trackingsLogstashSampling = PlayerPrefs.GetInt(TRACKINGS_LOGSTASH_SAMPLING_PREF, 0);
            adsAdMobRatio = PlayerPrefs.GetFloat(ADS_ADMOB_RATIO_PREF, 0);
            gamesOrder = PlayerPrefs.GetString(GAMES_ORDER_PREF, "");
        }

        void Save() {
            PlayerPrefs.SetInt(TRACKINGS_LOGSTASH_SAMPLING_PREF, trackingsLogstashSampling);
            PlayerPrefs.SetFloat(ADS_ADMOB_RATIO_PREF, adsAdMobRatio);
            PlayerPrefs.SetString(GAMES_ORDER_PREF, gamesOrder);
        }
    }
}
