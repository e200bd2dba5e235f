using System;
using Unity.Notifications.Android;
using UnityEngine;
using UnityEngine.UI;
using System.Timers;
using SKUnityToolkit.SerializableDictionary;

namespace CalveNor.TwoPlayers.Notifications
{
    /// <summary>
    /// Schedules the notifications in the device's notification centre, on one channel, with the
    /// descriptor as the data the app is opened with.
    /// </summary>
    public class AndroidLocalNotificationsService : ILocalNotificationsService
    {
        const string CANALE = "retention";

        public void AskForPermission()
        {
            AndroidNotificationCenter.RegisterNotificationChannel(new AndroidNotificationChannel(CANALE, "Retention", "", Importance.Default));
        }

        public void CreateNotification(NotificationDescriptor notificationDescriptor, string title, string text, int delaySeconds)
        {
            AskForPermission();
            AndroidNotificationCenter.SendNotification(new AndroidNotification
            {
                Title = title,
                Text = text,
                FireTime = DateTime.Now.AddSeconds(delaySeconds),
                IntentData = notificationDescriptor.ToJsonString(true)
            }, CANALE);
        }

        public void ClearAllNotifications()
        {
            AndroidNotificationCenter.CancelAllDisplayedNotifications();
        }

        public void CancelAllNotifications()
        {
            AndroidNotificationCenter.CancelAllScheduledNotifications();
        }

        /// <summary>
        /// The descriptor of the notification the app was opened from; null when it was not.
        /// </summary>
        public NotificationDescriptor GetNotificationDescriptorOnEnterGame()
        {
            AndroidNotificationIntentData intent = AndroidNotificationCenter.GetLastNotificationIntent();
            return intent == null ? null : NotificationDescriptor.FromJsonString(intent.Notification.IntentData);
        }
    }
}
