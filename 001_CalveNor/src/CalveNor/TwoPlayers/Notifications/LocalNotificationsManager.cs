using CalveNor.TwoPlayers.Purchases;
using CalveNor.TwoPlayers.Levels;
using UnityEngine;
using SKUnityToolkit.SerializableDictionary;

namespace CalveNor.TwoPlayers.Notifications
{
    /// <summary>
    /// Forwards every call to the selected service. localNotificationsService and _instance are
    /// never assigned in this file, so calls throw unless they are set elsewhere.
    /// </summary>
    public class LocalNotificationsManager : ILocalNotificationsService
    {
        static LocalNotificationsManager _instance;

        public static LocalNotificationsManager instance
        {
            get
            {
                return _instance;
            }
        }

        ILocalNotificationsService localNotificationsService;
        bool tokenReceived = false;

        enum NotificationCategory
        {
            GiftAvailable
        }

        public void AskForPermission()
        {
            localNotificationsService.AskForPermission();
        }

        public void CreateNotification(NotificationDescriptor notificationDescriptor, string title, string text, int delaySeconds)
        {
            localNotificationsService.CreateNotification(notificationDescriptor, title, text, delaySeconds);
        }

        public void CancelAllNotifications()
        {
            localNotificationsService.CancelAllNotifications();
        }

        public void ClearAllNotifications()
        {
            localNotificationsService.ClearAllNotifications();
        }


        /// <summary>
        /// Returns null whenever the underlying service is the dummy or the Android service.
        /// </summary>
        public NotificationDescriptor GetNotificationDescriptorOnEnterGame()
        {
            return localNotificationsService.GetNotificationDescriptorOnEnterGame();
        }
    }
}
