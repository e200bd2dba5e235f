/*
 * Gives the rest of the game one shared entry point for local notifications, so callers such as
 * the notifications view never check the platform themselves. Each method hands its arguments
 * straight to the chosen service and returns its result unchanged, so every behaviour, including a
 * null descriptor when the app was not opened from a notification, comes from that service.
 */
using UnityEngine;
using SKUnityToolkit.SerializableDictionary;

namespace CalveNor.TwoPlayers.Notifications
{
    /// <summary>
    /// Forwards every call to the selected service: the device's on Android, the dummy elsewhere.
    /// The instance is created when first asked for.
    /// </summary>
    public class LocalNotificationsManager : ILocalNotificationsService
    {
        static LocalNotificationsManager _instance;

        public static LocalNotificationsManager instance
        {
            get
            {
                // The constructor, and with it the platform choice, runs on the first read of this
                // property, not when the class loads.
                if (_instance == null)
                    _instance = new LocalNotificationsManager();
                return _instance;
            }
        }

        LocalNotificationsManager()
        {
            // The platform is read once. On any platform but Android every call does nothing and
            // the descriptor is always null.
            localNotificationsService = Application.platform == RuntimePlatform.Android
                ? new AndroidLocalNotificationsService()
                : new DummyLocalNotificationsService();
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


        public NotificationDescriptor GetNotificationDescriptorOnEnterGame()
        {
            return localNotificationsService.GetNotificationDescriptorOnEnterGame();
        }
    }
}
