using System;

#if UNITY_IOS && !UNITY_EDITOR
using AOT;
using UnityEngine.iOS;
#endif

using UnityEngine;
using Firebase;

namespace CalveNor.TwoPlayers.Models
{
    class FirebaseWrapper
    {
        internal Firebase.FirebaseApp app { get; private set; }

        bool ready;
        bool initializing;
        static FirebaseWrapper _instance;
        internal static FirebaseWrapper instance
        {
            get
            {
                if (_instance == null)
                    _instance = new FirebaseWrapper();
                return _instance;
            }
        }

        event Action OnReady;

        internal void Initialize(Action callback)
        {
            if (ready)
            {
                if (callback != null)
                    callback();
                return;
            }
            OnReady += callback;

            if (initializing)
                return;

            Debug.Log("FirebaseManager Initializing");
            initializing = true;
            Firebase.FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task =>
            {
                Debug.Log("FirebaseManager CheckAndFixDependenciesAsync end.");
                if (task.IsCanceled)
                {
                    Debug.LogError("FirebaseManager CheckAndFixDependenciesAsync was canceled.");
                    initializing = false;
#if UNITY_IOS && !UNITY_EDITOR
                    NotificationServices.RegisterForNotifications(
                        NotificationType.Alert | NotificationType.Badge | NotificationType.Sound , false);
#endif
                    return;
                }
                if (task.IsFaulted)
                {
                    Debug.LogError("FirebaseManager CheckAndFixDependenciesAsync was faulted! " + task.Exception.Message);
                    initializing = false;
#if UNITY_IOS && !UNITY_EDITOR
                    NotificationServices.RegisterForNotifications(
                        NotificationType.Alert | NotificationType.Badge | NotificationType.Sound , false);
#endif
                    return;
                }

                DependencyStatus dependencyStatus = task.Result;
                if (dependencyStatus == Firebase.DependencyStatus.Available)
                {
                    app = Firebase.FirebaseApp.DefaultInstance;
                    Debug.Log("FirebaseManager CheckAndFixDependenciesAsync was successful." + app.Name);
                    TriggerReady();
                    initializing = false;
                }
                else
                {
                    Debug.LogError(String.Format(
                        "FirebaseManager Could not resolve all Firebase dependencies: {0}", dependencyStatus));

                    initializing = false;
#if UNITY_IOS && !UNITY_EDITOR
                    NotificationServices.RegisterForNotifications(
                        NotificationType.Alert | NotificationType.Badge | NotificationType.Sound , false);
#endif
                }
            });
        }

        void TriggerReady()
        {
            Debug.Log("FirebaseManager Fully initialized");

            ready = true;
            if (OnReady != null)
                OnReady();
#if UNITY_IOS && !UNITY_EDITOR
            NotificationServices.RegisterForNotifications(
                NotificationType.Alert | NotificationType.Badge | NotificationType.Sound , false);
#endif
        }
    }
}
