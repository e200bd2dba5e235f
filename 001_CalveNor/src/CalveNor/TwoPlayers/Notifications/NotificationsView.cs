/*
 * Schedules the game's retention notifications when the app is paused and, on launch or return,
 * tracks which one the player tapped. Unity's pause callback is rebroadcast through Messenger and
 * received by OnPause, which either schedules one notification per translated text or cancels and
 * clears them all. Taps are deduplicated by id before a delayed tracking event is sent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CalveNor.TwoPlayers.Trackings;
using UnityEngine.UI;
using TMPro;

namespace CalveNor.TwoPlayers.Notifications
{
    class NotificationsView : MonoBehaviour
    {
        public StringaTradotta[] notifications;
        int incrementalId;
        HashSet<int> trackedIds;

        /// <summary>
        /// One retention notification a day for each text, the first a day after the app is left.
        /// </summary>
        const int SECONDI_TRA_NOTIFICHE = 24 * 60 * 60;

        void Awake()
        {
            trackedIds = new HashSet<int>();
            Messenger.AddListener<bool>(MessengerEventTypes.INTERNAL_PAUSE, OnPause);
        }

        void Start()
        {
            LocalNotificationsManager.instance.AskForPermission();
            // The check also runs at launch, for an app started by tapping a notification.
            TrackClickIfOpenedFromNotification();
        }

        void OnDestroy()
        {
            Messenger.RemoveListener<bool>(MessengerEventTypes.INTERNAL_PAUSE, OnPause);
        }

        void OnApplicationPause(bool paused)
        {
            Messenger.Broadcast<bool>(MessengerEventTypes.INTERNAL_PAUSE, paused);
        }

        /// <summary>
        /// Leaving the app schedules the notifications; coming back clears them all, and tracks
        /// the one the app was opened from.
        /// </summary>
        void OnPause(bool paused)
        {
            if (paused)
            {
                for (int i = 0; i < notifications.Length; i++)
                {
                    // incrementalId grows on every pause, so each scheduled notification gets a
                    // new id; the key records only the text's index, so index 2 ends in "_2".
                    var descriptor = new NotificationDescriptor { id = ++incrementalId, key = NotificationsCategory.Retention + "_" + i };
                    // The delay grows by one day per index: index 0 fires after 86400 seconds,
                    // index 2 after 259200. The title is always empty.
                    LocalNotificationsManager.instance.CreateNotification(descriptor, "", notifications[i].GetStringaTradotta(), SECONDI_TRA_NOTIFICHE * (i + 1));
                }
            }
            else
            {
                TrackClickIfOpenedFromNotification();
                // Scheduled notifications are cancelled and displayed ones cleared, so the next
                // pause schedules a fresh set instead of adding to the old one.
                LocalNotificationsManager.instance.CancelAllNotifications();
                LocalNotificationsManager.instance.ClearAllNotifications();
            }
        }

        /// <summary>
        /// Each notification's tap is tracked once.
        /// </summary>
        void TrackClickIfOpenedFromNotification()
        {
            NotificationDescriptor descriptor = LocalNotificationsManager.instance.GetNotificationDescriptorOnEnterGame();
            // HashSet.Add returns false for an id already seen, so the same opening intent
            // reported again on a later resume is not tracked twice.
            if (descriptor != null && trackedIds.Add(descriptor.id))
                StartCoroutine(TrackClickCo(descriptor.key));
        }

        IEnumerator TrackClickCo(String key)
        {
            // Tracking starts 0.2 seconds after the check, in scaled game time.
            yield return new WaitForSeconds(0.2f);
            var tracking = new NotificationClickTracking();
            tracking.eventKey = key;
            yield return TrackingManager.instance.TrackCo(tracking);
        }
    }
}
